/*
 * Declares the callback signatures for the client's events, each carrying only integer ids, codes
 * or a flag; HandleEvent instead takes a window message by reference and returns whether it was
 * handled.
 */
using System.Windows.Forms;

namespace teamtalkclient
{
	public delegate void ChannelEventHandler(int nChannelID);
	public delegate void ChannelMessageEventHandler(int nChannelID, int nMessageID);
	public delegate void ConnectionEventHandler();
	public delegate void ErrorMessageEventHandler(int nError);
	public delegate bool HandleEvent(ref System.Windows.Forms.Message msg);
	public delegate void HotKeyEventHandler(int nHotKeyID, bool bActive);
	public delegate void ServerEventHandler();
	public delegate void UserEventHandler(int nUserID);
	public delegate void UserMessageEventHandler(int nUserID, int nMessageID);
	public delegate void UserTalkingEventHandler(int nUserID);
}
