/*
 * Reads a type 1 project file into an object tree rooted at MyHomeType1, using a Digester rule set
 * built once per instance in the constructor. Each rule binds an element path under PLANT_PROJECT
 * to an action: a container element creates an object, and its child elements' text fills that
 * object's properties. When the container element closes, the object is handed to its parent
 * through a named method. parse checks that the file exists, runs the digester, casts the root and
 * records the path. Header checking is left to the inherited checkXMLConfiguration, which
 * XmlConfigurationManager runs right after parse.
 */
using System;
using System.IO;
using calravia.common.babelfishreader.parse;
using calravia.common.babelfishreader.util;

using CalraVia.Core.Logging;
using DotnetPark.Commons.NDigester;
using CalraVia.Core.Exceptions;

namespace calravia.common.babelfishreader.core {

    public class XmlConfigurationType1 : XmlConfiguration {
        /// <summary>
        /// Rule set shared by every parse call on this instance and built only in the constructor.
        /// </summary>
        Digester digester;
        
		public XmlConfigurationType1(Logger BFLog):base(BFLog)
		{
            SetDigester();
        }

        /// <summary>
        /// A missing file fails as FILE_NOT_EXISTS, and so does a null or empty name, for which
        /// File.Exists returns false. Any error while reading fails as PARSE_XML, including a root
        /// object that is not a MyHomeType1.
        /// </summary>
        public MyHomeType1 parse(String xmlFileName)
		{
            MyHomeType1 retVal;
			if(File.Exists(xmlFileName))
            {
                try {
                    // The cast assumes the root object is the MyHomeType1 created for
                    // PLANT_PROJECT. If it is not, either the cast or the next line throws, and
                    // the catch reports PARSE_XML.
                    retVal = (MyHomeType1) digester.Parse(xmlFileName);
                    // Set only after a successful parse, so the path is never recorded for a file
                    // that failed to read.
                    retVal.XmlPath = xmlFileName;
                } catch (Exception e) {
                    BFLog.LogException("[babelfishreader][parse] Parse Type1 Error", e);
                    throw new BTException((int)babelfishreader.babelfishreaderException.PARSE_XML, 
                        babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParsingError", xmlFileName));
                }
            } else {
                BFLog.Log("[babelfishreader][parse]", "File not exists: {0}", xmlFileName);
                throw new BTException((int)babelfishreader.babelfishreaderException.FILE_NOT_EXISTS,
                    babelfishutil.RM.GetString("babelfishreader.core.parse.fileNotExists", xmlFileName));
            }
            return retVal;
		}

		/// <summary>
		/// Every pattern is a full path from PLANT_PROJECT, so an element matches only at that
		/// exact nesting; elements at other paths get no rule. Created objects sit on a stack:
		/// property setters act on the object for the innermost open container, and AddSetNext
		/// passes that object to the one a level above it.
		/// </summary>
		private void SetDigester()
		{
            digester = new Digester();

            //Padre
            digester.AddObjectCreate("PLANT_PROJECT", typeof (MyHomeType1));
            // PLANT_PROJECT's attributes are copied onto MyHomeType1 properties of the same name.
            // This object is the root that Parse returns.
            digester.AddSetProperties("PLANT_PROJECT");

            //XML_DATA
            digester.AddObjectCreate("PLANT_PROJECT/XML_DATA", typeof(XmlData));
            // Each child of XML_DATA fills a string property from its text. For example,
            // <VALIDATE>1</VALIDATE> gives Validate the value "1", which the inherited validate
            // check accepts. Numbers stay strings here until checkXMLConfiguration parses them.
            digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/SIGNATURE", "Signature");
            digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_VMAJ", "XmlVmaj");
            digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_VMIN", "XmlVmin");
            digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_REV", "XmlRev");
            // XML_TYPE fills Type, which the inherited type check requires to be 1 for a
            // MyHomeType1.
            digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_TYPE", "Type");
            digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_REVISION_COUNTER", "XmlRevisionCounter");
            digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/VALIDATE", "Validate");
            digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/DATE", "Date");
            digester.AddSetNext("PLANT_PROJECT/XML_DATA", "SetXmlData" );

            //COLLECTION_ROOMS
            digester.AddObjectCreate("PLANT_PROJECT/COLLECTION_ROOMS", typeof (MyRooms));
            // Each ROOM becomes a Room added to MyRooms through Add. The collection is attached to
            // the project through SetMyRooms once COLLECTION_ROOMS closes.
            digester.AddObjectCreate("PLANT_PROJECT/COLLECTION_ROOMS/ROOM", typeof (Room));
            digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ID_ROOM", "RoomId");
            digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ROOM_TYPE", "Type");
            digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ROOM_TYPE_DESC", "TypeDescription");
            digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ROOM_DESC", "UserDescription");
            digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ROOM_FLOOR", "RoomFloor");
            digester.AddSetNext("PLANT_PROJECT/COLLECTION_ROOMS/ROOM", "Add" );
            digester.AddSetNext("PLANT_PROJECT/COLLECTION_ROOMS", "SetMyRooms" );


            //APARTMENT_FUNCTIONS - BUS - COLLECTION_INTERFACE
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS", typeof(ApartmentFunctions));
            // Each BUS under APARTMENT_FUNCTIONS becomes a Bus with id, type, description and
            // level. It holds an interface collection, any number of SYSTEM elements and an aux
            // collection, and is passed to ApartmentFunctions through AddBus.
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS", typeof(Bus));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/ID_BUS", "BusId");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/BUS_TYPE", "Type");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/BUS_DESC", "UserDescription");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/BUS_LEVEL", "Level");
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE", typeof(CollectionInterface));
            // INTERFACE takes the same id and description properties as OBJECT further down, plus
            // BusIn and BusOut.
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE", typeof(Interface));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/ID_OBJECT", "ObjectId");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/KEY_OBJECT", "KeyObject");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/ID_ITEM", "IDItem");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/KO_DEFAULT_DESC", "DefaultDescription");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/KO_USER_DESC", "UserDescription");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/BUS_IN", "BusIn");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/BUS_OUT", "BusOut");
            // KeyConfObject serves for both CONF_INTERFACE and CONF_OBJECT; only the one under
            // OBJECT also collects KEY_PAR children.
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/CONF_INTERFACE", typeof(KeyConfObject));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/CONF_INTERFACE/KEY_CONF", "KeyConf");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/CONF_INTERFACE/KEY_VALUE", "KeyValue");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/CONF_INTERFACE", "AddKeyConfObject");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE", "AddInterface");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_INTERFACE", "SetCollectionInterface");
            //BUS - COLLECTION_OBJECTS
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM", typeof(calravia.common.babelfishreader.parse.System));
            // SYSTEM and OBJECT use fully qualified type names because the short names would clash
            // with the System namespace and with System.Object, brought in by using System.
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/ID_SYSTEM", "SystemId");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/SYSTEM_TYPE", "Type");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/SYSTEM_DESC", "UserDescription");
            // A system may hold several COLLECTION_OBJECTS, each passed on through
            // AddCollectionObjects. COLLECTION_GROUP goes through SetCollectionGroup instead, as
            // COLLECTION_INTERFACE goes through SetCollectionInterface.
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS", typeof(CollectionObjects));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/ID_COLLECTION", "IdCollection");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/COLLECTION_TYPE", "CollectionType");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/KEY_CONF_COLLECTION", "KeyConfCollection");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/KEY_VALUE_COLLECTION", "KeyValueCollection");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/COLLECTION_OBJECTS_DESC", "Desc");
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT", typeof(calravia.common.babelfishreader.parse.Object));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/ID_OBJECT", "ObjectId");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/KEY_OBJECT", "KeyObject");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/ID_ITEM", "IDItem");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/KO_DEFAULT_DESC", "DefaultDescription");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/KO_USER_DESC", "UserDescription");
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT", typeof(KeyConfObject));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_CONF", "KeyConf");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_VALUE", "KeyValue");
            // KEY_PAR sits one level below CONF_OBJECT. Its KeyParObject is therefore added to the
            // enclosing KeyConfObject before that KeyConfObject is itself added to its Object.
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_PAR", typeof(KeyParObject));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_PAR/PAR_CONF", "ParConf");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_PAR/PAR_VALUE", "ParValue");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_PAR", "AddKeyParObject");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT", "AddKeyConfObject");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT", "AddObject");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS", "AddCollectionObjects");
            //BUS - SYSTEM - COLLECTION_GROUP
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_GROUP", typeof(CollectionGroup));
            // Each GROUP fills GroupId, Number, description, and LightZone from IS_ZONE_LIGHT, and
            // is added to CollectionGroup through Add.
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_GROUP/GROUP", typeof(Group));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_GROUP/GROUP/ID_GROUP", "GroupId");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_GROUP/GROUP/GROUP_NUMBER", "Number");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_GROUP/GROUP/GROUP_DESC", "UserDescription");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_GROUP/GROUP/IS_ZONE_LIGHT", "LightZone");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_GROUP/GROUP", "Add");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM/COLLECTION_GROUP", "SetCollectionGroup");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/SYSTEM", "AddSystem");

            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_AUX", typeof(CollectionAux));
            // Each AUX under COLLECTION_AUX becomes an AuxChannel added through Add. The
            // collection reaches its bus through SetCollectionAux.
            digester.AddObjectCreate("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_AUX/AUX", typeof(AuxChannel));
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_AUX/AUX/ID_AUX", "AuxChannelId");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_AUX/AUX/AUX_CHANNEL", "Channel");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_AUX/AUX/AUX_DESC", "UserDescription");
            digester.AddPropertySetter("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_AUX/AUX/AUX_SUBTYPE", "SubType");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_AUX/AUX", "Add");
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS/COLLECTION_AUX", "SetCollectionAux");

            // A bus is passed on only when its BUS element closes, after all its nested
            // collections and systems have been attached to it.
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS/BUS", "AddBus");

            // ApartmentFunctions reaches the project last, once every BUS inside it has been
            // added.
            digester.AddSetNext("PLANT_PROJECT/APARTMENT_FUNCTIONS", "SetApartmentFunctions");
		}
	}

}
