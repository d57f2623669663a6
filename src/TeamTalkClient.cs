/*
 * Wraps a native client node for managed code. The constructor allocates native listener and node
 * memory through Module1 and stores a FakeWindow's handle in the listener, so notifications come
 * back as window messages. The FakeWindow's OnEventOccured event hands each message to
 * HandleMessage, which maps its id to a Raise method that fires the matching public event. The
 * other methods forward calls to the node behind a null, connection or sound-initialized guard,
 * and return 0 or false when that guard fails. One shared instance is obtained through Instance().
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace teamtalkclient
{
	/// <summary>
	/// Managed front end of the native client node. Raises events for
	/// the notifications that the client node posts as window messages.
	/// </summary>
	public unsafe class TeamTalkClient
	{
		/// <summary>
		/// Base message id that HandleMessage subtracts, so ids 1475 to 1492 map to offsets 0 to 17
		/// and id 1524 maps to the hot key offset 49.
		/// </summary>
		private const int WM_CLIENT_EVENT_FIRST = 1475;

		/// <summary>
		/// Cached by Instance(); it stays null until the first call.
		/// </summary>
		private static TeamTalkClient m_pInstance = null;
		/// <summary>
		/// Pointer returned by CreateClientNode; every forwarding method checks it against null,
		/// either directly or through IsConnected or IsSoundInitialized.
		/// </summary>
		private teamtalk.client.ClientNode* m_pClientNode;
		private FakeWindow m_pFakeWindow;
		/// <summary>
		/// Native block allocated with Module1.@new and passed as both a TeamTalkListener and a
		/// HotKeyListener, each of which reads the window handle at its own offset.
		/// </summary>
		private TeamTalk* m_pListener;

		/// <summary>
		/// Bounds for callers' controls; the setters below pass values through without clamping
		/// them to these limits.
		/// </summary>
		public const int MAX_VOLUME = 255;
		public const int MIN_VOLUME = 0;
		public const int MAX_VU_METER = 20;
		public const int MIN_VU_METER = 0;
		public const int MAX_GAIN_LEVEL = 4000;
		public const int MIN_GAIN_LEVEL = 100;
		public const int MAX_QUALITY = 10;
		public const int MIN_QUALITY = 1;

		/// <summary>
		/// These events are fired through the protected Raise methods below, which subclasses can
		/// also call.
		/// </summary>
		public event ConnectionEventHandler OnConnectSuccess;
		public event ConnectionEventHandler OnConnectFailed;
		public event ConnectionEventHandler OnConnectionLost;
		public event ServerEventHandler OnAccepted;
		public event ServerEventHandler OnKicked;
		public event ServerEventHandler OnServerUpdate;
		public event ServerEventHandler OnServerExited;
		public event ErrorMessageEventHandler OnCommandError;
		public event UserEventHandler OnAddUser;
		public event UserEventHandler OnUpdateUser;
		public event UserEventHandler OnRemoveUser;
		public event UserMessageEventHandler OnUserMessage;
		public event ChannelEventHandler OnJoinedChannel;
		public event ChannelEventHandler OnAddChannel;
		public event ChannelEventHandler OnUpdateChannel;
		public event ChannelEventHandler OnRemoveChannel;
		public event ChannelMessageEventHandler OnChannelMessage;
		public event UserTalkingEventHandler OnUserTalking;
		public event UserTalkingEventHandler OnUserStoppedTalking;
		public event HotKeyEventHandler OnHotKeyToggle;

		/// <summary>
		/// Creates the FakeWindow that receives the engine's notifications, the listener that holds
		/// its handle, the client node and the hot key object. Callers take the client from Instance().
		/// </summary>
		protected TeamTalkClient()
		{
			m_pFakeWindow = new FakeWindow();
			// Subscribed before the node is created, so any message the node posts to this window
			// already reaches HandleMessage.
			m_pFakeWindow.OnEventOccured += new HandleEvent(HandleMessage);
			// Module1's callbacks read the window handle at offset 8 of the listener, and the hot key
			// ones at offset 4.
			m_pListener = (TeamTalk*)Module1.@new((uint)sizeof(TeamTalk));
			// The same handle value goes into both listener slots.
			int window = m_pFakeWindow.Handle.ToInt32();
			*(int*)((byte*)m_pListener + 4) = window;
			*(int*)((byte*)m_pListener + 8) = window;
			// Memory for the node is allocated here and handed to CreateClientNode with a null
			// second argument and the listener; the returned pointer is what the forwarding
			// methods use.
			m_pClientNode = Module1.CreateClientNode((teamtalk.client.ClientNode*)Module1.@new((uint)sizeof(teamtalk.client.ClientNode)),
				null, (TeamTalkListener*)m_pListener);
			// Uses the same block cast as a HotKeyListener, so hot key notifications also go to
			// the FakeWindow.
			Module1.CreateHotKey((HotKeyListener*)m_pListener);
		}

		/// <summary>
		/// Creates the instance on the first call; later calls return the same object and its
		/// native node, so the constructor's allocations happen once.
		/// </summary>
		public static TeamTalkClient Instance()
		{
			if (m_pInstance == null)
			{
				m_pInstance = new TeamTalkClient();
			}
			return m_pInstance;
		}

		public virtual void Disconnect()
		{
			// Calls the native Disconnect only while connected or still connecting; when idle the
			// call does nothing.
			if (IsConnected() || IsConnecting())
			{
				m_pClientNode->Disconnect();
			}
		}

		/// <summary>
		/// Disconnects first when connected, then shuts the node down; a node that is still
		/// connecting goes straight to Shutdown. With a null node nothing happens.
		/// </summary>
		public virtual void Shutdown()
		{
			if (m_pClientNode != null)
			{
				if (IsConnected())
				{
					Disconnect();
				}
				m_pClientNode->Shutdown();
			}
		}

		/// <summary>
		/// Returns false when no node exists; IsConnecting, IsSoundInitialized and GetUserID follow
		/// the same pattern, returning false or 0.
		/// </summary>
		public bool IsConnected()
		{
			bool result = false;
			if (m_pClientNode != null)
			{
				result = m_pClientNode->IsConnected();
			}
			return result;
		}

		public bool IsConnecting()
		{
			bool result = false;
			if (m_pClientNode != null)
			{
				result = m_pClientNode->IsConnecting();
			}
			return result;
		}

		public bool IsSoundInitialized()
		{
			bool result = false;
			if (m_pClientNode != null)
			{
				result = m_pClientNode->IsSoundInitialized();
			}
			return result;
		}

		public int GetUserID()
		{
			int result = 0;
			if (m_pClientNode != null)
			{
				result = m_pClientNode->GetUserID();
			}
			return result;
		}

		public void SetMuteAll(bool bMuteAll)
		{
			// IsConnected already returns false for a null node, so the connection check alone
			// decides; when not connected, the mute request is dropped.
			if (IsConnected() && m_pClientNode != null)
			{
				m_pClientNode->SetMuteAll(bMuteAll);
			}
		}

		public bool IsAllMute()
		{
			if (IsConnected() && m_pClientNode != null)
			{
				return m_pClientNode->IsAllMute();
			}
			return false;
		}

		public void SetMasterVolume(int nVolume)
		{
			// IsSoundInitialized returns false for a null node, so this guard also covers that
			// case; a volume set before sound is initialized is ignored.
			if (IsSoundInitialized())
			{
				m_pClientNode->SetMasterVolume(nVolume);
			}
		}

		/// <summary>
		/// Returns 0 when sound isn't initialized, the same value as MIN_VOLUME, so a caller can't
		/// tell the two cases apart.
		/// </summary>
		public int GetMasterVolume()
		{
			int result = 0;
			if (IsSoundInitialized())
			{
				result = m_pClientNode->GetMasterVolume();
			}
			return result;
		}

		public void EnableDenoiser(bool bEnable)
		{
			if (IsSoundInitialized())
			{
				m_pClientNode->EnableDenoiser(bEnable);
			}
		}

		public bool IsDenoising()
		{
			bool result = false;
			if (IsSoundInitialized())
			{
				result = m_pClientNode->IsDenoising();
			}
			return result;
		}

		public void EnableVoiceGain(bool bEnable)
		{
			if (IsSoundInitialized())
			{
				m_pClientNode->EnableVoiceGain(bEnable);
			}
		}

		/// <summary>
		/// The level is passed unchanged; the 100 to 4000 range of MIN_GAIN_LEVEL and
		/// MAX_GAIN_LEVEL is not enforced here.
		/// </summary>
		public void SetVoiceGainLevel(int nLevel)
		{
			if (IsSoundInitialized())
			{
				m_pClientNode->SetVoiceGainLevel(nLevel);
			}
		}

		public int GetVoiceGainLevel()
		{
			int result = 0;
			if (IsSoundInitialized())
			{
				result = m_pClientNode->GetVoiceGainLevel();
			}
			return result;
		}

		public bool IsVoiceGaining()
		{
			bool result = false;
			if (IsSoundInitialized())
			{
				result = m_pClientNode->IsVoiceGaining();
			}
			return result;
		}

		public int GetCurrentVoiceLevel()
		{
			int result = 0;
			if (IsSoundInitialized())
			{
				result = m_pClientNode->GetCurrentVoiceLevel();
			}
			return result;
		}

		/// <summary>
		/// Starting and stopping transmission both need initialized sound; otherwise they do
		/// nothing and report nothing.
		/// </summary>
		public void StartTransmitting()
		{
			if (IsSoundInitialized())
			{
				m_pClientNode->StartTransmitting();
			}
		}

		public void StopTransmitting()
		{
			if (IsSoundInitialized())
			{
				m_pClientNode->StopTransmitting();
			}
		}

		public void EnableVoiceActivation(bool bEnable)
		{
			if (IsSoundInitialized())
			{
				m_pClientNode->EnableVoiceActivation(bEnable);
			}
		}

		public bool IsVoiceActivated()
		{
			bool result = false;
			if (IsSoundInitialized())
			{
				result = m_pClientNode->IsVoiceActivated();
			}
			return result;
		}

		public void SetVoiceActivationLevel(int nLevel)
		{
			if (IsSoundInitialized())
			{
				m_pClientNode->SetVoiceActivationLevel(nLevel);
			}
		}

		/// <summary>
		/// Reads 0 whenever not connected, whatever the node's counters hold; GetBytesReceived
		/// behaves the same way.
		/// </summary>
		public int GetBytesSent()
		{
			if (IsConnected() && m_pClientNode != null)
			{
				return m_pClientNode->GetBytesSent();
			}
			return 0;
		}

		public int GetBytesReceived()
		{
			if (IsConnected() && m_pClientNode != null)
			{
				return m_pClientNode->GetBytesReceived();
			}
			return 0;
		}

		/// <summary>
		/// Needs only a node, not a connection or sound, so this setting can be changed at any time
		/// after construction.
		/// </summary>
		public void EnableForwardToAll(bool bEnable)
		{
			if (m_pClientNode != null)
			{
				m_pClientNode->EnableForwardToAll(bEnable);
			}
		}

		public bool IsForwardingToAll()
		{
			if (m_pClientNode != null)
			{
				return m_pClientNode->IsForwardingToAll();
			}
			return false;
		}

		/// <summary>
		/// The kick request is dropped when not connected.
		/// </summary>
		public virtual void DoKick(int nUserID)
		{
			if (IsConnected() && m_pClientNode != null)
			{
				m_pClientNode->DoKick(nUserID);
			}
		}

		/// <summary>
		/// The booleans become 1 or 0 and nVK becomes a uint for Module1.RegisterHotKey, on the
		/// window from GetHotKeyWindow(0); toggles are dispatched from message offset 49 to
		/// OnHotKeyToggle.
		/// </summary>
		public void RegisterHotKey(int nHotKeyID, bool bCtrl, bool bAlt, bool bShift, bool bWin, int nVK)
		{
			Module1.RegisterHotKey(Module1.GetHotKeyWindow(0), nHotKeyID,
				bCtrl ? 1 : 0, bAlt ? 1 : 0, bShift ? 1 : 0, bWin ? 1 : 0, (uint)nVK);
		}

		/// <summary>
		/// Uses the same GetHotKeyWindow(0) window, so the id must match one that was passed to
		/// RegisterHotKey.
		/// </summary>
		public void UnregisterHotKey(int nHotKeyID)
		{
			Module1.UnregisterHotKey(Module1.GetHotKeyWindow(0), nHotKeyID);
		}

		/// <summary>
		/// Turns the message id into an offset from WM_CLIENT_EVENT_FIRST and returns true for each
		/// recognised offset; for example, id 1479 gives offset 4 and raises OnAddUser with WParam
		/// as the user id. Any other id returns false, including ids below 1475, which give
		/// negative offsets.
		/// </summary>
		private bool HandleMessage(ref System.Windows.Forms.Message msg)
		{
			switch (msg.Msg - WM_CLIENT_EVENT_FIRST)
			{
				case 0:
					RaiseConnectSuccess();
					return true;
				case 1:
					RaiseConnectFailed();
					return true;
				case 2:
					RaiseConnectionLost();
					return true;
				case 3:
					RaiseAccepted();
					return true;
				case 4:
					// User and channel ids arrive in WParam.
					RaiseAddUser(msg.WParam.ToInt32());
					return true;
				case 5:
					RaiseUpdateUser(msg.WParam.ToInt32());
					return true;
				case 6:
					RaiseRemoveUser(msg.WParam.ToInt32());
					return true;
				case 7:
					RaiseAddChannel(msg.WParam.ToInt32());
					return true;
				case 8:
					RaiseUpdateChannel(msg.WParam.ToInt32());
					return true;
				case 9:
					RaiseRemoveChannel(msg.WParam.ToInt32());
					return true;
				case 10:
					// WParam holds the user id and LParam the message id; offset 11 uses the same
					// layout with a channel id.
					RaiseUserMessage(msg.WParam.ToInt32(), msg.LParam.ToInt32());
					return true;
				case 11:
					RaiseChannelMessage(msg.WParam.ToInt32(), msg.LParam.ToInt32());
					return true;
				case 12:
					RaiseKicked();
					return true;
				case 13:
					RaiseServerUpdate();
					return true;
				case 14:
					RaiseJoinedChannel(msg.WParam.ToInt32());
					return true;
				case 15:
					// The error code arrives in WParam and can be compared with the TeamTalkError
					// constants.
					RaiseCommandError(msg.WParam.ToInt32());
					return true;
				case 16:
					RaiseUserTalking(msg.WParam.ToInt32());
					return true;
				case 17:
					RaiseUserStoppedTalking(msg.WParam.ToInt32());
					return true;
				case 49:
					// An LParam of exactly 1 means active; any other value, such as 0 or 2, gives
					// false.
					RaiseHotKeyToggle(msg.WParam.ToInt32(), msg.LParam.ToInt32() == 1);
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Synchronized locks the instance for the call, so two threads can't raise these events at
		/// once; the null check skips events that have no subscribers.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseConnectSuccess()
		{
			if (OnConnectSuccess != null)
			{
				OnConnectSuccess();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseConnectFailed()
		{
			if (OnConnectFailed != null)
			{
				OnConnectFailed();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseConnectionLost()
		{
			if (OnConnectionLost != null)
			{
				OnConnectionLost();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseAccepted()
		{
			if (OnAccepted != null)
			{
				OnAccepted();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseKicked()
		{
			if (OnKicked != null)
			{
				OnKicked();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseServerUpdate()
		{
			if (OnServerUpdate != null)
			{
				OnServerUpdate();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseServerExited()
		{
			if (OnServerExited != null)
			{
				OnServerExited();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseCommandError(int nError)
		{
			if (OnCommandError != null)
			{
				OnCommandError(nError);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseAddUser(int nUserID)
		{
			if (OnAddUser != null)
			{
				OnAddUser(nUserID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseUpdateUser(int nUserID)
		{
			if (OnUpdateUser != null)
			{
				OnUpdateUser(nUserID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseRemoveUser(int nUserID)
		{
			if (OnRemoveUser != null)
			{
				OnRemoveUser(nUserID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseUserMessage(int nUserID, int nMessageID)
		{
			if (OnUserMessage != null)
			{
				OnUserMessage(nUserID, nMessageID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseJoinedChannel(int nChannelID)
		{
			if (OnJoinedChannel != null)
			{
				OnJoinedChannel(nChannelID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseAddChannel(int nChannelID)
		{
			if (OnAddChannel != null)
			{
				OnAddChannel(nChannelID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseUpdateChannel(int nChannelID)
		{
			if (OnUpdateChannel != null)
			{
				OnUpdateChannel(nChannelID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseRemoveChannel(int nChannelID)
		{
			if (OnRemoveChannel != null)
			{
				OnRemoveChannel(nChannelID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseChannelMessage(int nChannelID, int nMessageID)
		{
			if (OnChannelMessage != null)
			{
				OnChannelMessage(nChannelID, nMessageID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseUserTalking(int nUserID)
		{
			if (OnUserTalking != null)
			{
				OnUserTalking(nUserID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseUserStoppedTalking(int nUserID)
		{
			if (OnUserStoppedTalking != null)
			{
				OnUserStoppedTalking(nUserID);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void RaiseHotKeyToggle(int nHotKeyID, bool bActive)
		{
			if (OnHotKeyToggle != null)
			{
				OnHotKeyToggle(nHotKeyID, bActive);
			}
		}
	}

	/// <summary>
	/// Named error codes. Their hundreds only roughly group them, since command errors 310 to 312
	/// sit beside the 300 to 302 state errors, so compare exact values rather than ranges.
	/// </summary>
	public class TeamTalkError
	{
		public const int COMMAND_ERROR_SYNTAX_ERROR = 100;
		public const int COMMAND_ERROR_UNKNOWN_COMMAND = 101;
		public const int COMMAND_ERROR_CHANNEL_EXISTS = 310;
		public const int COMMAND_ERROR_NO_SUCH_USER = 311;
		public const int COMMAND_ERROR_WRONG_CHANNEL_PATH = 312;
		public const int RIGHTS_ERROR_WRONG_SERVER_PASSWORD = 200;
		public const int RIGHTS_ERROR_WRONG_CHANNEL_PASSWORD = 201;
		public const int RIGHTS_ERROR_NOT_OPERATOR = 203;
		public const int RIGHTS_ERROR_CANNOT_CREATE_CHANNELS = 204;
		public const int RIGHTS_ERROR_NOT_ADMIN = 205;
		public const int RIGHTS_ERROR_SERVER_BANNED = 202;
		public const int RIGHTS_ERROR_CHANNEL_BANNED = 207;
		public const int STATE_ERROR_ALREADY_LOGGEDIN = 300;
		public const int STATE_ERROR_NOT_LOGGEDIN = 301;
		public const int STATE_ERROR_NOT_SOUND_CONNECTED = 302;
	}
}
