using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
    public class ApartmentFunctions
    {
        List<Bus> busList = new List<Bus>();
        /// <summary>
        /// Gets or sets the bus.
        /// </summary>
        /// <value>The bus.</value>
        public List<Bus> BusList
        {
            get { return busList; }
            // The setter replaces the whole list, and AddBus then appends to whichever list was
            // last assigned.
            set { busList = value; }
        }

        public void AddBus(Bus item)
        {
            busList.Add(item);
        }
    } // fine classe
} // namespace
