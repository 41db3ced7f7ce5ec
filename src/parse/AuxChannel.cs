namespace calravia.common.babelfishreader.parse
{
    public class AuxChannel
    {
        string auxChannelId;
        string channel;
        string userDescription;
        string subType;

        /// <summary>
        /// Gets or sets the AuxChannelId attribute.
        /// </summary>
        /// <value>The AuxChannelIdattribute.</value>
        public string AuxChannelId
        {
            get { return auxChannelId; }
            set { auxChannelId = value; }
        }

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        /// <value>The channel.</value>
        public string Channel
        {
            get { return channel; }
            set { channel = value; }
        }


        /// <summary>
        /// Gets or sets the UserDescription.
        /// </summary>
        /// <value>The userDescription.</value>
        public string UserDescription
        {
            get { return userDescription; }
            set { userDescription = value; }
        }


        /// <summary>
        /// Gets or sets the Subtype.
        /// </summary>
        /// <value>The SubType.</value>
        public string SubType
        {
            get { return subType; }
            set { subType = value; }
        }

        public AuxChannel()
        {
        }

        /// <summary>
        /// Arguments are stored as given, without checks, in the order id, channel, description,
        /// subtype.
        /// </summary>
        public AuxChannel(string pAuxChannelId, string pChannel, string pUserDescription, string pSubType)
        {
            this.auxChannelId = pAuxChannelId;
            this.channel = pChannel;
            this.userDescription = pUserDescription;
            this.subType = pSubType;

        }

        /// <summary>
        /// Two channels are equal when their AuxChannelId values match, including when both are
        /// null. Channel, UserDescription and SubType are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                // A null or non-AuxChannel argument makes the cast yield null, so the next line
                // throws and the catch returns false.
                AuxChannel auxChannel = obj as AuxChannel;
                if (auxChannel.AuxChannelId != this.AuxChannelId) return false;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
