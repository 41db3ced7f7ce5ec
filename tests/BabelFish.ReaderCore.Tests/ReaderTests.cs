/*
 * Runs babelfishreader from start to finish with xUnit, using sample files and temporary files
 * built by small helpers. The tests cover the apartment model, how a building adds to it and the
 * links GraphBus draws between buses. They also cover the error code of each kind of bad file,
 * ObjectFilters and the configuration keys of a plant object. Each test makes its own reader, so
 * no state is shared between tests.
 */
using System.IO;
using System.Linq;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Logging;
using calravia.common.babelfishreader;
using calravia.common.babelfishreader.core;
using calravia.common.babelfishreader.parse;
using Xunit;
using PlantObject = calravia.common.babelfishreader.parse.Object;

namespace BabelFish.ReaderCore.Tests
{
    public class ReaderTests
    {
        // the example's sample files, copied beside the tests
        const string Apartment = "apartment.xml", Building = "building.xml";

        /// <summary>
        /// A new reader is made each time, so earlier reads leave nothing behind.
        /// </summary>
        static babelfishreader Read(params string[] files)
        {
            babelfishreader reader = new babelfishreader("en", new Logger());
            reader.ReadXML(files);
            return reader;
        }

        /// <summary>
        /// By default this builds a valid XML_DATA header: type 1, validate 1 and major version 3.
        /// Each argument can be overridden on its own to cause one error code.
        /// </summary>
        static string Data(string type = "1", string validate = "1", string vmaj = "3") =>
            "<XML_DATA><XML_VMAJ>" + vmaj + "</XML_VMAJ><XML_VMIN>0</XML_VMIN><XML_REV>0</XML_REV><XML_TYPE>" + type +
            "</XML_TYPE><XML_REVISION_COUNTER>0</XML_REVISION_COUNTER><VALIDATE>" + validate + "</VALIDATE></XML_DATA>";

        /// <summary>
        /// Builds a bus that holds one object with the id followed by "1". When busOut is given, it
        /// also gets an interface object with the id followed by "0" that links this bus to busOut.
        /// For example, Bus("2", "3") gives object 21 and interface 20, which links bus 2 to bus 3.
        /// </summary>
        static string Bus(string id, string busOut) =>
            "<BUS><ID_BUS>" + id + "</ID_BUS>" + (busOut == null ? "" :
            "<COLLECTION_INTERFACE><INTERFACE><ID_OBJECT>" + id + "0</ID_OBJECT><BUS_IN>" + id + "</BUS_IN><BUS_OUT>" + busOut +
            "</BUS_OUT></INTERFACE></COLLECTION_INTERFACE>") +
            "<SYSTEM><COLLECTION_OBJECTS><OBJECT><ID_OBJECT>" + id + "1</ID_OBJECT></OBJECT></COLLECTION_OBJECTS></SYSTEM></BUS>";

        /// <summary>
        /// The content goes into a new temporary file, and the path is returned for Read or
        /// CreateFilter.
        /// </summary>
        static string WritePlant(string content)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void ReadingTheApartmentFillsTheModel()
        {
            MyHomeType1 app = Read(Apartment).MhpApp;

            Assert.Equal("Rossi apartment", app.PROJECT_NAME);
            // The four version numbers must come back as integers parsed from the header text.
            Assert.Equal(new[] { 3, 2, 1, 7 }, new[] { app.XmlVmajInt, app.XmlVminInt, app.XmlRevInt, app.XmlRevisionCounterInt });
            Assert.Equal(new[] { "Main kitchen", "Guest bedroom" }, app.MyRooms.RoomList.Select(r => r.UserDescription));
            Assert.Equal(new[] { "1", "2", "3" }, app.ApartmentFunctions.BusList.Select(b => b.BusId));
            Bus bus = app.ApartmentFunctions.BusList[0];
            Interface iface = bus.CollectionInterface.InterfaceList.Single();
            Assert.Equal(("1", "2", "Ground floor interface", "100"), (iface.BusIn, iface.BusOut, iface.UserDescription, iface.IDItem));
            Assert.Equal("5", iface.getKeyConfValue("I3"));
            calravia.common.babelfishreader.parse.System system = bus.SystemList.Single();
            Assert.Equal("Lighting", system.UserDescription);
            CollectionObjects collection = system.CollectionObjectsList.Single();
            Assert.Equal("Kitchen lights", collection.Desc);
            PlantObject light = collection.ObjectList.Single();
            Assert.Equal(("11", "Light", "Ceiling light"), (light.ObjectId, light.DefaultDescription, light.UserDescription));
            Assert.Equal("1", light.getKeyConfValue("ID_ROOM"));
            Assert.Equal("yes", light.KeyConfObjectListProperty[1].keyParObjectListProperty.KeyParObjectHashtable["DIMMER"]);
            Assert.Equal("All lights", system.CollectionGroup.GroupList.Single().UserDescription);
            Assert.Equal("3", bus.CollectionAux.AuxChannelList.Single().Channel);
        }

