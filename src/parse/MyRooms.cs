/*
 * Keeps the project's rooms in a list that starts empty; Add appends to it, and the RoomList
 * setter can replace it.
 */
using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
    public class MyRooms
    {
        List<Room> roomList = new List<Room>();

        public List<Room> RoomList
        {
            get { return roomList; }
            set { roomList = value; }
        }

        public void Add(Room item)
        {
            roomList.Add(item);
        }
    }
}
