/*
 * Pairs a configuration key with its value and keeps a list of parameter entries under it.
 */
namespace calravia.common.babelfishreader.parse
{
    public class KeyConfObject
    {
        string keyConf;
        string keyValue;
        KeyParObjectList keyParObjectList;

        public string KeyConf
        {
            get { return keyConf; }
            set { keyConf = value; }
        }

        public string KeyValue
        {
            get { return keyValue; }
            set { keyValue = value; }
        }

        public KeyParObjectList keyParObjectListProperty
        {
            get { return keyParObjectList; }
            set { keyParObjectList = value; }
        }

        /// <summary>
        /// Both constructors create the parameter list, the two-argument one through this(), so
        /// AddKeyParObject has a list to add to unless the property is later set to null.
        /// </summary>
        public KeyConfObject()
        {
            this.keyParObjectList = new KeyParObjectList();
        }

        public KeyConfObject(string pKeyConf, string pKeyValue):this()
        {
            keyConf = pKeyConf;
            keyValue = pKeyValue;
        }

        public void AddKeyParObject(KeyParObject item)
        {
            keyParObjectList.AddKeyParObject(item);
        }
    }
}