        [Fact]
        public void TheBuildingGivesTheLevel2BusItsSystemsAndAuxChannels()
        {
            babelfishreader reader = Read(Apartment, Building);

            Assert.Equal("Via Roma 1", reader.MhpMon.PROJECT_NAME);
            Assert.Equal("2", reader.MhpMon.XmlData.Type);
            // Index 2 is the third bus. The building file gives it its systems and aux channels.
            Bus level2 = reader.MhpApp.ApartmentFunctions.BusList[2];
            Assert.Equal("Riser bus", level2.UserDescription);
            Assert.Equal("Door entry", level2.SystemList.Single().UserDescription);
            Assert.Equal("Stair lights", level2.CollectionAux.AuxChannelList.Single().UserDescription);
            // Object 31 can be reached from bus 3 only while the building model is loaded; the
            // check after the second read below shows this.
            Assert.Equal("31", reader.GraphBus.GetReachableObjects(3).Single().ObjectId);
            Bus building = reader.MhpMon.BuildingFunctions.BusList.Single();
            Interface riser = building.CollectionInterface.InterfaceList.Single();
            Assert.Equal(("Riser interface", "300"), (riser.UserDescription, riser.IDItem));
            PlantObject panel = building.SystemList[0].CollectionObjectsList[0].ObjectList.Single();
            Assert.Equal(("310", "Entrance panel"), (panel.IDItem, panel.DefaultDescription));
            Assert.Equal("1", panel.KeyConfObjectListProperty.Single().keyParObjectListProperty.KeyParObjectHashtable["CAMERA"]);

            // Reading again with the apartment alone clears MhpMon and rebuilds the graph, after
            // which bus 3 reaches nothing and the result is null.
            reader.ReadXML(Apartment);
            Assert.Null(reader.MhpMon);
            Assert.Null(reader.GraphBus.GetReachableObjects(3));
            // A type-1 file in second place fails with code 5, because the second file must be of
            // type 2.
            Assert.Equal(5, Assert.Throws<BTException>(() => Read(Apartment, Apartment)).Code);
        }

        [Fact]
        public void GraphBusLinksBusesThroughInterfaces()
        {
            // Buses 1, 2 and 3 form a chain through their interfaces, and bus 4 is linked to no
            // other bus.
            string plant = WritePlant("<PLANT_PROJECT>" + Data() + "<APARTMENT_FUNCTIONS>" +
                Bus("1", "2") + Bus("2", "3") + Bus("3", null) + Bus("4", null) + "</APARTMENT_FUNCTIONS></PLANT_PROJECT>");
            GraphBus graph = Read(plant).GraphBus;

            Assert.Equal(new[] { "1", "2", "3" }, graph.GetLinkedBuses(1).Select(b => b.BusId));
            // Starting from the end of the chain still gives all three buses in id order, so links
            // are followed in both directions.
            Assert.Equal(new[] { "1", "2", "3" }, graph.GetLinkedBuses(3).Select(b => b.BusId));
            // Only the objects ending in "1" are listed; the interface objects 10 and 20 are not
            // among the reachable objects.
            Assert.Equal(new[] { "11", "21", "31" }, graph.GetReachableObjects(1).Select(o => o.ObjectId));
            Assert.Equal(new[] { "41" }, graph.GetReachableObjects(4).Select(o => o.ObjectId));
            // An unknown bus id gives null rather than an empty list.
            Assert.Null(graph.GetLinkedBuses(99));
            Assert.Null(graph.GetReachableObjects(99));
        }

        [Theory]
        [InlineData("missing file", 1)]
        [InlineData("<PLANT_PROJECT><XML_DATA>", 2)]
        [InlineData("validate 0", 3)]
        [InlineData("version x", 4)]
        [InlineData("type 2", 5)]
        [InlineData("<PLANT_PROJECT></PLANT_PROJECT>", 6)]
        public void ABadFileGivesItsErrorCode(string content, int code)
        {
            // "missing file" names a path that is never written, and the other special keys stand
            // for generated headers. Any other content is written to a file just as it is.
            string path = content switch
            {
                "missing file" => Path.Combine(Path.GetTempPath(), "missing-plant.xml"),
                "validate 0" => WritePlant("<PLANT_PROJECT>" + Data(validate: "0") + "</PLANT_PROJECT>"),
                "version x" => WritePlant("<PLANT_PROJECT>" + Data(vmaj: "x") + "</PLANT_PROJECT>"),
                "type 2" => WritePlant("<PLANT_PROJECT>" + Data(type: "2") + "</PLANT_PROJECT>"),
                _ => WritePlant(content)
            };

            BTException e = Assert.Throws<BTException>(() => Read(path));

            Assert.Equal(code, e.Code);
            // For codes 1 and 2 the message must contain the path. For the other codes an empty
            // string is passed, and that check always passes.
            Assert.Contains(code <= 2 ? path : "", e.Message);
        }

