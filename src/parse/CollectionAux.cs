/*
 * Wraps a list of AuxChannel entries; Add appends to whichever list is current, either the default
 * empty one or the list handed to the constructor.
 */
using System.Collections.Generic;

namespace calravia.common.babelfishreader.parse
{
	public class CollectionAux
	{
		List<AuxChannel> auxChannelList = new List<AuxChannel>();

		public List<AuxChannel> AuxChannelList
		{
			get { return auxChannelList; }
			set { auxChannelList = value; }
		}
		public CollectionAux()
		{

		}

		public CollectionAux(List<AuxChannel> pAuxChannelList)
		{
			auxChannelList = pAuxChannelList;
		}

		public void Add(AuxChannel item)
		{
			auxChannelList.Add(item);
		}

	}

}
