using System.Runtime.InteropServices;

// The native types that Module1 and the client hold by pointer. The engine defines them in C++;
// here they are opaque and Module1 reads into them by byte offset. A type has its size where the
// managed code allocates one.

/// <summary>The client's listener; its callbacks are Module1's On… functions, which read the
/// window handle at +8, and at +4 for hot keys.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
struct TeamTalk { }
struct TeamTalkListener { }
struct ListenerBase { }
struct KeyListenerBase { }
struct HotKeyListener { }
struct HotKey { }
struct ClientUser { }
struct ChannelPtr { }
struct UserPtr { }
struct RefCount { }
struct exception { }
struct _s__ThrowInfo { }
struct HWND__ { }
struct HINSTANCE__ { }
struct ACE_Reactor { }
struct ACE_Reactor_Impl { }
struct ACE_TP_Reactor { }
struct ACE_Sig_Handler { }
struct ACE_Timer_Queue { }
struct ACE_Thread_Manager { }
struct ACE_Time_Value { }
struct ACE_INET_Addr { }

namespace teamtalk
{
	struct textmessage { }
}

namespace portaudio
{
	struct PortAudio { }
	struct DeviceInfo { }
}

namespace std
{
	struct basic_string { }
	struct _Lockit { }
	struct _String_base { }
	struct locale { }
	struct logic_error { }
	/// <summary>First, last and end pointers as 32-bit values at +4, +8 and +12.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	struct DeviceInfoVector { }
	struct DeviceInfoAllocator { }
	struct TextMessageVector { public struct const_iterator { } }
	struct TextMessageAllocator { }
	struct ChannelVector { public struct const_iterator { } }
	struct ChannelAllocator { }
	struct UserVector { public struct const_iterator { } }
	struct UserAllocator { }
	struct Tree { }
	struct TreeNodes { public struct _Node { } }
	struct _Nonscalar_ptr_iterator_tag { }
}
