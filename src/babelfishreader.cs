/*
 * Wraps one XmlConfigurationManager and one GraphBus behind a small reading API. The constructor
 * loads the resource strings for a language and creates the manager. ReadXML parses the apartment
 * and the optional building, checks the result and then builds the bus graph from both models.
 * MhpApp and MhpMon pass through to the manager, while GraphBus stays null until ReadXML has run.
 */
using System;
using CalraVia.Core.Logging;
using calravia.common.babelfishreader.core;
using calravia.common.babelfishreader.util;
using calravia.common.babelfishreader.parse;

namespace calravia.common.babelfishreader{

    public class babelfishreader{
        /// <summary>
        /// These values are the BTException codes the tests expect: 1 for a missing file up to 6
        /// for a failed configuration check.
        /// </summary>
        public enum babelfishreaderException {
            FILE_NOT_EXISTS = 1,
            PARSE_XML = 2,
            CHECK_VALIDATE_FLAG = 3,
            CHECK_SOFTWARE_VERSION = 4,
            CHECK_XMLPARSERTYPE = 5,
            CHECK_XML_CONFIGURATION = 6
        }

        XmlConfigurationManager xmlConfigurationManager;
        GraphBus graphBus;

        protected Logger BFLog;

        public babelfishreader(string lang, Logger BFLog) {
            this.BFLog = BFLog;
            babelfishutil.InitResourceManager(lang);
            xmlConfigurationManager = new XmlConfigurationManager(BFLog);
        }

        public MyHomeType1 MhpApp {
            get {return xmlConfigurationManager.MhpApp;}
        }
        public MyHomeType2 MhpMon {
            get {return xmlConfigurationManager.MhpMon;}
        }
        public GraphBus GraphBus {
            get {return graphBus;}
        }

        // the first file is the apartment (type 1), a second one the building (type 2)
        public void ReadXML(params string[] xmlFileNames) {
            // An empty array throws IndexOutOfRangeException here, before anything is parsed.
            xmlConfigurationManager.parseType1(xmlFileNames[0]);
            // Clearing MhpMon means a reader that is read again with only an apartment does not
            // keep an earlier building model.
            xmlConfigurationManager.MhpMon = null;
            if (xmlFileNames.Length > 1) {
                xmlConfigurationManager.parseType2(xmlFileNames[1]);
            }
            xmlConfigurationManager.checkXMLConfiguration(xmlFileNames.Length);
            // The graph is rebuilt on every call, and MhpMon may be null when no building was
            // given.
            graphBus = new GraphBus(MhpApp, MhpMon, BFLog);
            graphBus.Create();
        }
    }
}
