/*
 * Holds the list of Bus entries for a building-level project, and AddBus appends to the same list
 * that BusList exposes.
 */
using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
    public class BuildingFunctions
    {
        List<Bus> busList = new List<Bus>();

        public List<Bus> BusList
        {
            get { return busList; }
            set { busList = value; }
        }

        public void AddBus(Bus item)
        {
            busList.Add(item);
        }
    }
}
