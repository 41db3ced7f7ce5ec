/*
 * Stores configuration key/value pairs twice: in a Hashtable for lookup by key and in a list of
 * KeyConfObject in insertion order. The add and set methods keep the two stores in step. The typed
 * getters read through the table and fall back to a caller default when a key is missing or cannot
 * be parsed. Object derives from this class, so every parsed object carries its own configuration.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace calravia.common.babelfishreader.parse
{
    public class KeyConfObjectList
    {
        public Hashtable KeyConfObjectHashtable
        {
            get { return keyConfObjectHashtable; }
            set { keyConfObjectHashtable = value; }
        }

        public List<KeyConfObject> KeyConfObjectListProperty
        {
            get { return keyConfObjectList; }
            set { keyConfObjectList = value; }
        }

        List<KeyConfObject> keyConfObjectList = new List<KeyConfObject>();
        Hashtable keyConfObjectHashtable = new Hashtable();

        public KeyConfObjectList()
        {

        }

        /// <summary>
        /// Copies each entry as strings. Hashtable enumeration order is unspecified, so the list
        /// order need not follow the source, and a null value makes ToString throw.
        /// </summary>
        public KeyConfObjectList(Hashtable pKeyConfObjectHashtable)
        {
            foreach (DictionaryEntry d in pKeyConfObjectHashtable)
            {
                AddKeyConfObject(new KeyConfObject(d.Key.ToString(), d.Value.ToString()));
            }
        }

        public KeyConfObjectList(List<KeyConfObject> pKeyConfObjectListProperty)
        {
            foreach (KeyConfObject kco in pKeyConfObjectListProperty)
            {
                AddKeyConfObject(new KeyConfObject(kco.KeyConf, kco.KeyValue));
            }
        }

        /// <summary>
        /// The table is written first, so a duplicate or null key throws before the list changes
        /// and the two stores stay in step.
        /// </summary>
        public void AddKeyConfObject(KeyConfObject item)
        {
            keyConfObjectHashtable.Add(item.KeyConf, item.KeyValue);
            keyConfObjectList.Add(item);
        }

        public String getKeyConfValue(String keyConf) {
            if (keyConfObjectHashtable == null) return null;
            // The Hashtable indexer returns null for a missing key, so an absent key and a key
            // stored with a null value both return null.
            if (keyConfObjectHashtable[keyConf] == null) return null;
            return keyConfObjectHashtable[keyConf].ToString();
        }
        public String getKeyConfValue(String keyConf, String defaultVal)
        {
            String val = getKeyConfValue(keyConf);
            if (val == null) return defaultVal;
            else return val;
        }

        /// <summary>
        /// Unlike AddKeyConfObject, this overwrites an existing key in both the table and the list
        /// instead of throwing.
        /// </summary>
        public void setKeyConfValue(String keyConf, String value)
        {
            setKeyConfValueHashTable(keyConf, value);
            setKeyConfValueList(keyConf, value);
        }

        private void setKeyConfValueHashTable(String keyConf, String value)
        {
            if (keyConfObjectHashtable == null)
                keyConfObjectHashtable = new Hashtable();

            if (keyConfObjectHashtable.ContainsKey(keyConf))
            {
                keyConfObjectHashtable[keyConf] = value;
            }
            else
            {
                keyConfObjectHashtable.Add(keyConf, value);
            }
        }

        private void setKeyConfValueList(String keyconf, String value)
        {
            if (keyConfObjectList == null)
                keyConfObjectList = new List<KeyConfObject>();
            // Updates the first list entry with this key and stops; if no entry matches, a new
            // entry is appended.
            foreach (KeyConfObject tmpKeyConfObject in keyConfObjectList)
            {
                if (tmpKeyConfObject.KeyConf.Equals(keyconf))
                {
                    tmpKeyConfObject.KeyValue = value;
                    return;
                }
            }
            keyConfObjectList.Add(new KeyConfObject(keyconf, value));
        }

        public int getIntKeyConfValue(String keyConf, int defaultVal)
        {
            String val = getKeyConfValue(keyConf);
            if (val == null) return defaultVal;
            try
            {
                // Surrounding spaces are trimmed, so " 42 " gives 42. Text such as "abc", or a
                // number beyond the int range, raises an exception and returns defaultVal.
                return int.Parse(val.Trim());
            }
            catch (Exception) { return defaultVal; }
        }

        public Boolean getBoolKeyConfValue(String keyConf, Boolean defaultVal)
        {
            String val = getKeyConfValue(keyConf);
            if (val == null) return defaultVal;

            try
            {
                val = val.Trim().ToLower();
                // After trimming and lower-casing, the accepted true values are 1, si, s, sì,
                // true, y and yes, so "YES " gives true.
                if (val.Equals("1")) return true;
                else if (val.Equals("si")) return true;
                else if (val.Equals("s")) return true;
                else if (val.Equals("sì")) return true;
                else if (val.Equals("true")) return true;
                else if (val.Equals("y")) return true;
                else if (val.Equals("yes")) return true;
            }
            catch (Exception) { return defaultVal; }
            // Any other value that is present, such as "0" or "no", gives false rather than
            // defaultVal; defaultVal applies only when the key is absent or null.
            return false;
        }
    }
}
