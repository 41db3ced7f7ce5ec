/*
 * Extends Object with the names of the buses an interface connects. Every shared field goes to the
 * base constructor, which also loads the configuration keys from the hashtable.
 */
using System;
using System.Collections;

namespace calravia.common.babelfishreader.parse
{
    public class Interface : Object
	{
        string busIn;
        string busOut;

        public string BusIn
        {
            get { return busIn; }
            set { busIn = value; }
        }

        public string BusOut
        {
            get { return busOut; }
            set { busOut = value; }
        }

		public Interface():base()
		{ }
        public Interface(string pObjectId, int pType, string pKeyObject, string pDefaultDescription, 
            string pUserDescription, int pBusId, int pSystemId, string pBusLevel, string pI1, string pI2, string pBusIn, string pBusOut, string passwordOpen, string idItem,Hashtable pKeyConfObjectHashtable)
            : base(pObjectId, pType, pKeyObject, pDefaultDescription, pUserDescription, pBusId, pSystemId, pBusLevel, pI1, pI2,passwordOpen,idItem,pKeyConfObjectHashtable)
        {
            busIn = pBusIn;
            busOut = pBusOut;
        }
		/// <summary>
		/// Unlike Object.Equals, this checks for a null or non-Interface argument directly. Two
		/// interfaces are equal when both ObjectId and KeyObject match, so the same id "12" with
		/// different key objects gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			try
			{
				Interface pobj = obj as Interface;
				if (pobj == null)
				{ return false; }
				else
				{
					if (pobj.ObjectId != this.ObjectId || pobj.KeyObject != this.KeyObject)
					{ return false; }
					else
					{
						return true;
					}
				}
			}
			catch
			{
				return false;
			}
		}

    }
}
