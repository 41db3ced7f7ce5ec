/*
 * Describes one room by id, type code, type description, user description and floor, all kept as
 * strings, with equality based on RoomId alone.
 */
using System;

namespace calravia.common.babelfishreader.parse
{
    public class Room
    {
        string roomId;
        string type;
        string typeDescription;
        string userDescription;
        string roomFloor;

        public string RoomId
        {
            get { return roomId; }
            set { roomId = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string TypeDescription
        {
            get { return typeDescription; }
            set { typeDescription = value; }
        }

        public string UserDescription
        {
            get { return userDescription; }
            set { userDescription = value; }
        }

        public string RoomFloor
        {
            get { return roomFloor; }
            set { roomFloor = value; }
        }

        public Room()
        { 
        
        }

        public Room(string pRoomId, string pType, string pTypeDescription, string pUserDescription, string pRoomFloor)
        {
            roomId = pRoomId;
            type = pType;
            typeDescription = pTypeDescription;
            userDescription = pUserDescription;
            roomFloor = pRoomFloor;
        }
		/// <summary>
		/// Two rooms with the same RoomId are equal even if their floor or description differs. A
		/// null or non-Room argument makes the cast yield null, the property read throws, and the
		/// catch returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			try
			{
				Room pobj = obj as Room;

				if (pobj.RoomId != this.RoomId)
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
