/*
 * Holds display settings for one pairing of key object and subtype: four icon names for allowed
 * and forbidden states in normal and big sizes, a read-only flag and icon text, plus an object id.
 */
namespace calravia.common.babelfishreader.parse
{
    public class keyObjectSubType
    {
        /// <summary>
        /// Each property passes its value straight through to its underscore-named field, with no
        /// validation.
        /// </summary>
        string _objectId;
        string _keyObject;
        string _subType;
        string _allowedicon;
        string _allowedbigicon;
        string _forbiddenicon;
        string _forbiddenbigicon;
        /// <summary>
        /// Stays false when the parameterless constructor is used.
        /// </summary>
        bool _readonly;
        string _icontext;

        public string ObjectId
        {
            get { return _objectId; }
            set { _objectId = value; }
        }

        public string KeyObject
        {
            get { return _keyObject; }
            set { _keyObject = value; }
        }

        public string SubType
        {
            get { return _subType; }
            set { _subType = value; }
        }

        public string AllowedIcon
        {
            get { return _allowedicon; }
            set { _allowedicon = value; }
        }

        public string AllowedBigIcon
        {
            get { return _allowedbigicon; }
            set { _allowedbigicon = value; }
        }

        public string ForbiddenIcon
        {
            get { return _forbiddenicon; }
            set { _forbiddenicon = value; }
        }

        public string ForbiddenBigIcon
        {
            get { return _forbiddenbigicon; }
            set { _forbiddenbigicon = value; }
        }

        public bool ReadOnly
        {
            get { return _readonly; }
            set { _readonly = value; }
        }

        public string IconText
        {
            get { return _icontext; }
            set { _icontext = value; }
        }

        public keyObjectSubType()
        {
        }

        /// <summary>
        /// Sets every field except ObjectId, which stays null until it is assigned through its
        /// property; the values go through the property setters, which store them unchanged.
        /// </summary>
        public keyObjectSubType(string pKeyObject, string pSubType, string pAllowedIcon, string pAllowedBigIcon, string pForbiddenIcon, string pForbiddenBigIcon, bool pReadOnly, string pIconText)
        {
            this.KeyObject = pKeyObject;
            this.SubType = pSubType;
            this.AllowedIcon = pAllowedIcon;
            this.AllowedBigIcon = pAllowedBigIcon;
            this.ForbiddenIcon = pForbiddenIcon;
            this.ForbiddenBigIcon = pForbiddenBigIcon;
            this.ReadOnly = pReadOnly;
            this.IconText = pIconText;
        }
    }
}
