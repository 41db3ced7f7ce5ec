/*
 * Wraps the Group entries that belong to a System. Add appends to the current list, which is
 * either the default empty one or the caller's list, stored by reference by the constructor.
 */
using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
    public class CollectionGroup
    {
        List<Group> groupList = new List<Group>();

        public List<Group> GroupList
        {
            get { return groupList; }
            set { groupList = value; }
        }
        public CollectionGroup()
        {

        }

        public CollectionGroup(List<Group> pGroupList)
        {
            groupList = pGroupList;
        }

        public void Add(Group item)
        {
            groupList.Add(item);
        }

    }


}
