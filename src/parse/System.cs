/*
 * Describes one system on a bus: an id, type and description, a list of CollectionObjects and a
 * CollectionGroup. Inside this namespace the class name System hides the System namespace, so
 * List<System> in Bus refers to this class.
 */
using System;
using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
    public class System
    {
        string systemId;
        string type;
        string userDescription;
        /// <summary>
        /// Starts empty so AddCollectionObjects works after the parameterless constructor;
        /// collectionGroup has no default and stays null until it is set.
        /// </summary>
        List<CollectionObjects> collectionObjectsList = new List<CollectionObjects>();
        CollectionGroup collectionGroup;

        public string SystemId
        {
            get { return systemId; }
            set { systemId = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string UserDescription
        {
            get { return userDescription; }
            set { userDescription = value; }
        }

        public List<CollectionObjects> CollectionObjectsList
        {
            get { return collectionObjectsList; }
            set { collectionObjectsList = value; }
        }

        public CollectionGroup CollectionGroup
        {
            get { return collectionGroup; }
            set { collectionGroup = value; }
        }

        public System()
        {

        }

        public System(string pSystemId, string pType, string pUserDescription,
            List<CollectionObjects> pCollectionObjectsList, CollectionGroup pCollectionGroup)
        {
            systemId = pSystemId;
            type = pType;
            userDescription = pUserDescription;
            collectionObjectsList = pCollectionObjectsList;
            collectionGroup = pCollectionGroup;
        }

        public void AddCollectionObjects(CollectionObjects item)
        {
            collectionObjectsList.Add(item);
        }

        // serve per alimentare la lista dei Group in systemList
        public void SetCollectionGroup(CollectionGroup collectionGroup)
        {
            this.collectionGroup = collectionGroup;
        }

		/// <summary>
		/// Returns true when the SystemId strings match by value. A null or non-System argument
		/// becomes null through the cast, the read throws, and the catch returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			try
			{
				System pobj = obj as System;

				if (pobj.SystemId != this.SystemId)
				{ return false; }
				else
				{
					return true;
				}
			}
			catch
			{
				return false;
			}
		}
    }
}
