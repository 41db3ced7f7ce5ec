/*
 * Groups Object entries under a collection id and type, together with one configuration key, its
 * value and a description. A System keeps a list of these, and each one holds its objects in a
 * list that the constructor adopts by reference and AddObject appends to.
 */
using System;
using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
    public class CollectionObjects
    {
        string idCollection;
        string collectionType;
        string keyConfCollection;
        string keyValueCollection;
        string desc;
        /// <summary>
        /// Object here is this namespace's own Object class, not System.Object, because a type in
        /// the enclosing namespace takes precedence over one brought in by a using directive.
        /// </summary>
        List<Object> objectList = new List<Object>();

        public string IdCollection
        {
            get { return idCollection; }
            set { idCollection = value; }
        }

        public string CollectionType
        {
            get { return collectionType; }
            set { collectionType = value; }
        }

        public string KeyConfCollection
        {
            get { return keyConfCollection; }
            set { keyConfCollection = value; }
        }

        public string KeyValueCollection
        {
            get { return keyValueCollection; }
            set { keyValueCollection = value; }
        }

        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        public List<Object> ObjectList
        {
            get { return objectList; }
            set { objectList = value; }
        }

        public CollectionObjects()
        {

        }

        public CollectionObjects(string pIdCollection, string pCollectionType, string pKeyConfCollection, string pKeyValueCollection, string pDesc, List<Object> pObjectList)
        {
            idCollection = pIdCollection;
            collectionType = pCollectionType;
            keyConfCollection = pKeyConfCollection;
            keyValueCollection = pKeyValueCollection;
            desc = pDesc;
            objectList = pObjectList;
        }

        public void AddObject(Object item)
        {
            objectList.Add(item);
        }
    }
}
