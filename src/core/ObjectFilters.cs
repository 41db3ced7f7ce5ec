/*
 * Reads numeric id filters for rooms, groups, interfaces, systems and buses from XML. The XML
 * comes either as text or as a file path, and each category of ids goes into its own array
 * property. CreateFilter clears every filter before it parses, and RemoveFilter returns the object
 * to that state of no filters.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using CalraVia.Core.Exceptions;
using calravia.common.babelfishreader.util;

namespace calravia.common.babelfishreader.core
{
    public class ObjectFilters
    {
        /// <summary>
        /// Each array is null when its category has no ids; otherwise it holds the ids in document
        /// order.
        /// </summary>
        public int[] FilterRoomIds { get; set; }
        public int[] FilterGroupIds { get; set; }
        public int[] FilterInterfaceIds { get; set; }
        public int[] FilterSystemIds { get; set; }
        public int[] FilterBusIds { get; set; }


        /// <summary>
        ///   true ->  filterXML is the name of the file
        ///   false -> filterXML is a string contains the xml format
        /// </summary>
        /// <param name="filterXML"></param>
        /// <param name="isFileName"></param>
        public void CreateFilter(string filterXML, bool isFileName)
        {
            try
            {
                // Clearing first means a category missing from the new XML ends up null instead of
                // keeping ids from an earlier call.
                RemoveFilter();
                XDocument xDocument = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are ignored and no resolver is set, so external references are not fetched
                // while loading.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                if (!isFileName)
                {
                    //C# version
                    TextReader tr = new StringReader(filterXML);
                    using (XmlReader reader = XmlReader.Create(tr, settings))
                    {
                        xDocument = XDocument.Load(reader);
                    }
                }
                else
                {
                    // Here filterXML is passed to XmlReader.Create as the path or URI of the file
                    // to read.
                    using (XmlReader reader = XmlReader.Create(filterXML, settings))
                    {
                        xDocument = XDocument.Load(reader);
                    }
                }

                //rooms
                XElement[] xmlRooms = (from c in xDocument.Descendants("ROOM").Elements() select c).ToArray();
                // The ids are the child elements of every ROOM element at any depth, whatever
                // their names; for example <ROOM><ID>3</ID><ID>7</ID></ROOM> gives FilterRoomIds
                // {3, 7}, and several ROOM elements add their children in document order.
                if (xmlRooms != null && xmlRooms.Length > 0)
                {
                    FilterRoomIds = new int[xmlRooms.Length];
                    for (int i = 0; i < xmlRooms.Length; i++)
                    {
                        // Convert.ToInt32 throws on empty, non-numeric or out-of-range text, and
                        // the catch turns that into a parse-error BTException.
                        FilterRoomIds[i] = Convert.ToInt32(xmlRooms[i].Value);
                    }
                }

                //groups
                XElement[] xmlGroups = (from c in xDocument.Descendants("GROUP").Elements() select c).ToArray();
                if (xmlGroups != null && xmlGroups.Length > 0)
                {
                    FilterGroupIds = new int[xmlGroups.Length];
                    for (int i = 0; i < xmlGroups.Length; i++)
                    {
                        FilterGroupIds[i] = Convert.ToInt32(xmlGroups[i].Value);
                    }
                }

                //interfaces
                XElement[] xmlInterfaces = (from c in xDocument.Descendants("INTERFACE").Elements() select c).ToArray();
                if (xmlInterfaces != null && xmlInterfaces.Length > 0)
                {
                    FilterInterfaceIds = new int[xmlInterfaces.Length];
                    for (int i = 0; i < xmlInterfaces.Length; i++)
                    {
                        FilterInterfaceIds[i] = Convert.ToInt32(xmlInterfaces[i].Value);
                    }
                }

                //systems
                XElement[] xmlSystems = (from c in xDocument.Descendants("SYSTEM").Elements() select c).ToArray();
                if (xmlSystems != null && xmlSystems.Length > 0)
                {
                    FilterSystemIds = new int[xmlSystems.Length];
                    for (int i = 0; i < xmlSystems.Length; i++)
                    {
                        FilterSystemIds[i] = Convert.ToInt32(xmlSystems[i].Value);
                    }
                }

                //buses
                XElement[] xmlBuses = (from c in xDocument.Descendants("BUS").Elements() select c).ToArray();
                // Buses follow the same rule as rooms: each child element of a BUS element must
                // hold a whole number.
                if (xmlBuses != null && xmlBuses.Length > 0)
                {
                    FilterBusIds = new int[xmlBuses.Length];
                    for (int i = 0; i < xmlBuses.Length; i++)
                    {
                        FilterBusIds[i] = Convert.ToInt32(xmlBuses[i].Value);
                    }
                }
            }
            catch (Exception e)
            {
                // A BTException passes through unchanged; any other failure, such as a missing
                // file, malformed XML or a bad number, becomes an XMLParserParseError BTException
                // without the original exception.
                if (e is BTException)
                    throw e;
                throw new BTException((int)babelfishutil.BFExceptionsCode.XMLParserParseError);
            }       
        }

        /// <summary>
        /// A null array means no filter for that category, so this turns off all five.
        /// </summary>
        public void RemoveFilter()
        {
            FilterRoomIds = null;
            FilterGroupIds = null;
            FilterInterfaceIds = null;
            FilterSystemIds = null;
            FilterBusIds = null;
        }
    }


}
