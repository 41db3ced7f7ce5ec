/*
 * Builds an in-memory MyHomeType2 object tree from a PLANT_PROJECT XML file by registering
 * path-based rules on an NDigester Digester once, at construction. Each ObjectCreate rule pushes a
 * new object when its element opens and pops it when the element closes. Each PropertySetter rule
 * copies a child element's text into a property of the object on top of the stack. Each SetNext
 * rule hands the finished child to a method on its parent just below it. parse then runs these
 * rules over a file, stamps the path on the root, and turns every failure into a BTException.
 */
using System;
using System.IO;
using CalraVia.Core.Logging;
using CalraVia.Core.Exceptions;
using DotnetPark.Commons.NDigester;
using calravia.common.babelfishreader.util;
using calravia.common.babelfishreader.parse;

namespace calravia.common.babelfishreader.core
{
	public class XmlConfigurationType2: XmlConfiguration
	{
		#region VARS
		/// <summary>
		/// Rule set built once in the constructor and reused by every parse call on this instance.
		/// </summary>
		private Digester digester;
		#endregion

		#region CTOR
		public XmlConfigurationType2(Logger BFLog)
			: base(BFLog)
		{
			// Must run before parse is called, because parse dereferences digester without
			// checking it.
			setDigester();
		}
		#endregion

		#region XmlConfiguration INTERFACE IMPLEMENTATION
		/// <summary>
		/// Effettua il parsing del file di input
		/// </summary>
		/// <param name="xmlFileName">full path file</param>
		/// <returns>object MyHomeType2 </returns>
		public MyHomeType2 parse(string xmlFileName)
		{
			// File.Exists also returns false for a null or empty path, so those inputs take the
			// FILE_NOT_EXISTS branch rather than reaching the Digester.
			if (File.Exists(xmlFileName))
			{
				try
				{
					// The root object is whatever the PLANT_PROJECT ObjectCreate rule pushed
					// first. If the file's root element is not PLANT_PROJECT and Parse yields
					// null, the cast succeeds but the next line throws inside this try and is
					// reported as a parse error.
					MyHomeType2 type2 = (MyHomeType2)this.digester.Parse(xmlFileName);
					// The path is not in the XML, so it is attached after parsing to let callers
					// know which file produced the tree.
					type2.XmlPath = xmlFileName;
					return type2;
				}
				catch (Exception e)
				{
					// The original exception goes only to the log; the BTException thrown next
					// carries just the error code and a localized message with the file name, not
					// the inner exception.
					this.BFLog.LogException("[babelfishreader][parse] Parse Type2 Error", e);
					throw new BTException((int)babelfishreader.babelfishreaderException.PARSE_XML, babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParsingError", xmlFileName));
				}
			}
			else
			{
				// A missing file is logged as a plain message rather than an exception, then
				// reported with its own error code so callers can tell it apart from malformed
				// content.
				BFLog.Log("[babelfishreader][parse]", "File not exists: {0}", xmlFileName);
				throw new BTException((int)babelfishreader.babelfishreaderException.FILE_NOT_EXISTS, babelfishutil.RM.GetString("babelfishreader.core.parse.fileNotExists", xmlFileName));
			}
		}

		#endregion

		#region PRIVATE METHODS
		/// <summary>
		/// Each pattern is an absolute element path from the root, so an element nested anywhere
		/// else, or with a different name, matches no rule and is silently skipped.
		/// </summary>
		private void setDigester()
		{
			digester = new Digester();
			
			//Carico tutto il database nel domainModel
			digester.AddObjectCreate("PLANT_PROJECT",typeof(MyHomeType2));
			// Copies the attributes of the root element into same-named properties of the
			// MyHomeType2 just created.
			digester.AddSetProperties("PLANT_PROJECT");		
			
			// XML_DATA
			digester.AddObjectCreate("PLANT_PROJECT/XML_DATA", typeof(XmlData));
			// Each of these reads the text of one child element into the XmlData on top of the
			// stack; a missing child leaves that property at its default.
			digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/SIGNATURE", "Signature");
			digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_VMAJ", "XmlVmaj");
			digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_VMIN", "XmlVmin");
			digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_REV", "XmlRev");
			digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_TYPE", "Type");
			digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/XML_REVISION_COUNTER", "XmlRevisionCounter");
			digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/VALIDATE", "Validate");
			digester.AddPropertySetter("PLANT_PROJECT/XML_DATA/DATE", "Date");
			// For the same pattern, end actions run in reverse order of registration, so SetNext
			// fires while XmlData is still on the stack and MyHomeType2 sits just beneath it.
			digester.AddSetNext("PLANT_PROJECT/XML_DATA", "SetXmlData");

			// COLLECTION_ROOMS
			digester.AddObjectCreate("PLANT_PROJECT/COLLECTION_ROOMS", typeof(MyRooms));
			digester.AddObjectCreate("PLANT_PROJECT/COLLECTION_ROOMS/ROOM", typeof(Room));
			digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ID_ROOM", "RoomId");
			digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ROOM_TYPE", "Type");
			digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ROOM_TYPE_DESC", "TypeDescription");
			digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ROOM_DESC", "UserDescription");
            digester.AddPropertySetter("PLANT_PROJECT/COLLECTION_ROOMS/ROOM/ROOM_FLOOR", "RoomFloor");
			// Called on the MyRooms object once per ROOM element, as each room closes.
			digester.AddSetNext("PLANT_PROJECT/COLLECTION_ROOMS/ROOM", "Add");
			// Attaches the filled room collection to the root only when COLLECTION_ROOMS closes,
			// so the root never holds a partly built list.
			digester.AddSetNext("PLANT_PROJECT/COLLECTION_ROOMS", "SetMyRooms");	
			

			// BUILDING_FUNCTIONS
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS", typeof(BuildingFunctions));

			// BUILDING_FUNCTIONS->BUS
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS", typeof(Bus));
			// BUS properties are set on the Bus instance; BUILDING_FUNCTIONS itself has no
			// property rules.
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/ID_BUS", "BusId");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/BUS_TYPE", "Type");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/BUS_DESC", "UserDescription");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/BUS_LEVEL", "Level");
			
