/*
 * Keeps parameter pairs both in a list and in a Hashtable keyed by name. The constructors and
 * AddKeyParObject fill both through the same add path.
 */
using System.Collections.Generic;
using System.Collections;

namespace calravia.common.babelfishreader.parse
{
    public class KeyParObjectList
    {

        public List<KeyParObject> KeyParObjectListProperty
        {
            get { return keyParObjectList; }
            set { keyParObjectList = value; }
        }

        public Hashtable KeyParObjectHashtable
        {
            get { return keyParObjectHashtable; }
            set { keyParObjectHashtable = value; }
        }

        List<KeyParObject> keyParObjectList = new List<KeyParObject>();
        Hashtable keyParObjectHashtable = new Hashtable();

        public KeyParObjectList() { }

        /// <summary>
        /// Copies the entries as strings in Hashtable enumeration order; a null value makes
        /// ToString throw.
        /// </summary>
        public KeyParObjectList(Hashtable pKeyParObjectHashtable)
        {
            foreach (DictionaryEntry d in pKeyParObjectHashtable)
            {
                AddKeyParObject(new KeyParObject(d.Key.ToString(), d.Value.ToString()));
            }
        }

        public KeyParObjectList(List<KeyParObject> pKeyParObjectListProperty)
        { 
            foreach(KeyParObject kpo in pKeyParObjectListProperty)
            {
                AddKeyParObject(new KeyParObject(kpo.ParConf, kpo.ParValue));
            }
        }

        public void AddKeyParObject(KeyParObject obj)
        {
            // The table is written first, so a duplicate or null ParConf throws before the list is
            // touched.
            keyParObjectHashtable.Add(obj.ParConf, obj.ParValue);
            keyParObjectList.Add(obj);
        }
    }
}
