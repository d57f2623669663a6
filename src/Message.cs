namespace teamtalkclient
{
	/// <summary>Container class for holding message information.
	/// </summary>
	public class Message
	{
		/// <summary>Constructor used when a event of OnTextMessage occurs.
		/// </summary>
		public Message(int nFromUserID, int nChannelID, string szMsg)
		{
			// The values are stored as given. The content may be null or empty.
			m_szMsg = szMsg;
			m_nUserID = nFromUserID;
			m_nChannelID = nChannelID;
		}

		/// <summary>Content of the text message.
		/// </summary>
		public string Content
		{
			get { return m_szMsg; }
		}
		/// <summary>The ID of the user which sent the text string.
		/// </summary>
		public int UserID
		{
			get { return m_nUserID; }
		}
		/// <summary>The ID of the channel the text string was sent to.
		/// </summary>
		public int ChannelID
		{
			get { return m_nChannelID; }
		}
		/// <summary>
		/// The fields are set only in the constructor, so a Message cannot change after it is
		/// created.
		/// </summary>
		private string m_szMsg;
		private int m_nUserID;
		private int m_nChannelID;
	}
}
