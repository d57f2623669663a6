using System;
using System.Collections;
using System.Windows.Forms;

namespace teamtalkclient
{
	/// <summary>Contains information regarding the sound system available on the client computer</summary>
	public partial class SoundSystem
	{
		/// <summary>Represent the sound system which the TeamTalk client uses.
		/// </summary>
		public enum SoundHost
		{
			/// <summary>WinMM is the classical sound host for windows.  Supports 
			/// neither 3D sound nor full duplex on the same device (sound card).  
			/// Please note that GetInputDevice and GetOutputDevice will not use
			/// the information regarding these features when returing DeviceInfo
			/// structures when this host is used.  
			/// 
			/// This media host will typically provide the least delay.
			/// </summary>
			SOUND_WINMM = 1,

			/// <summary>DirectSound is an alternative sound host for windows and is part
			/// of DirectX.  This sound host provides both 3D and full duplex on the same
			/// device (sound card).
			/// 
			/// Please note that GetInputDevice and GetOutputDevice uses the information
			/// regarding these features when returning DeviceInfo structures when this
			/// host is used.  
			/// </summary>
			SOUND_DSOUND = 2
		}

		/// <summary>Constructor accessed when a new soundsystem is used.
		/// </summary>
		public SoundSystem()
		{
			// Both lists start empty, so the first Get call for either direction triggers
			// LoadDevices.
			m_outputList = new ArrayList();
			m_inputList = new ArrayList();
			// DirectSound is the starting host. A first call that asks for WinMM therefore reloads
			// the lists even when they are already filled.
			m_soundhost = SoundHost.SOUND_DSOUND;
		}

		/// <summary>Returns a DeviceInfo structure for a sound system.
		/// Right before this function is called make sure that the TeamTalkClass nClientID
		/// member variable is assigned.
		/// </summary>
		public DeviceInfo GetOutputDevice(SoundHost soundsystem, int nIndex)
		{
			// The cached list is reused only while it is non-empty and loaded for the same host. A
			// host with no output devices causes LoadDevices to run on every call.
			if(m_outputList.Count == 0 || m_soundhost != soundsystem)
				LoadDevices(soundsystem);
			// An index at or past Count returns null instead of throwing. Callers must check for
			// null.
			if(nIndex < m_outputList.Count)
				return m_outputList[nIndex] as DeviceInfo;
			else 
				return null;
		}

		/// <summary>
		/// Returns number of devices for output for a given SoundHost.
		/// </summary>
		public int GetOutputDeviceCount(SoundHost soundsystem)
		{
			// This uses the same reload rule as GetOutputDevice, so calling the count first fills
			// the cache for the index lookups that follow.
			if(m_outputList.Count == 0 || m_soundhost != soundsystem)
				LoadDevices(soundsystem);
			return m_outputList.Count;
		}

		/// <summary>
		/// Returns a DeviceInfo structure for an input sound device.
		/// Right before this function is called make sure that the TeamTalkClass nClientID
		/// member variable is assigned.
		/// </summary>
		public DeviceInfo GetInputDevice(SoundHost soundsystem, int nIndex)
		{
			// The input list shares one m_soundhost with the output list. Switching host for input
			// also makes the next output call reload.
			if(m_inputList.Count == 0 || m_soundhost != soundsystem)
				LoadDevices(soundsystem);
			// An index at or past Count gives null. For example, with 2 input devices, index 2
			// returns null.
			if(nIndex < m_inputList.Count)
				return m_inputList[nIndex] as DeviceInfo;
			else 
				return null;
		}

		/// <summary>
		/// Returns number of devices for input for a given SoundHost.
		/// </summary>
		public int GetInputDeviceCount(SoundHost soundsystem)
		{
			if(m_inputList.Count == 0 || m_soundhost != soundsystem)
				LoadDevices(soundsystem);
			return m_inputList.Count;
		}

		/// <summary>
		/// Empties both lists, refills them with the host's devices from the sound system and
		/// remembers the host.
		/// </summary>
		private unsafe void LoadDevices(SoundHost soundsystem)
		{
			m_outputList.Clear();
			m_inputList.Clear();
			portaudio.PortAudio* portAudio = Module1.GetPortAudio();
			std.DeviceInfoVector devices = new std.DeviceInfoVector();
			if(Module1.GetOutputDevices(portAudio, (int)soundsystem, &devices))
				AddDevices(m_outputList, &devices, soundsystem);
			if(Module1.GetInputDevices(portAudio, (int)soundsystem, &devices))
				AddDevices(m_inputList, &devices, soundsystem);
			m_soundhost = soundsystem;
		}

		/// <summary>
		/// Adds the devices of the vector to the list in order, then destroys the vector. An entry is
		/// 36 bytes: the name string at 0, the device ID at 28 and the 3D flag at 32, which is read
		/// for DirectSound only, as WinMM gives no 3D sound.
		/// </summary>
		private static unsafe void AddDevices(ArrayList list, std.DeviceInfoVector* devices, SoundHost soundsystem)
		{
			byte* first = (byte*)(uint)*(int*)((byte*)devices + 4);
			for(uint i = 0; i < Module1.DeviceListSize(devices); i++)
			{
				byte* device = first + i * 36;
				list.Add(new DeviceInfo(Module1.UTF8ToManaged((std.basic_string*)device), *(int*)(device + 28),
					soundsystem == SoundHost.SOUND_DSOUND && *(device + 32) != 0));
			}
			Module1.DestroyDeviceList(devices);
		}

		/// <summary>
		/// Both lists hold DeviceInfo objects. The Get methods cast with "as", so any other element
		/// type comes back as null.
		/// </summary>
		private ArrayList m_inputList;
		private ArrayList m_outputList;
		private SoundHost m_soundhost;
		
		/// <summary>
		/// Volume runs from 0 to 255 inclusive, and the VU meter runs from 0 to 20 inclusive.
		/// </summary>
		public const int MAX_VOLUME = 255;
		public const int MIN_VOLUME = 0;		
		public const int MAX_VU_METER = 20;
		public const int MIN_VU_METER = 0;
	}
}
