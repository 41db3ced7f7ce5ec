/*
 * Represents one parsed device or interface: identity fields, bus and system placement, a password
 * and an item id, plus the configuration pairs inherited from KeyConfObjectList. MhID and SubType
 * are not stored fields; they read and write configuration keys. Equality uses ObjectId and
 * KeyObject, and Interface derives from this type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using calravia.common.babelfishreader.util;

namespace calravia.common.babelfishreader.parse
{
    public class Object : KeyConfObjectList
    {
        string objectId;
        string keyObject;
        string defaultDescription;
        string userDescription;
		string passwordOpen;
		string iditem;

        public int GatewaySysaddress
        {
            get;set;
        }
        public int SchedulerSysaddress
        {
            get;set;
        }
        public string GatewayIdObj
        {
            get;set;
        }

        public string SchedulerIdObj
        {
            get; set;
        }

        /// <summary>
        /// Reads the SYSADDRESS configuration key and falls back to "1" when the key is absent or
        /// its value is null.
        /// </summary>
        public string MhID
        {
            get {
                return getKeyConfValue(babelfishutil.KEY_CONF_SYSADDRESS, "1");
            }
        }

        public string SubType
        {
            get { return getKeyConfValue(babelfishutil.KEY_CONF_SUBTYPE, String.Empty); }
            // Writes through setKeyConfValue, so it updates both the table and the list, and
            // raises ConfNumber when the key is new.
            set { setKeyConfValue(babelfishutil.KEY_CONF_SUBTYPE, value); }
        }

        public string ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        public int Type
		{ 
			get; set; 
		}
        
		public string KeyObject
        {
            get { return keyObject; }
            set { keyObject = value; }
        }

        public string DefaultDescription
        {
            get { return defaultDescription; }
            set { defaultDescription = value; }
        }

        public string UserDescription
        {
            get { return userDescription; }
            set { userDescription = value; }
        }
        public string PasswordOpen
        {
            get { return passwordOpen; }
            set { passwordOpen = value; }
        }

        public int ConfNumber
        {
            // Counts the configuration entries in the list, so it changes as keys are added or set
            // for the first time.
            get { return KeyConfObjectListProperty.Count; }
        }

        public int BusId
		{
			get; set;
        }

        public int SystemId
		{
			get; set;
        }

        public string BusLevel
        {
            get; set;
        }

        public string I1 { get; set; }
        public string I2 { get; set; }
        public string IDItem {
			get { return iditem; }
			set { iditem = value; }
		}
        public string MacAddress { get; set; }
        
        public Object()
        {

        }

        /// <summary>
        /// The base constructor copies the hashtable's pairs before these assignments run; a null
        /// hashtable makes that copy throw.
        /// </summary>
        public Object(string pObjectId, int pType, string pKeyObject, string pDefaultDescription, string pUserDescription, int pBusId, int pSystemId, 
            string pBusLevel, string pI1, string pI2, string passwordOpen, string idItem, Hashtable pKeyConfObjectHashtable):base(pKeyConfObjectHashtable)
        {
            objectId = pObjectId;
            Type = pType;
            keyObject = pKeyObject;
            DefaultDescription = pDefaultDescription;
            userDescription = pUserDescription;
            BusId = pBusId;
            SystemId = pSystemId;
            BusLevel = pBusLevel;
            PasswordOpen = passwordOpen;
			iditem = idItem;
            I1 = pI1;
            I2 = pI2;
        }
		/// <summary>
		/// Returns true when ObjectId and KeyObject both match by value. A null or non-Object
		/// argument becomes null through the cast, the property read throws, and the catch returns
		/// false.
		/// </summary>
		public override bool Equals(object obj)
		{
			try
			{
				Object pobj=obj as Object;
				
				if (pobj.ObjectId != this.ObjectId || pobj.KeyObject != this.KeyObject)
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

		/// <summary>
		/// Returns the first object in list whose ObjectId equals objectID, or a new empty Object
		/// when none matches, so the result is never null. The instance it is called on plays no
		/// part.
		/// </summary>
		public Object GetObjByObjectID(List<Object> list,string objectID)
		{
			Object obj = new Object();
			foreach(Object objLoop in list)
			{
				if (objLoop.ObjectId.Equals(objectID))
				{
					obj = objLoop;
					break;
				}
			
			}
			return obj;
		}
	}
}