        [Fact]
        public void ObjectFiltersReadIdsFromAStringOrAFile()
        {
            string xml = "<FILTER><ROOM><ID>1</ID><ID>2</ID></ROOM><GROUP><ID>3</ID></GROUP><INTERFACE><ID>4</ID></INTERFACE>" +
                "<SYSTEM><ID>5</ID></SYSTEM><BUS><ID>6</ID></BUS></FILTER>";
            ObjectFilters filters = new ObjectFilters();

            // false means the argument is XML text; true, as further down, means it is a file
            // path.
            filters.CreateFilter(xml, false);
            Assert.Equal(new[] { 1, 2 }, filters.FilterRoomIds);
            Assert.Equal(new[] { 3, 4, 5, 6 }, new[] { filters.FilterGroupIds[0], filters.FilterInterfaceIds[0], filters.FilterSystemIds[0], filters.FilterBusIds[0] });
            // RemoveFilter sets every id list back to null.
            filters.RemoveFilter();
            Assert.Null(filters.FilterRoomIds);
            Assert.Null(filters.FilterBusIds);
            filters.CreateFilter(WritePlant(xml), true);
            Assert.Equal(new[] { 6 }, filters.FilterBusIds);
            // Each CreateFilter call replaces all the lists, so ROOM, which is missing from this
            // filter, becomes null.
            filters.CreateFilter("<FILTER><BUS><ID>7</ID></BUS></FILTER>", false);
            Assert.Null(filters.FilterRoomIds);

            // An id that is not an integer fails with code 2, the same code as a parse error.
            BTException e = Assert.Throws<BTException>(() => filters.CreateFilter("<FILTER><BUS><ID>x</ID></BUS></FILTER>", false));
            Assert.Equal(2, e.Code);
        }

        [Fact]
        public void AnObjectReadsItsConfigurationKeys()
        {
            PlantObject light = Read(Apartment).MhpApp.ApartmentFunctions.BusList[0].SystemList[0].CollectionObjectsList[0].ObjectList[0];

            Assert.Equal("none", light.getKeyConfValue("MISSING", "none"));
            light.setKeyConfValue("A", "x");
            // When the value cannot be read as an integer, the given default is returned.
            Assert.Equal(7, light.getIntKeyConfValue("A", 7));
            Assert.Equal(1, light.getIntKeyConfValue("ID_ROOM", 7));
            int keys = light.KeyConfObjectListProperty.Count;
            // A duplicate key throws ArgumentException, and the count check after it shows that
            // the list was left as it was.
            Assert.Throws<System.ArgumentException>(() => light.AddKeyConfObject(new KeyConfObject("ID_ROOM", "2")));
            Assert.Equal(keys, light.KeyConfObjectListProperty.Count);
            // Each of these spellings counts as true, including a capital letter and spaces around
            // the word.
            foreach (string yes in new[] { "1", "si", "s", "sì", "true", "Y", " yes " })
            {
                light.setKeyConfValue("G1", yes);
                Assert.True(light.getBoolKeyConfValue("G1", false));
            }
            light.setKeyConfValue("G1", "no");
            Assert.False(light.getBoolKeyConfValue("G1", true));
            Assert.True(light.getBoolKeyConfValue("MISSING", true));

            // Setting SubType also writes it as the SUBTYPE configuration key.
            light.SubType = "4";
            Assert.Equal("4", light.getKeyConfValue("SUBTYPE"));
            Assert.Equal("4", light.KeyConfObjectListProperty.Single(k => k.KeyConf == "SUBTYPE").KeyValue);
            Assert.Equal("11", light.MhID);
            // For a new object MhID is "1", while the light's MhID is its ObjectId, "11".
            Assert.Equal("1", new PlantObject().MhID);
            PlantObject[] list = { new PlantObject { ObjectId = "20" }, light };
            Assert.Same(light, light.GetObjByObjectID(list.ToList(), "11"));
            // When no object matches, the result is not null but an object whose ObjectId is null.
            Assert.Null(light.GetObjByObjectID(list.ToList(), "99").ObjectId);
        }
    }
}
