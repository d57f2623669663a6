namespace teamtalkclient
{
	/// <summary> Container class which contains information regarding a user.
	/// </summary>
	public class User
	{
		/// <summary>Represents the status of a user.
		/// </summary>
		public enum StatusMode
		{
			/// <summary>User is away from computer.
			/// </summary>
			AWAY = 1,
			/// <summary>User is present.
			/// </summary>
			AVAILABLE = 0
		}

		/// <summary>Constructor used when user information is accessed.
		/// See TeamTalkClass.GetUserAccount.
		/// </summary>
		public User(int nUserID, string szNick, string szAddress, int nSoundPort, int nFrequency,
			StatusMode status, string szStatusMessage, int nChannelID)
		{
			// Every field is assigned once here and is exposed read-only, so a User is a snapshot.
			// Later changes to the user's state need a new instance.
			m_nUserID = nUserID;		
			m_szNickName = szNick;
			m_szAddress = szAddress;
			m_nSoundPort = nSoundPort;
			m_nFrequency = nFrequency;
			m_Status = status;
			// The status message is stored as given. It may be null or empty, and nothing here
			// supplies a default.
			m_szStatusMsg = szStatusMessage;
			// A value of 0 means the user is in no channel. Code reading ChannelID should treat 0
			// as "none", not as a real channel.
			m_nChannelID = nChannelID;
		}

		/// <summary> Nickname is the name which the user identifies himself with.
		/// </summary>
		public string NickName
		{
			get { return m_szNickName; }
		}
		/// <summary> The UserID identifies the user during a single TeamTalk session.
		/// </summary>
		public int UserID
		{
			get { return m_nUserID; }
		}
		/// <summary> The IP-address the user connects from.
		/// </summary>
		public string Address
		{
			get { return m_szAddress; }
		}
		/// <summary> The port on which the user receives sound from other users on the same channel.
		/// </summary>
		public int SoundPort
		{
			get { return m_nSoundPort; }
		}
		/// <summary> The frequency with which the user's sound device samples for input.
		/// </summary>
		public int Frequency
		{
			get { return m_nFrequency; }
		}
		/// <summary> Represents the user's current status.
		/// </summary>
		public StatusMode Status
		{
			get { return m_Status; }
		}
		/// <summary> A status message is extra information which can be passed
		/// on to other users regarding the status of the user.  An example of this
		/// would be: "In a meeting" or "At lunch now"
		/// </summary>
		public string StatusMessage
		{
			get { return m_szStatusMsg; }
		}
		/// <summary> The ID of the channel the user currently is in.
		/// 0 if the user is not currently in any channel.
		/// </summary>
		public int ChannelID
		{
			get{ return m_nChannelID; }
		}

		/// <summary>
		/// No setters exist. These fields are read only through the properties above.
		/// </summary>
		private string m_szNickName;
		private int m_nUserID;
		private int m_nChannelID;
		private StatusMode m_Status;
		private string m_szStatusMsg;
		private string m_szAddress;
		private int m_nSoundPort;
		private int m_nFrequency;
	}
}
