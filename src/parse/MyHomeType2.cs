/*
 * Project variant that adds rooms and building-level functions, whose BuildingFunctions holds a
 * list of Bus entries. The Set methods and the property setters write the same fields, which stay
 * null until assigned.
 */
namespace calravia.common.babelfishreader.parse
{
    public class MyHomeType2 : MyHomeProject
    {
        BuildingFunctions buildingFunctions;
        MyRooms myRooms;

        public MyRooms MyRooms
        {
            get { return myRooms; }
            set { myRooms = value; }
        }

        public BuildingFunctions BuildingFunctions
        {
            get { return buildingFunctions; }
            set { buildingFunctions = value; }
        }

        public void SetMyRooms(MyRooms myRooms)
        {
            this.myRooms = myRooms;
        }

        public void SetBuildingFunctions(BuildingFunctions buildingFunctions)
        {
            this.buildingFunctions = buildingFunctions;
        }
    }
}
