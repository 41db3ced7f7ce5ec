/*
 * Describes one group by id, number, description and light zone, with integer references to the
 * bus and system it belongs to. Equality compares GroupId only.
 */
namespace calravia.common.babelfishreader.parse
{
    public class Group
    {
        string groupId;
        string number;
        string userDescription;
        string lightZone;
        /// <summary>
        /// BusId and SystemId are ints here, while Bus.BusId and System.SystemId are strings, so
        /// matching a group to its owners needs a conversion.
        /// </summary>
        int busId;
        int systemId;

        public string GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public string UserDescription
        {
            get { return userDescription; }
            set { userDescription = value; }
        }

        public string LightZone
        {
            get { return lightZone; }
            set { lightZone = value; }
        }

        public int BusId
        {
            get { return busId; }
            set { busId = value; }
        }

        public int SystemId
        {
            get { return systemId; }
            set { systemId = value; }
        }

        public Group()
        { 
        }

        public Group(string pGroupId, string pNumber, string pUserDescription, string pLightZone, int pBusId, int pSystemId)
        {
            groupId = pGroupId;
            number = pNumber;
            userDescription = pUserDescription;
            lightZone = pLightZone;
            busId = pBusId;
            systemId = pSystemId;
        }
		/// <summary>
		/// Returns true when the GroupId strings match by value. A null or non-Group argument makes
		/// the cast yield null, the property read throws, and the catch returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			try
			{
				Group pobj = obj as Group;

				if (pobj.GroupId != this.GroupId)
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
