// Stand-in for the client engine's native client node, which this machine lacks. It keeps what the
// client gives it and reads it back; its fields are internal, so a test sets what the engine and the
// server would (connected, connecting, user ID, byte counts, voice level).

namespace teamtalk.client
{
	unsafe struct ClientNode
	{
		/// <summary>The node that CreateClientNode built last.</summary>
		internal static ClientNode* Last;

		internal TeamTalk* m_pListener;
		internal bool m_bConnected;
		internal bool m_bConnecting;
		internal bool m_bSoundInitialized;
		internal int m_nUserID;
		internal bool m_bMuteAll;
		internal int m_nMasterVolume;
		internal bool m_bDenoising;
		internal bool m_bVoiceGaining;
		internal int m_nVoiceGainLevel;
		internal int m_nCurrentVoiceLevel;
		internal bool m_bTransmitting;
		internal bool m_bVoiceActivated;
		internal int m_nVoiceActivationLevel;
		internal int m_nBytesSent;
		internal int m_nBytesReceived;
		internal bool m_bForwardToAll;

		public void Disconnect()
		{
			m_bConnected = false;
			m_bConnecting = false;
		}

		public void Shutdown()
		{
			Disconnect();
			m_bSoundInitialized = false;
		}

		public bool IsConnected() { return m_bConnected; }
		public bool IsConnecting() { return m_bConnecting; }
		public bool IsSoundInitialized() { return m_bSoundInitialized; }
		public int GetUserID() { return m_nUserID; }
		public void SetMuteAll(bool bMuteAll) { m_bMuteAll = bMuteAll; }
		public bool IsAllMute() { return m_bMuteAll; }
		public void SetMasterVolume(int nVolume) { m_nMasterVolume = nVolume; }
		public int GetMasterVolume() { return m_nMasterVolume; }
		public void EnableDenoiser(bool bEnable) { m_bDenoising = bEnable; }
		public bool IsDenoising() { return m_bDenoising; }
		public void EnableVoiceGain(bool bEnable) { m_bVoiceGaining = bEnable; }
		public void SetVoiceGainLevel(int nLevel) { m_nVoiceGainLevel = nLevel; }
		public int GetVoiceGainLevel() { return m_nVoiceGainLevel; }
		public bool IsVoiceGaining() { return m_bVoiceGaining; }
		public int GetCurrentVoiceLevel() { return m_nCurrentVoiceLevel; }
		public void StartTransmitting() { m_bTransmitting = true; }
		public void StopTransmitting() { m_bTransmitting = false; }
		public void EnableVoiceActivation(bool bEnable) { m_bVoiceActivated = bEnable; }
		public bool IsVoiceActivated() { return m_bVoiceActivated; }
		public void SetVoiceActivationLevel(int nLevel) { m_nVoiceActivationLevel = nLevel; }
		public int GetBytesSent() { return m_nBytesSent; }
		public int GetBytesReceived() { return m_nBytesReceived; }
		public void EnableForwardToAll(bool bEnable) { m_bForwardToAll = bEnable; }
		public bool IsForwardingToAll() { return m_bForwardToAll; }

		/// <summary>Stands for the server's answer to a kick: that user's logout, told to the listener.</summary>
		public void DoKick(int nUserID)
		{
			Module1.OnUserLoggedOut(m_pListener, nUserID);
		}
	}
}

unsafe partial class Module1
{
  public static teamtalk.client.ClientNode* CreateClientNode(teamtalk.client.ClientNode* node, ACE_Reactor* reactor, TeamTalkListener* listener)
  {
    *node = new teamtalk.client.ClientNode();
    node->m_pListener = (TeamTalk*)listener;
    // The stand-in's sound devices always open.
    node->m_bSoundInitialized = true;
    teamtalk.client.ClientNode.Last = node;
    return node;
  }
}
