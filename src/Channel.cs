namespace teamtalkclient
{
	/// <summary>Container class containing information about a channel.
	/// </summary>
	public class Channel
	{
		/// <summary>This contructor is accessible to the client.  
		/// TeamTalk.JoinChannel and TeamTalk.GetChannel uses this contructor when channel information is accessed.
		/// </summary>
		public Channel(int nChannelID, string szChannelPath, string szTopic, bool bProtect, int nParentChannelID)
		{
			// The values are copied without checks. The path format rules described on ChannelPath
			// are not enforced here.
			m_nChannelID = nChannelID;
			m_szChannelPath = szChannelPath;
			m_szTopic = szTopic;
			m_bProtected = bProtect;
			// The root channel has a parent ID of 0, so a walk up the parent chain stops when it
			// reaches 0.
			m_nParentChannelID = nParentChannelID;
		}

		/// <summary> The path of the channel.  The path of a channel is not identical to its name.
		/// Each channel but the root has a name containing the following letters,digits '-' and '_'.
		/// The path always begins with '/' (which indicates the root) and each channel in between
		/// are separated by '/'.  The path can contain all characters but the local ASCII reprensentation
		/// must be used when accessing regardless of the domestic language present at the user's
		/// machine.  The last channel in the path does not have the closing '/'.
		/// Example of a path: /myChannel1/mysupperChannel-feel. 
		/// </summary>
		public string ChannelPath
		{
			// The path is returned as given, for example "/myChannel1/mysupperChannel-feel": it
			// begins with '/' and has no trailing '/'.
			get { return m_szChannelPath; }
		}

		/// <summary> The topic of the channel.  The topic could for instance tell
		/// the users of the channel what the channel is used for.
		/// </summary>
		public string Topic
		{
			get { return m_szTopic; }
		}

		/// <summary> An optional lock can be placed on a channel.  If it is located
		/// the argument 'proctected' is true when retrieved.
		/// </summary>
		public bool Protected
		{
			get { return m_bProtected; }
		}

		/// <summary> Each channel in the TeamTalk session has its own ID.
		/// This ID is used when refering to the channel in method calls.
		/// </summary>
		public int ChannelID
		{
			get { return m_nChannelID; }
		}

		/// <summary> Each channel in the TeamTalk session has its own parent ID.
		/// This ID is returned when refering to the channel in method calls.  The parent
		/// of the root is denoted 0.
		/// </summary>
		public int ParentID
		{
			get { return m_nParentChannelID; }
		}


		/// <summary>
		/// All fields are read-only after construction, so a Channel describes the channel at the
		/// moment it was built.
		/// </summary>
		private string m_szTopic;
		private int m_nChannelID;
		private int m_nParentChannelID;
		private bool m_bProtected;
		private string m_szChannelPath;
	}
}
