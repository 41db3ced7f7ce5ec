/*
 * Describes one bus: an id, type, description and level, the System entries attached to it, and
 * optional interface and auxiliary collections. The list and collections are stored by reference,
 * so the full constructor and the setters adopt whatever instance the caller passes, and AddSystem
 * appends to that same list. Equality compares BusId only.
 */
using System;
using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
    public class Bus
    {
        string busId;
        string type;
        string userDescription;
		string level;
        CollectionInterface collectionInterface;
        /// <summary>
        /// Starts empty so AddSystem works after the parameterless constructor; the full
        /// constructor replaces it with the caller's list, which may be null.
        /// </summary>
        List<System> systemList = new List<System>();
		private CollectionAux collectionAux;

        public string BusId
        {
            get { return busId; }
            set { busId = value; }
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

		public string Level
		{
			get { return level; }
			set { level = value; }
		}
        public CollectionInterface CollectionInterface
        {
            get { return collectionInterface; }
            set { collectionInterface = value; }
        }

        public List<System> SystemList
        {
            get { return systemList; }
            set { systemList = value; }
        }

		public CollectionAux CollectionAux
		{
			get { return collectionAux; }
			set { collectionAux = value; }
		}

		public Bus()
        {

        }

		public Bus(string pBusId, string pType, string pUserDescription, string pLevel,
			CollectionInterface pCollectionInterface, List<System> pSystemList, CollectionAux pCollectionAux)
        {
            busId = pBusId;
            type = pType;
            userDescription = pUserDescription;
			level = pLevel;
            collectionInterface = pCollectionInterface;
            systemList = pSystemList;
			collectionAux = pCollectionAux;
        }

        public void AddSystem(System item)
        {
            systemList.Add(item);
        }

        // serve per alimentare la lista delle Interfacce in busList
        public void SetCollectionInterface(CollectionInterface collectionInterface)
        {
            this.collectionInterface = collectionInterface;
        }

		public void SetCollectionAux(CollectionAux collectionAux)
		{
			this.collectionAux = collectionAux;
		}


        /// <summary>
        /// Two buses are equal when their BusId strings match by value, so two buses with id "3"
        /// and different types are equal. If obj is null or not a Bus, the cast yields null,
        /// reading BusId throws, and the catch returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                Bus pobj = obj as Bus;

                if (pobj.BusId != this.BusId) { return false; }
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