			// BUILDING_FUNCTIONS->BUS->COLLECTION_INTERFACE
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE", typeof(CollectionInterface));
			
			// BUILDING_FUNCTIONS->BUS->COLLECTION_INTERFACE->INTERFACE
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE", typeof(Interface));
			// INTERFACE and OBJECT map the same child names (ID_OBJECT, KEY_OBJECT, ID_ITEM, the
			// two descriptions), with BUS_IN and BUS_OUT only on interfaces.
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/ID_OBJECT","ObjectId");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/KEY_OBJECT","KeyObject");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/ID_ITEM","IDItem");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/KO_DEFAULT_DESC","DefaultDescription");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/KO_USER_DESC","UserDescription");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/BUS_IN","BusIn");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/BUS_OUT","BusOut");
			
			// BUILDING_FUNCTIONS->BUS->COLLECTION_INTERFACE->INTERFACE->CONF_INTERFACE
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/CONF_INTERFACE", typeof(KeyConfObject));
			// CONF_INTERFACE creates the same KeyConfObject type used by CONF_OBJECT further down.
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/CONF_INTERFACE/KEY_CONF", "KeyConf");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/CONF_INTERFACE/KEY_VALUE", "KeyValue");
			
			// BUILDING_FUNCTIONS->BUS->SYSTEM->COLLECTION_OBJECTS->OBJECT->CONF_OBJECT->KEY_PAR
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_PAR", typeof(KeyParObject));
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_PAR/PAR_CONF", "ParConf");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_PAR/PAR_VALUE", "ParValue");
			// Registered ahead of the SYSTEM rules, but rules are matched by path, not
			// registration order. When KEY_PAR closes, the object beneath it is the KeyConfObject
			// from CONF_OBJECT, so AddKeyParObject is called on that KeyConfObject.
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_PAR", "AddKeyParObject");
			
			// The three closes unwind innermost first: KeyConfObject into Interface, Interface
			// into CollectionInterface, then CollectionInterface into Bus.
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE/CONF_INTERFACE", "AddKeyConfObject");
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE/INTERFACE", "AddInterface");
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_INTERFACE", "SetCollectionInterface");

			// BUILDING_FUNCTIONS->BUS->SYSTEM
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM", typeof(parse.System));
			// parse.System is qualified with its namespace so it is not confused with the System
			// namespace imported at the top.
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/ID_SYSTEM", "SystemId");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/SYSTEM_TYPE", "Type");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/SYSTEM_DESC", "UserDescription");

			// BUILDING_FUNCTIONS->BUS->SYSTEM->COLLECTION_OBJECTS
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS", typeof(CollectionObjects));
			// These properties describe the collection itself, read from children that sit beside
			// the OBJECT elements.
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/ID_COLLECTION","IdCollection");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/COLLECTION_TYPE","CollectionType");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/KEY_CONF_COLLECTION","KeyConfCollection");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/KEY_VALUE_COLLECTION","KeyValueCollection");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/COLLECTION_OBJECTS_DESC","Desc");
			
			// BUILDING_FUNCTIONS->BUS->SYSTEM->COLLECTION_OBJECT
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT", typeof(parse.Object));
			// parse.Object is likewise qualified to keep it distinct from System.Object.
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/ID_OBJECT","ObjectId");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/KEY_OBJECT","KeyObject");
            digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/ID_ITEM","IDItem");
            digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/KO_DEFAULT_DESC","DefaultDescription");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/KO_USER_DESC","UserDescription");
			
			// BUILDING_FUNCTIONS->BUS->SYSTEM->COLLECTION_OBJECT->CONF_OBJECT
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT", typeof(KeyConfObject));
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_CONF", "KeyConf");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT/KEY_VALUE", "KeyValue");
			// Called on the parse.Object below it, once per CONF_OBJECT, after any KEY_PAR
			// children have already been added to it.
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT/CONF_OBJECT", "AddKeyConfObject");

			// BUILDING_FUNCTIONS->BUS->SYSTEM->COLLECTION_OBJECT
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS/OBJECT", "AddObject");
			// Called on parse.System once per COLLECTION_OBJECTS element, so a system can receive
			// several collections.
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM/COLLECTION_OBJECTS", "AddCollectionObjects");
			// Called on the Bus once SYSTEM closes, after all of its collections have been
			// attached.
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/SYSTEM", "AddSystem");

			// BUILDING_FUNCTIONS->BUS->COLLECTION_AUX
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_AUX", typeof(CollectionAux));
			// Each AUX element becomes one AuxChannel inside the CollectionAux pushed just above.
			digester.AddObjectCreate("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_AUX/AUX", typeof(AuxChannel));
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_AUX/AUX/ID_AUX","AuxChannelId");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_AUX/AUX/AUX_CHANNEL","Channel");
			digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_AUX/AUX/AUX_DESC","UserDescription");
            digester.AddPropertySetter("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_AUX/AUX/AUX_SUBTYPE", "SubType");
			// Add here goes to CollectionAux, unlike the ROOM rule, where Add goes to MyRooms; the
			// target is whichever object sits below on the stack.
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_AUX/AUX", "Add");
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS/COLLECTION_AUX", "SetCollectionAux");


			// Runs after the bus's interface collection, systems and aux collection have all been
			// attached, because those elements close before BUS does.
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS/BUS", "AddBus");
			// Last step of the tree: the finished BuildingFunctions is attached to the MyHomeType2
			// root when BUILDING_FUNCTIONS closes.
			digester.AddSetNext("PLANT_PROJECT/BUILDING_FUNCTIONS", "SetBuildingFunctions");
		}
		#endregion	
	}
}
