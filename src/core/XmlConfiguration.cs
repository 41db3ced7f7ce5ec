/*
 * Checks the header of a project already parsed from XML and stores its version numbers on the
 * project as integers. checkXMLConfiguration runs three checks in a fixed order: the parser type
 * must match the project's class, the validate flag must read 1, and the four version strings must
 * parse as integers. Each failed check logs and throws a BTException with its own code. Any other
 * exception is logged and wrapped as CHECK_XML_CONFIGURATION, so the integer version fields are
 * written only after the first two checks pass.
 */
using System;
using CalraVia.Core.Logging;
using CalraVia.Core.Exceptions;
using DotnetPark.Commons.NDigester;
using calravia.common.babelfishreader.parse;
using calravia.common.babelfishreader.util;

namespace calravia.common.babelfishreader.core {
    public class XmlConfiguration {
        protected Logger BFLog;

        public XmlConfiguration(Logger BFLog) {
            this.BFLog = BFLog;
        }

        /// <summary>
        /// BTExceptions from the checks pass through with their own code. Anything else is logged
        /// and replaced by a generic CHECK_XML_CONFIGURATION error, for example the
        /// NullReferenceException from a null project or null XmlData in checkType.
        /// </summary>
        public void checkXMLConfiguration(MyHomeProject mhp) {
            try {
                checkType(mhp);
                checkValidateFlag(mhp);
                checkSoftwareVersion(mhp);
            } catch (BTException bte) {
                throw bte;
            } catch (Exception e) {
                BFLog.LogException("[babelfishreader][checkXMLConfiguration]", e);
                throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_XML_CONFIGURATION,
                    babelfishutil.RM.GetString("babelfishreader.core.parse.xmlCheckError"));
            }
        }

        /// <summary>
        /// If any string is null or not an integer, this step fails as CHECK_SOFTWARE_VERSION.
        /// Fields assigned before the failing one keep their values: if XmlVmin is bad, XmlVmajInt
        /// is already set but XmlVminInt is not.
        /// </summary>
        private void checkSoftwareVersion(MyHomeProject mhpLocal) {
            try {
                mhpLocal.XmlVmajInt = int.Parse(mhpLocal.XmlData.XmlVmaj);
                mhpLocal.XmlVminInt = int.Parse(mhpLocal.XmlData.XmlVmin);
                mhpLocal.XmlRevInt = int.Parse(mhpLocal.XmlData.XmlRev);
                mhpLocal.XmlRevisionCounterInt = int.Parse(mhpLocal.XmlData.XmlRevisionCounter);
            } catch (Exception e) {
                BFLog.LogException("[babelfishreader][checkSoftwareVersion]", e);
                throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_SOFTWARE_VERSION,
                    babelfishutil.RM.GetString("babelfishreader.core.parse.softwareVersionError"));
            }
        }

        /// <summary>
        /// The flag must parse to exactly 1. Missing or non-numeric text fails with the exception
        /// logged, and a number such as 0 or 2 fails with a plain message; both use
        /// CHECK_VALIDATE_FLAG. Default parsing also reads "01" or " 1 " as 1.
        /// </summary>
        private void checkValidateFlag(MyHomeProject mhpLocal) {
            int validate = 0;
            try {
                validate = int.Parse(mhpLocal.XmlData.Validate);
            } catch (Exception e) {
                BFLog.LogException("[babelfishreader][checkValidateFlag]", e);
                throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_VALIDATE_FLAG, 
                    babelfishutil.RM.GetString("babelfishreader.core.parse.xmlValidationError"));
            }
            if (validate != 1) {
                BFLog.Log("[babelfishreader][checkValidateFlag] XML Validation Error");
                throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_VALIDATE_FLAG,
                    babelfishutil.RM.GetString("babelfishreader.core.parse.xmlValidationError"));
            }
        }

        /// <summary>
        /// Type must be numeric and must match the class: 1 for MyHomeType1 and 2 for any other
        /// project. For example, a MyHomeType1 whose XML_TYPE reads 2 fails here. Null, non-numeric
        /// and mismatched values all throw CHECK_XMLPARSERTYPE.
        /// </summary>
        private void checkType(MyHomeProject mhpLocal) {
            String type = mhpLocal.XmlData.Type;
            if (type == null) {
                BFLog.Log("[babelfishreader][checkType] XML Parser Type Error");
                throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_XMLPARSERTYPE,
                    babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParserTypeError"));
            }
            int val = 0;
            try {
                val = int.Parse(type);
            } catch (Exception e) {
                BFLog.LogException("[babelfishreader][checkType]", e);
                throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_XMLPARSERTYPE,
                    babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParserTypeError"));
            }
            if (mhpLocal is MyHomeType1) {
                if (val != 1) {
                    BFLog.Log("[babelfishreader][checkType] XML Parser Type Error");
                    throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_XMLPARSERTYPE,
                        babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParserTypeError"));
                }
            } else if (val != 2) {
                BFLog.Log("[babelfishreader][checkType] XML Parser Type Error");
                throw new BTException((int)babelfishreader.babelfishreaderException.CHECK_XMLPARSERTYPE,
                    babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParserTypeError"));
            }
        }
    }
}
