/*
 * Holds the Interface entries attached to a Bus, which Bus receives through
 * SetCollectionInterface.
 */
using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
    /// <summary>
    /// Classe che rappresenta la lista delle interfacce in una libreria
    /// </summary>
    public class CollectionInterface
    {
        List<Interface> interfaceList = new List<Interface>();

        public List<Interface> InterfaceList
        {
            get { return interfaceList; }
            set { interfaceList = value; }
        }

        public CollectionInterface()
        {

        }

        /// <summary>
        /// Adopts the caller's list by reference, so later AddInterface calls also change that
        /// list; passing null makes AddInterface throw.
        /// </summary>
        public CollectionInterface(List<Interface> pInterfaceList)
        {
            interfaceList = pInterfaceList;
        }

        public void AddInterface(Interface item)
        {
            interfaceList.Add(item);
        }
    }
}
