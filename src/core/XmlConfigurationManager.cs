/*
 * Holds at most one type 1 project and one type 2 project, each loaded from a file and then
 * checked by its own parse method. parseType1 and parseType2 are meant to run before
 * checkXMLConfiguration(numxml). That check always requires the type 1 project, and requires the
 * type 2 project only when numxml is above 1. Each parse clears its field first and sets it only
 * after parsing and checking succeed, so a failed load leaves the field null.
 */
using System;
using CalraVia.Core.Logging;
using CalraVia.Core.Exceptions;
using calravia.common.babelfishreader.util;
using calravia.common.babelfishreader.parse;

namespace calravia.common.babelfishreader.core{

    internal class XmlConfigurationManager{
        MyHomeType1 mhpApp;
        MyHomeType2 mhpMon;

        protected Logger BFLog;

        public XmlConfigurationManager(Logger BFLog) {
            this.BFLog = BFLog;
            mhpApp = null;
            mhpMon = null;
        }

        public MyHomeType1 MhpApp {
            get {return mhpApp;}
            set {mhpApp = value;}
        }
        public MyHomeType2 MhpMon {
            get {return mhpMon;}
            set {mhpMon = value;}
        }

        /// <summary>
        /// Example: numxml 1 with only MhpApp set passes, and numxml 2 with MhpMon null throws.
        /// Zero or a negative numxml behaves like 1.
        /// </summary>
        public void checkXMLConfiguration(int numxml) {
            if (this.mhpApp == null) {
                BFLog.Log("[babelfishreader][XmlConfigurationManager.checkXMLConfiguration]", "Expected an XML with type 1");
                throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_XMLPARSERTYPE,
                	babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParserTypeError"));
            } else {
                if ((numxml > 1) && (this.mhpMon == null)) {
                    BFLog.Log("[babelfishreader][XmlConfigurationManager.checkXMLConfiguration]", "Expected an XML with type 2");
                    throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_XMLPARSERTYPE,
                        babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParserTypeError"));
                }
            }
        }

        public void parseType1 (string xmlFileName) {
            try {
                // Cleared first so a failure does not leave a project from an earlier call in
                // place; checkXMLConfiguration will then report the project as missing.
                this.mhpApp = null;
                XmlConfigurationType1 xmlconf = new XmlConfigurationType1(BFLog);
                MyHomeType1 mhp = xmlconf.parse(xmlFileName);
                xmlconf.checkXMLConfiguration(mhp);
                this.mhpApp = mhp;
            } catch (BTException bte) {
                // Errors already raised as BTException keep their code, whether from the file
                // check, the parse or the header checks. Any other exception is wrapped as
                // PARSE_XML and names the file.
                throw bte;
            } catch (Exception e) {
                BFLog.LogException("[babelfishreader][parseType1]", e);
                throw new BTException((int)babelfishreader.babelfishreaderException.PARSE_XML, 
                    babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParsingError", xmlFileName));
            }
        }

        public void parseType2(string xmlFileName) {
            try {
                this.mhpMon = null;
                XmlConfigurationType2 xmlconf = new XmlConfigurationType2(BFLog);
                MyHomeType2 mhp = xmlconf.parse(xmlFileName);
                xmlconf.checkXMLConfiguration(mhp);
                this.mhpMon = mhp;
            } catch (BTException bte) {
                throw bte;
            } catch (Exception e) {
                BFLog.LogException("[babelfishreader][parseType2]", e);
                throw new BTException((int)babelfishreader.babelfishreaderException.PARSE_XML, 
                    babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParsingError", xmlFileName));
            }
        }
    }
}
