/*
 * Connects a managed Windows Forms front end to a native voice and chat client. It declares the
 * native client, threading, Win32 and C++ runtime entry points, and it rebuilds in pointer
 * arithmetic the native string, vector, tree and reference-count helpers that those calls hand
 * back. Strings and vectors are read and written through fixed byte offsets, so every helper here
 * depends on those layouts staying unchanged. Client events reach the UI through listener
 * callbacks, which turn each event into a numbered window message for the window whose handle is
 * stored in the listener.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using teamtalk.client;

unsafe partial class Module1
{
#region Extern Methods
/// <summary>
/// None of these externs has a body. MethodImplOptions.Unmanaged marks them as implemented in
/// native code, and PreserveSig passes their return values through unchanged. strlen and memmove
/// are the C string and memory routines used by the string helpers below.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern uint strlen(sbyte* text);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern void* memmove(void* dst, void* source, uint count);

/// <summary>
/// Paired lock acquire and release calls that take a caller-owned lock object. Each acquire needs a
/// matching release on the same object.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void LockitRelease(std._Lockit* _this);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
public static extern unsafe std._Lockit* LockitAcquire(std._Lockit* _this, int kind);

/// <summary>
/// StringLengthError and StringRangeError report native string errors. The __Cxx and
/// _CxxThrowException entries are the C++ runtime's hooks for raising, filtering and registering
/// native exceptions.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void StringLengthError(std._String_base* _this);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void __CxxUnregisterExceptionObject(void* _pExcept, int _swallowNested);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int __CxxRegisterExceptionObject(void* _pExcept, void* _pRN);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern int __CxxQueryExceptionSize();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int __CxxDetectRethrow(void* pExcept);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int __CxxExceptionFilter(void* ppExcept, void* pType, int adjectives, void* nonUserFilter);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void StringRangeError(std._String_base* _this);

/// <summary>
/// Lifetime helpers for native exception objects. Create and Copy construct into the memory that
/// _this points to and return that pointer.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void ExceptionDestroy(exception* _this);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
public static extern unsafe exception* ExceptionCopy(exception* _this, exception* source);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
public static extern unsafe exception* ExceptionCreate(exception* _this);

/// <summary>
/// Win32 conversion from UTF-16 to a multibyte code page, the reverse of the conversion that
/// UTF8ToManaged performs.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int WideCharToMultiByte(uint codePage, uint flags, char* wideText, int wideCount, sbyte* multiByteText, int multiByteCount, sbyte* defaultChar, int* usedDefaultChar);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe uint wcslen(char* text);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern uint GetCurrentThreadId();

/// <summary>
/// Queries and setters on a native client node. The bool results are marshalled as one byte, so the
/// native side must return a single-byte bool.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool MightSpeedFluctuate(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool IsConnectionEstablished(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool IsConnectionActive(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int GetRelayServerPort(ClientNode* arg_0);

/// <summary>
/// Setters that change the client's audio and sound-device configuration in place on the node.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetAudioFramesPerPacket(ClientNode* arg_0, bool on);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool IsRecording(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetSoundDeviceConnector(ClientNode* arg_0, int newConnector);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int GetSoundDeviceConnector(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void StopStreaming(ClientNode* _this, bool flush_queues);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool ChannelExists(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void LeaveChildChannels(ClientNode* arg_0, bool leaveMe);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetAudioChannels(ClientNode* arg_0, int nChannels);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int GetAudioChannels(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool GetRelayServerAuthorized(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int GetSoundDeviceSampleRate(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void ShowSoundDevicesWindow(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void ChangeAudioOutput(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void EnableVoiceActivation(ClientNode* arg_0, bool bEnable);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool IsSoundSystemInitialized(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetSoundDeviceSampleRate(ClientNode* arg_0, int arg_1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int GetRelayServerRequestID(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int GetRelayServerExpires(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void EnableHardwareSpeedControl(ClientNode* arg_0, bool bEnable);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool IsReceivingFromOtherUserMessages(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetAudioBufferSize(ClientNode* arg_0, int nSizeMSec);

/// <summary>
/// InstallHook takes a module instance handle, and RemoveHook undoes the hook it sets. The reactor
/// and thread-manager calls below create, install, wait on and tear down the native event loop and
/// its threads.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int InstallHook(HINSTANCE__* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe ACE_Reactor* GetReactor();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe ACE_Thread_Manager* GetThreadManager();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe ACE_Reactor* SetReactor(ACE_Reactor* new_reactor, int delete_reactor);

/// <summary>
/// These construct into memory the caller supplies, so a matching Destroy call is needed before
/// that memory is reused or freed.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
public static extern unsafe ACE_Reactor* ConstructReactor(ACE_Reactor* _par1, ACE_Reactor_Impl* new_reactor, int delete_reactor);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
public static extern unsafe ACE_TP_Reactor* ConstructTPReactor(ACE_TP_Reactor* r, ACE_Sig_Handler* signal_handler, ACE_Timer_Queue* timer_queue, int mask_type, int restart);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern int SetSignalHandler();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void DestroyTPReactor(ACE_TP_Reactor* r);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void DestroyReactor(ACE_Reactor* _par1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void DisconnectClient(ClientNode* arg_0);

/// <summary>
/// Re-establishes the client with six integer settings and reports success as a one-byte bool.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool ResetClient(ClientNode* arg_0, int arg_1, int arg_2, int arg_3, int arg_4, int arg_5, int arg_6);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern int GetFrequencyBandMode(int nFrequency);

/// <summary>
/// ANSI Win32 message box. Both texts must be null-terminated byte strings.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int MessageBoxA(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool ValidateRegistry(sbyte* lpRegKey);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void ChangeAudioInput(ClientNode* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern int GetLastErrorCode();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int WaitForThreads(ACE_Thread_Manager* _this, ACE_Time_Value* arg, int wait_flags);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern void RemoveHook();

/// <summary>
/// These take native string objects by pointer. The returned basic_string pointer refers to native
/// memory that this code must not free as managed data.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe std.basic_string* Login(ClientNode* arg_0, std.basic_string* arg_1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool JoinChannel(ClientNode* arg_0, std.basic_string* arg_1, int arg_2, int arg_3, int arg_4, int arg_5);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe std.basic_string* LeaveChannel(ClientNode* arg_0, std.basic_string* arg_1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe std.basic_string* SetChannelPassword(ClientNode* arg_0, std.basic_string* arg_1);

/// <summary>
/// Channel and user lookups write into a ChannelPtr or UserPtr slot that the caller supplies. A
/// slot filled this way holds a counted reference, and that reference has to be released later.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe ChannelPtr* GetCurrentChannel(ClientNode* arg_0, ChannelPtr* arg_1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe ChannelPtr* GetChannel(ClientNode* arg_0, ChannelPtr* arg_1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe ChannelPtr* GetChannelByID(ClientNode* arg_0, ChannelPtr* arg_1, int nChannelID);

/// <summary>
/// Reads the port and host name out of a native socket address object.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe ushort GetServerPort(ACE_INET_Addr* _this);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern int GetBandModeFrequency(int nRadio);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe sbyte* GetServerName(ACE_INET_Addr* _this);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe UserPtr* GetUser(ClientNode* arg_0, UserPtr* arg_1, int nUserID);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe teamtalk.textmessage* GetPrivateMessage(ClientUser* arg_0, teamtalk.textmessage* arg_1, int arg_2);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void MuteRecordedAudio(ClientUser* arg_0, int arg_1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int GetRecordedAudioMute(ClientUser* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void MuteReceivedAudio(ClientUser* arg_0, bool mute);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool IsReceivedAudioMuted(ClientUser* arg_0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool SetPosition(ClientUser* arg_0, float x, float y, float z);

/// <summary>
/// Returns the position through the three float pointers, which must all point to writable memory.
/// The bool tells the caller whether the call succeeded.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
public static extern unsafe bool GetPosition(ClientUser* arg_0, float* x, float* y, float* z);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetNickname(ClientNode* arg_0, std.basic_string* arg_1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void KickUser(ClientNode* arg_0, int arg_1, std.basic_string* arg_2);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetStoragePath(ClientNode* arg_0, std.basic_string* arg_1, std.basic_string* arg_2);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void UpdateServer(ClientNode* arg_0, std.basic_string* arg_1, std.basic_string* arg_2, std.basic_string* arg_3);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetUserComment(ClientNode* arg_0, int nUserID, std.basic_string* arg_1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void SetAvatar(ClientNode* arg_0, std.basic_string* arg_1);

/// <summary>
/// AddFacetReference increments the shared locale part that CopyLocale copies.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe int SendWindowMessage(void* windowHandle, uint message, void* windowParameter);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern void AddFacetReference(int facet);

/// <summary>
/// Two native assign overloads. The first copies count characters from source starting at offset,
/// and CopyString passes uint.MaxValue to copy everything from the offset to the end. The second
/// copies length bytes from a raw character pointer.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe std.basic_string* AssignString(std.basic_string* text, std.basic_string* source, uint offset, uint count);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe std.basic_string* AssignString(std.basic_string* text, sbyte* _Ptr, uint length);

/// <summary>
/// Called by AllocateTextMessages and AllocateUsers when the requested capacity is too large.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void TextMessageLengthError(std.TextMessageVector* messages);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void UserLengthError(std.UserVector* users);

/// <summary>
/// Element destroy and copy routines for ranges of channel, user and text-message entries. The
/// iterator tag argument only selects the overload and carries no data.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void DestroyChannels(ChannelPtr* _First, ChannelPtr* _Last, std.ChannelAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void DestroyUsers(UserPtr* _First, UserPtr* _Last, std.UserAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe teamtalk.textmessage* UninitializedCopyTextMessages(std.TextMessageVector.const_iterator _First, std.TextMessageVector.const_iterator _Last, teamtalk.textmessage* _Dest, std.TextMessageAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe ChannelPtr* UninitializedCopyChannels(std.ChannelVector.const_iterator _First, std.ChannelVector.const_iterator _Last, ChannelPtr* _Dest, std.ChannelAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe UserPtr* UninitializedCopyUsers(std.UserVector.const_iterator _First, std.UserVector.const_iterator _Last, UserPtr* _Dest, std.UserAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag);

/// <summary>
/// Destroys one text-message entry in place. DestroyTextMessages calls this once for each 68-byte
/// entry.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
public static extern unsafe void DestroyTextMessage(teamtalk.textmessage* message);
#endregion

  // Methods
  public static sbyte* LogicErrorWhat(std.logic_error* error)
  {
    // The message text is a native string embedded at byte offset 12 of the error object.
    // StringData handles both the inline case and the separately allocated case.
    return StringData((std.basic_string*)((byte*)error + 12));
  }

  [SpecialName]
  public static std.locale* CopyLocale(std.locale* target, std.locale* source)
  {
    // The first word of a locale is shared between copies, so the copy adds a reference to it to
    // keep the shared part alive.
    int facet = *(int*)source;
    *(int*)target = facet;
    AddFacetReference(facet);
    return target;
  }

  /// <summary>
  /// Constructs target as a copy of source. The capacity (offset 24), length (offset 20) and first
  /// character (offset 4) are set to the empty state first, so AssignString finds a valid empty
  /// string rather than leftover bytes it might try to free.
  /// </summary>
  [SpecialName]
  public static std.basic_string* CopyString(std.basic_string* target, std.basic_string* source)
  {
    *(int*)((byte*)target + 24) = 15;
    *(int*)((byte*)target + 20) = 0;
    *((sbyte*)target + 4) = 0;
    // Offset 0 with count uint.MaxValue copies the whole source whatever its length.
    AssignString(target, source, 0u, uint.MaxValue);
    return target;
  }

  /// <summary>
  /// Releases any separate buffer and returns the string to the empty inline state: capacity 15,
  /// length 0, first character null. The string stays valid afterwards and can be reused.
  /// </summary>
  public static void TidyString(std.basic_string* text)
  {
    // A capacity of 16 or more means offset 4 holds a pointer to a separate buffer. Below 16, the
    // characters are stored inline at offset 4 and there is nothing to free.
    if ((uint)*(int*)((byte*)text + 24) >= 16u)
    {
      int buffer = *(int*)((byte*)text + 4);
      delete((void*)buffer);
    }
    *(int*)((byte*)text + 24) = 15;
    *(int*)((byte*)text + 20) = 0;
    *((sbyte*)text + 4) = 0;
  }

  /// <summary>
  /// Empties a device vector. Its words are first (offset 4), last (offset 8) and end of storage
  /// (offset 12). Each element is destroyed, the buffer is freed, and all three words are zeroed so
  /// the vector reads as empty.
  /// </summary>
  public static void ClearDeviceList(std.DeviceInfoVector* devices)
  {
    uint first = (uint)*(int*)((byte*)devices + 4);
    // A null first pointer means no buffer was ever allocated, so only the zeroing runs. This
    // makes a second call on the same vector a no-op.
    if (first != 0u)
    {
      int last = *(int*)((byte*)devices + 8);
      DestroyDevices((portaudio.DeviceInfo*)first, (portaudio.DeviceInfo*)last, (std.DeviceInfoAllocator*)devices, default(std._Nonscalar_ptr_iterator_tag));
      int buffer = *(int*)((byte*)devices + 4);
      delete((void*)buffer);
    }
    *(int*)((byte*)devices + 4) = 0;
    *(int*)((byte*)devices + 8) = 0;
    *(int*)((byte*)devices + 12) = 0;
  }

  /// <summary>
  /// Counts elements as (last − first) / 36, since each device entry is 36 bytes. For example,
  /// first 1000 and last 1108 give 108 / 36 = 3. A vector with a null first pointer reports 0.
  /// </summary>
  public static uint DeviceListSize(std.DeviceInfoVector* devices)
  {
    uint first = (uint)*(int*)((byte*)devices + 4);
    if (first == 0u)
    {
      return 0u;
    }
    return (uint)((*(int*)((byte*)devices + 8) - (int)first) / 36);
  }

  /// <summary>
  /// Assigns a null-terminated byte string. strlen supplies the length, so _Ptr must not be null
  /// and must be terminated.
  /// </summary>
  public static std.basic_string* AssignString(std.basic_string* text, sbyte* _Ptr)
  {
    uint length = strlen(_Ptr);
    return AssignString(text, _Ptr, length);
  }

  /// <summary>
  /// Returns a pointer to the characters, whether they live in a separate buffer or inline. The
  /// result is only valid until the string is next modified or tidied.
  /// </summary>
  public static sbyte* StringData(std.basic_string* text)
  {
    if ((uint)*(int*)((byte*)text + 24) >= 16u)
    {
      return (sbyte*)*(int*)((byte*)text + 4);
    }
    return (sbyte*)text + 4;
  }

  /// <summary>
  /// Does the same work as ClearDeviceList: destroys the elements, frees the buffer and zeroes
  /// first, last and end.
  /// </summary>
  public static void DestroyDeviceList(std.DeviceInfoVector* devices)
  {
    uint first = (uint)*(int*)((byte*)devices + 4);
    if (first != 0u)
    {
      int last = *(int*)((byte*)devices + 8);
      DestroyDevices((portaudio.DeviceInfo*)first, (portaudio.DeviceInfo*)last, (std.DeviceInfoAllocator*)devices, default(std._Nonscalar_ptr_iterator_tag));
      int buffer = *(int*)((byte*)devices + 4);
      delete((void*)buffer);
    }
    *(int*)((byte*)devices + 4) = 0;
    *(int*)((byte*)devices + 8) = 0;
    *(int*)((byte*)devices + 12) = 0;
  }

  /// <summary>
  /// Destroys the elements in [_First, _Last) but leaves the vector's pointers and buffer as they
  /// are. The caller has to adjust last afterwards.
  /// </summary>
  public static void DestroyDeviceRange(std.DeviceInfoVector* devices, portaudio.DeviceInfo* _First, portaudio.DeviceInfo* _Last)
  {
    DestroyDevices(_First, _Last, (std.DeviceInfoAllocator*)devices, default(std._Nonscalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Builds text from a null-terminated byte string. It initializes the empty state first for the
  /// same reason CopyString does, then assigns strlen(_Ptr) bytes.
  /// </summary>
  [SpecialName]
  public static std.basic_string* ConstructString(std.basic_string* text, sbyte* _Ptr)
  {
    *(int*)((byte*)text + 24) = 15;
    *(int*)((byte*)text + 20) = 0;
    *((sbyte*)text + 4) = 0;
    uint length = strlen(_Ptr);
    AssignString(text, _Ptr, length);
    return text;
  }

  /// <summary>
  /// Steps through the range 36 bytes at a time and destroys each entry. _First and _Last must lie
  /// a whole number of entries apart, or the loop would walk past _Last.
  /// </summary>
  public static void DestroyDevices(portaudio.DeviceInfo* _First, portaudio.DeviceInfo* _Last, std.DeviceInfoAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
  {
    while (_First != _Last)
    {
      DestroyDeviceInfo(_First);
      _First = (portaudio.DeviceInfo*)((byte*)_First + 36);
    }
  }

  /// <summary>
  /// Each device entry holds a native string at offsets 4 to 27. Only that string is released and
  /// reset, and the rest of the 36-byte entry is left untouched.
  /// </summary>
  public static void DestroyDeviceInfo(portaudio.DeviceInfo* device)
  {
    int* capacity = (int*)((byte*)device + 24);
    if ((uint)*capacity >= 16u)
    {
      int buffer = *(int*)((byte*)device + 4);
      delete((void*)buffer);
    }
    *capacity = 15;
    *(int*)((byte*)device + 20) = 0;
    *((sbyte*)device + 4) = 0;
  }

  /// <summary>
  /// Returns 1, which reports successful attachment, whatever the reason code.
  /// </summary>
  public static int DllMain(void* hModule, uint ul_reason_for_call, void* lpReserved)
  {
    return 1;
  }

  /// <summary>
  /// Converts a native UTF-8 string to a managed string through a temporary UTF-16 buffer.
  /// </summary>
  public static string UTF8ToManaged(std.basic_string* utf8_string)
  {
    // The stored byte length plus one for the terminator. A UTF-8 string never needs more UTF-16
    // units than it has bytes, so this count always fits. For example, six bytes of "héllo" give
    // room for 7 chars, and the conversion uses 5 plus the null.
    int length = *(int*)((byte*)utf8_string + 20) + 1;
    // NewArray takes a byte count, so the char count is doubled (length << 1).
    char* buffer = (char*)NewArray((uint)(length << 1));
    sbyte* source = StringData(utf8_string);
    // 65001 is the UTF-8 code page
    MultiByteToWideChar(65001u, 0u, source, -1, buffer, length);
    // The copy into managed memory has to happen before DeleteArray frees the buffer. Passing -1
    // as the source length made the conversion write a terminator, and PtrToStringUni stops at
    // that terminator.
    string result = Marshal.PtrToStringUni(new IntPtr(buffer));
    DeleteArray(buffer);
    return result;
  }

  /// <summary>
  /// Placement-style delete, which does nothing by design: the memory belongs to the caller.
  /// </summary>
  public static void delete(void* __unnamed000, void* __unnamed001)
  {
  }

  /// <summary>
  /// Does nothing; a listener base needs no teardown here.
  /// </summary>
  public static void DestroyListenerBase(ListenerBase* listener)
  {
  }

  /// <summary>
  /// Frees every node of a tree subtree. It recurses into the child at offset 8 and loops down the
  /// child at offset 0, which keeps the recursion depth tied to only one side of the tree.
  /// </summary>
  public static void EraseTree(std.Tree* tree, std.TreeNodes._Node* _Rootnode)
  {
    std.TreeNodes._Node* node = _Rootnode;
    // A nonzero byte at offset 17 marks the terminating node. That node is never deleted, and the
    // walk stops when it reaches it.
    while (*((sbyte*)node + 17) == 0)
    {
      EraseTree(tree, (std.TreeNodes._Node*)*(int*)((byte*)node + 8));
      node = (std.TreeNodes._Node*)*(int*)node;
      // The next node is read before the current one is deleted, because the link would be
      // unreadable after delete.
      delete((void*)_Rootnode);
      _Rootnode = node;
    }
  }

  /// <summary>
  /// Same size rule as DeviceListSize, with 68-byte entries. For example, last − first = 136 gives
  /// 2 messages.
  /// </summary>
  public static uint TextMessageListSize(std.TextMessageVector* messages)
  {
    uint first = (uint)*(int*)((byte*)messages + 4);
    if (first == 0u)
    {
      return 0u;
    }
    return (uint)((*(int*)((byte*)messages + 8) - (int)first) / 68);
  }

  /// <summary>
  /// Sets up an empty text-message vector with room for _Capacity entries. The vector is reset to
  /// null first, so a false return for zero capacity leaves a valid empty vector.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static bool AllocateTextMessages(std.TextMessageVector* messages, uint _Capacity)
  {
    *(int*)((byte*)messages + 4) = 0;
    *(int*)((byte*)messages + 8) = 0;
    *(int*)((byte*)messages + 12) = 0;
    if (_Capacity == 0u)
    {
      return false;
    }
    // Above this count the byte size in 32 bits would overflow, since 63161283 times 68 is just
    // under four billion, so the length-error path through TextMessageLengthError is taken
    // instead.
    if (_Capacity > 63161283u)
    {
      TextMessageLengthError(messages);
    }
    // For example, a capacity of 3 gives 204 bytes.
    uint size = _Capacity * 68u;
    // first and last both start at the buffer start because no entries are constructed yet. end
    // sits size bytes later and marks how much can be filled.
    int buffer = (int)@new(size);
    *(int*)((byte*)messages + 4) = buffer;
    *(int*)((byte*)messages + 8) = buffer;
    *(int*)((byte*)messages + 12) = (int)size + buffer;
    return true;
  }

  /// <summary>
  /// Same teardown as ClearDeviceList, but for 68-byte text messages: destroy the entries, free the
  /// buffer, zero the three words.
  /// </summary>
  public static void ClearTextMessages(std.TextMessageVector* messages)
  {
    uint first = (uint)*(int*)((byte*)messages + 4);
    if (first != 0u)
    {
      int last = *(int*)((byte*)messages + 8);
      DestroyTextMessages((teamtalk.textmessage*)first, (teamtalk.textmessage*)last, (std.TextMessageAllocator*)messages, default(std._Nonscalar_ptr_iterator_tag));
      int buffer = *(int*)((byte*)messages + 4);
      delete((void*)buffer);
    }
    *(int*)((byte*)messages + 4) = 0;
    *(int*)((byte*)messages + 8) = 0;
    *(int*)((byte*)messages + 12) = 0;
  }

  /// <summary>
  /// Destroys channel entries in the range without changing the vector's pointers or freeing its
  /// buffer.
  /// </summary>
  public static void DestroyChannelRange(std.ChannelVector* channels, ChannelPtr* _First, ChannelPtr* _Last)
  {
    DestroyChannels(_First, _Last, (std.ChannelAllocator*)channels, default(std._Nonscalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Destroys every channel entry, frees the buffer and zeroes first, last and end. A vector that
  /// never allocated only gets zeroed.
  /// </summary>
  public static void ClearChannelList(std.ChannelVector* channels)
  {
    uint first = (uint)*(int*)((byte*)channels + 4);
    if (first != 0u)
    {
      int last = *(int*)((byte*)channels + 8);
      DestroyChannels((ChannelPtr*)first, (ChannelPtr*)last, (std.ChannelAllocator*)channels, default(std._Nonscalar_ptr_iterator_tag));
      int buffer = *(int*)((byte*)channels + 4);
      delete((void*)buffer);
    }
    *(int*)((byte*)channels + 4) = 0;
    *(int*)((byte*)channels + 8) = 0;
    *(int*)((byte*)channels + 12) = 0;
  }

  /// <summary>
  /// Works like AllocateTextMessages with 8-byte user entries. For example, a capacity of 3 gives
  /// 24 bytes, and end = buffer + 24.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static bool AllocateUsers(std.UserVector* users, uint _Capacity)
  {
    *(int*)((byte*)users + 4) = 0;
    *(int*)((byte*)users + 8) = 0;
    *(int*)((byte*)users + 12) = 0;
    if (_Capacity == 0u)
    {
      return false;
    }
    // Entries are 8 bytes, so above 536870911 the size would overflow 32 bits; UserLengthError
    // handles that case.
    if (_Capacity > 536870911u)
    {
      UserLengthError(users);
    }
    uint size = _Capacity * 8u;
    int buffer = (int)@new(size);
    *(int*)((byte*)users + 4) = buffer;
    *(int*)((byte*)users + 8) = buffer;
    *(int*)((byte*)users + 12) = (int)size + buffer;
    return true;
  }

  /// <summary>
  /// Destroys every user entry, frees the buffer and leaves the vector empty. It is harmless to
  /// repeat.
  /// </summary>
  public static void ClearUserList(std.UserVector* users)
  {
    uint first = (uint)*(int*)((byte*)users + 4);
    if (first != 0u)
    {
      int last = *(int*)((byte*)users + 8);
      DestroyUsers((UserPtr*)first, (UserPtr*)last, (std.UserAllocator*)users, default(std._Nonscalar_ptr_iterator_tag));
      int buffer = *(int*)((byte*)users + 4);
      delete((void*)buffer);
    }
    *(int*)((byte*)users + 4) = 0;
    *(int*)((byte*)users + 8) = 0;
    *(int*)((byte*)users + 12) = 0;
  }

  /// <summary>
  /// Destroys text messages in the range and leaves the vector's words for the caller to adjust.
  /// </summary>
  public static void DestroyTextMessageRange(std.TextMessageVector* messages, teamtalk.textmessage* _First, teamtalk.textmessage* _Last)
  {
    DestroyTextMessages(_First, _Last, (std.TextMessageAllocator*)messages, default(std._Nonscalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Copies both words of a channel handle. The first word points to the shared RefCount, so one
  /// reference is added to account for the new holder.
  /// </summary>
  [SpecialName]
  public static ChannelPtr* CopyChannelPtr(ChannelPtr* target, ChannelPtr* source)
  {
    *(int*)target = *(int*)source;
    *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
    // If the count is already -1, AddReference leaves it alone, and the copy holds a handle that
    // was never counted.
    AddReference((RefCount*)*(int*)target);
    return target;
  }

  /// <summary>
  /// The three Copy helpers pass the vector itself as the allocator and copy-construct entries into
  /// raw memory at _Ptr. They return the pointer just past the last entry written.
  /// </summary>
  public static teamtalk.textmessage* CopyTextMessages(std.TextMessageVector* messages, std.TextMessageVector.const_iterator _First, std.TextMessageVector.const_iterator _Last, teamtalk.textmessage* _Ptr)
  {
    return UninitializedCopyTextMessages(_First, _Last, _Ptr, (std.TextMessageAllocator*)messages);
  }

  public static ChannelPtr* CopyChannels(std.ChannelVector* channels, std.ChannelVector.const_iterator _First, std.ChannelVector.const_iterator _Last, ChannelPtr* _Ptr)
  {
    return UninitializedCopyChannels(_First, _Last, _Ptr, (std.ChannelAllocator*)channels);
  }

  public static UserPtr* CopyUsers(std.UserVector* users, std.UserVector.const_iterator _First, std.UserVector.const_iterator _Last, UserPtr* _Ptr)
  {
    return UninitializedCopyUsers(_First, _Last, _Ptr, (std.UserAllocator*)users);
  }

  /// <summary>
  /// RefCount holds two counters, one at offset 0 and one at offset 4. Adding a reference raises
  /// both. For example, counts 2 and 3 become 3 and 4, and the call returns 3.
  /// </summary>
  public static int AddReference(RefCount* counter)
  {
    int count = *(int*)counter;
    // -1 marks an object whose count has already reached zero. Such an object cannot be revived,
    // and -1 is returned unchanged.
    if (count == -1)
    {
      return -1;
    }
    int result = count + 1;
    *(int*)counter = result;
    *(int*)((byte*)counter + 4) = *(int*)((byte*)counter + 4) + 1;
    return result;
  }

  /// <summary>
  /// Lowers both counters. The block itself is freed only when the second counter reaches 0, so it
  /// can outlive the object count.
  /// </summary>
  public static int ReleaseReference(RefCount* counter)
  {
    *(int*)counter = *(int*)counter - 1;
    int result = *(int*)counter;
    // Once the count hits 0, it is replaced by -1 so that later AddReference calls refuse it. The
    // caller still gets 0 back, because result was read first.
    if (result == 0)
    {
      *(int*)counter = -1;
    }
    *(int*)((byte*)counter + 4) = *(int*)((byte*)counter + 4) - 1;
    // For example, counts 1 and 1 become -1 and 0, the block is deleted, and the call returns 0.
    // Counts 1 and 2 leave the block alive.
    if (*(int*)((byte*)counter + 4) == 0)
    {
      delete((void*)counter);
    }
    return result;
  }

  /// <summary>
  /// These overloads add the default iterator tag and forward to the native copy routines declared
  /// above.
  /// </summary>
  public static teamtalk.textmessage* UninitializedCopyTextMessages(std.TextMessageVector.const_iterator _First, std.TextMessageVector.const_iterator _Last, teamtalk.textmessage* _Dest, std.TextMessageAllocator* _Al)
  {
    return UninitializedCopyTextMessages(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
  }

  public static ChannelPtr* UninitializedCopyChannels(std.ChannelVector.const_iterator _First, std.ChannelVector.const_iterator _Last, ChannelPtr* _Dest, std.ChannelAllocator* _Al)
  {
    return UninitializedCopyChannels(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
  }

  public static UserPtr* UninitializedCopyUsers(std.UserVector.const_iterator _First, std.UserVector.const_iterator _Last, UserPtr* _Dest, std.UserAllocator* _Al)
  {
    return UninitializedCopyUsers(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Steps through 68-byte text-message entries and destroys each one in place. The memory itself
  /// is not freed.
  /// </summary>
  public static void DestroyTextMessages(teamtalk.textmessage* _First, teamtalk.textmessage* _Last, std.TextMessageAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
  {
    while (_First != _Last)
    {
      DestroyTextMessage(_First);
      _First = (teamtalk.textmessage*)((byte*)_First + 68);
    }
  }

  /// <summary>
  /// Does nothing, and neither does DefaultKeyDown or DefaultKeyUp: key listeners need no default
  /// handling here.
  /// </summary>
  public static void DestroyKeyListenerBase(KeyListenerBase* listener)
  {
  }

  public static void DefaultKeyDown(HotKeyListener* listener, uint nVK)
  {
  }

  public static void DefaultKeyUp(HotKeyListener* listener, uint nVK)
  {
  }

  /// <summary>
  /// Each client callback reads the window handle at offset 8 of the listener and drops the event
  /// when that handle is zero. Otherwise it posts a fixed message code, with any id in wParam.
  /// </summary>
  public static void OnConnectSuccess(TeamTalk* listener)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      // PostMessageA queues the message and returns at once, so the callback never waits on the UI
      // thread.
      PostMessageA((HWND__*)window, 1475u, 0u, 0);
    }
  }

  public static void OnConnectFailed(TeamTalk* listener)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1476u, 0u, 0);
    }
  }

  public static void OnConnectionLost(TeamTalk* listener)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1477u, 0u, 0);
    }
  }

  public static void OnAccepted(TeamTalk* listener, int nYourUserID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1478u, (uint)nYourUserID, 0);
    }
  }

  public static void OnUserLoggedIn(TeamTalk* listener, int nUserID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1479u, (uint)nUserID, 0);
    }
  }

  public static void OnUserLoggedOut(TeamTalk* listener, int nUserID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1481u, (uint)nUserID, 0);
    }
  }

  public static void OnUserUpdate(TeamTalk* listener, int nUserID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      // SendMessageA waits until the window has handled the message, so the native caller is
      // blocked until the UI is done with the user. OnRemoveChannel does the same.
      SendMessageA((HWND__*)window, 1480u, (uint)nUserID, 0);
    }
  }

  public static void OnAddChannel(TeamTalk* listener, int nChannelID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1482u, (uint)nChannelID, 0);
    }
  }

  public static void OnUpdateChannel(TeamTalk* listener, int nChannelID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1483u, (uint)nChannelID, 0);
    }
  }

  public static void OnRemoveChannel(TeamTalk* listener, int nChannelID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      SendMessageA((HWND__*)window, 1484u, (uint)nChannelID, 0);
    }
  }

  public static void OnUserMessage(TeamTalk* listener, int nUserID, int nMsgID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      // Both ids are passed: the user in wParam and the message id in lParam.
      PostMessageA((HWND__*)window, 1485u, (uint)nUserID, nMsgID);
    }
  }

  public static void OnChannelMessage(TeamTalk* listener, int nChannelID, int nMsgID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1486u, (uint)nChannelID, nMsgID);
    }
  }

  public static void OnServerUpdate(TeamTalk* listener)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1488u, 0u, 0);
    }
  }

  public static void OnLoggedOut(TeamTalk* listener)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1487u, 0u, 0);
    }
  }

  public static void OnJoinedChannel(TeamTalk* listener, int nChannelID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1489u, (uint)nChannelID, 0);
    }
  }

  public static void OnUserJoined(TeamTalk* listener, int nUserID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      // Uses the same code, 1480, as OnUserUpdate, so the window receives joins, leaves and
      // updates alike. OnUserLeft does the same.
      PostMessageA((HWND__*)window, 1480u, (uint)nUserID, 0);
    }
  }

  public static void OnUserLeft(TeamTalk* listener, int nUserID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1480u, (uint)nUserID, 0);
    }
  }

  public static void OnUserTalking(TeamTalk* listener, int nUserID)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1491u, (uint)nUserID, 0);
    }
  }

  public static void OnHotKeyActive(TeamTalk* listener, int nHotKeyID)
  {
    // The hotkey callbacks read the window handle from offset 4 instead of offset 8. Active and
    // inactive share code 1524 and differ only in lParam, 1 or 0.
    uint window = (uint)*(int*)((byte*)listener + 4);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1524u, (uint)nHotKeyID, 1);
    }
  }

  public static void OnHotKeyInactive(TeamTalk* listener, int nHotKeyID)
  {
    uint window = (uint)*(int*)((byte*)listener + 4);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1524u, (uint)nHotKeyID, 0);
    }
  }

  /// <summary>
  /// Key down and key up share code 1525, with the virtual key in wParam and lParam set to 1 for
  /// down and 0 for up.
  /// </summary>
  public static void OnKeyDown(TeamTalk* listener, uint nVK)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1525u, nVK, 1);
    }
  }

  public static void OnKeyUp(TeamTalk* listener, uint nVK)
  {
    uint window = (uint)*(int*)((byte*)listener + 8);
    if (window != 0u)
    {
      PostMessageA((HWND__*)window, 1525u, nVK, 0);
    }
  }
}
