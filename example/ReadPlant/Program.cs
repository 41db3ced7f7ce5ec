/*
 * Reads one apartment file, and a building file if a second path is given, then prints what was
 * read. The files are read through babelfishreader. With no arguments, or when reading throws a
 * BTException, it prints a message and returns 1. Otherwise it prints the project name and the
 * rooms. Then, for each bus, it prints that bus's objects grouped by system, the buses linked to
 * it and how many objects it can reach. ReadXML must finish before MhpApp or GraphBus is used,
 * because it is the call that fills both.
 */
using System;
using System.Collections.Generic;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Logging;
using calravia.common.babelfishreader;
using calravia.common.babelfishreader.parse;

// Reads an apartment file and, when given, its building file, then prints the model read from them.
// Usage: ReadPlant <apartment.xml> [building.xml]
namespace ReadPlant
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: ReadPlant <apartment.xml> [building.xml]");
                return 1;
            }
            // "en" picks the language of the resource strings that the reader's messages come
            // from.
            babelfishreader reader = new babelfishreader("en", new Logger());
            try
            {
                // The whole argument array is passed on; ReadXML reads only the first two paths,
                // but it also passes the count of paths to its configuration check.
                reader.ReadXML(args);
            }
            catch (BTException bte)
            {
                // The code matches a babelfishreaderException value, for example 1 when the file
                // does not exist.
                Console.WriteLine("Error {0}: {1}", bte.Code, bte.Message);
                return 1;
            }

            MyHomeType1 apartment = reader.MhpApp;
            Console.WriteLine("Project: {0}", apartment.PROJECT_NAME);
            foreach (Room room in apartment.MyRooms.RoomList)
            {
                Console.WriteLine("Room {0}: {1} (floor {2})", room.RoomId, room.UserDescription, room.RoomFloor);
            }
            foreach (Bus bus in apartment.ApartmentFunctions.BusList)
            {
                Console.WriteLine("Bus {0}: {1} (level {2})", bus.BusId, bus.UserDescription, bus.Level);
                foreach (calravia.common.babelfishreader.parse.System system in bus.SystemList)
                {
                    foreach (CollectionObjects collection in system.CollectionObjectsList)
                    {
                        foreach (calravia.common.babelfishreader.parse.Object obj in collection.ObjectList)
                        {
                            Console.WriteLine("  object {0}: {1} ({2})", obj.ObjectId, obj.UserDescription, system.UserDescription);
                        }
                    }
                }
                // GraphBus looks buses up by integer id, so the string id is parsed first.
                int busId = int.Parse(bus.BusId);
                List<string> linked = new List<string>();
                foreach (Bus other in reader.GraphBus.GetLinkedBuses(busId))
                {
                    linked.Add(other.BusId);
                }
                List<calravia.common.babelfishreader.parse.Object> reachable = reader.GraphBus.GetReachableObjects(busId);
                Console.WriteLine("  linked buses: {0}", string.Join(", ", linked));
                // GetReachableObjects can return null, as it does for an unknown bus id; this line
                // then prints 0 instead of a count.
                Console.WriteLine("  reachable objects: {0}", reachable == null ? 0 : reachable.Count);
            }
            return 0;
        }
    }
}
