/*
 * Base for a parsed project, holding its name, the loaded XmlData, the file path and four integer
 * version counters. MyHomeType1 and MyHomeType2 extend it with their own room and function
 * structures.
 */
namespace calravia.common.babelfishreader.parse
{
    public class MyHomeProject
    {
        string name;
        XmlData xmlData;
		private int xmlVmajInt;
		private int xmlVminInt;
		private int xmlRevInt;
		private int xmlRevisionCounterInt;
		private string xmlPath;

        /// <summary>
        /// The PROJECT_NAME property is backed by the name field; SetXmlData and the XmlData setter
        /// write the same field.
        /// </summary>
        public string PROJECT_NAME
        {
            get { return name; }
            set { name = value; }
        }

        public XmlData XmlData
        {
            get { return xmlData; }
            set { xmlData = value; }
        }

		public int XmlVmajInt
		{
			get { return xmlVmajInt; }
			set { xmlVmajInt = value; }
		}
		public int XmlVminInt
		{
			get { return xmlVminInt; }
			set { xmlVminInt = value; }
		}
		public int XmlRevInt
		{
			get { return xmlRevInt; }
			set { xmlRevInt = value; }
		}
		public int XmlRevisionCounterInt
		{
			get { return xmlRevisionCounterInt; }
			set { xmlRevisionCounterInt = value; }
		}
		public string XmlPath
		{
			get { return xmlPath; }
			set { xmlPath = value; }
		}

        public void SetXmlData(XmlData xmlData)
        {
            this.xmlData = xmlData;
        }
    }
}
