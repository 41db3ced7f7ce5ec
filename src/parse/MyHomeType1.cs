/*
 * Project variant that adds rooms, apartment-level functions and two Hashtable maps of interface
 * groups and object groups to the base project data.
 */
using System.Collections;

namespace calravia.common.babelfishreader.parse
{
    public class MyHomeType1:MyHomeProject
    {
        ApartmentFunctions apartmentFunctions;
        MyRooms myRooms;
		/// <summary>
		/// Both tables stay null until they are assigned through their setters; no code here
		/// creates them.
		/// </summary>
		Hashtable refInterfaceGroups;
		Hashtable refObjectGroups;

		public MyRooms MyRooms
		{
			get { return myRooms; }
			set { myRooms = value; }
		}

		public ApartmentFunctions ApartmentFunctions
		{
			get { return apartmentFunctions; }
			set { apartmentFunctions = value; }
		}

		public Hashtable RefInterfaceGroups
		{
			get { return refInterfaceGroups; }
			set { refInterfaceGroups = value; }
		}

		public Hashtable RefObjectGroups
		{
			get { return refObjectGroups; }
			set { refObjectGroups = value; }
		}
		
		/// <summary>
		/// SetMyRooms and SetApartmentFunctions write the same fields as the matching property
		/// setters.
		/// </summary>
		public void SetMyRooms(MyRooms myRooms)
        {
            this.myRooms = myRooms;
        }

        public void SetApartmentFunctions(ApartmentFunctions apartmentFunctions)
        {
            this.apartmentFunctions = apartmentFunctions;
        }
    }
}
