/*
 * Holds one parameter name and value pair. KeyParObjectList stores these under a KeyConfObject,
 * keyed by ParConf.
 */
namespace calravia.common.babelfishreader.parse
{
    public class KeyParObject
    {
        string parconf;
        string parvalue;

        public string ParConf
        {
            get { return parconf; }
            set { parconf = value; }
        }

        public string ParValue
        {
            get { return parvalue; }
            set { parvalue = value; }
        }

        public KeyParObject()
        {

        }

        public KeyParObject(string pparconf, string pparvalue)
        {
            parconf = pparconf;
            parvalue = pparvalue;
        }
    }
}
