/*
 * Checks that each engine callback in Module1 raises the matching TeamTalkClient event with its
 * arguments, and whether it does so at once or only after ClientThread.Pump. Subscribe records
 * every event as a string, and each callback is given the client's own listener from
 * ClientNode.Last. A second test checks that DoKick reports a removal only while the node is
 * connected.
 */
using System;
using System.Collections.Generic;
using teamtalk.client;
using teamtalkclient;
using Xunit;

public unsafe class EventTests
{
	/// <summary>The client's listener, which the engine hands to each callback.</summary>
	private static TeamTalk* Listener
	{
		get { return ClientNode.Last->m_pListener; }
	}

	/// <summary>
	/// Each handler appends its event name followed by its arguments, separated by spaces, so a
	/// test can compare the whole ordered list. For example, OnUserMessage(listener, 3, 11) records
	/// "UserMessage 3 11".
	/// </summary>
	private static List<string> Subscribe(TeamTalkClient client)
	{
		List<string> events = new List<string>();
		client.OnConnectSuccess += () => events.Add("ConnectSuccess");
		client.OnConnectFailed += () => events.Add("ConnectFailed");
		client.OnConnectionLost += () => events.Add("ConnectionLost");
		client.OnAccepted += () => events.Add("Accepted");
		client.OnKicked += () => events.Add("Kicked");
		client.OnServerUpdate += () => events.Add("ServerUpdate");
		client.OnServerExited += () => events.Add("ServerExited");
		client.OnCommandError += error => events.Add("CommandError " + error);
		client.OnAddUser += id => events.Add("AddUser " + id);
		client.OnUpdateUser += id => events.Add("UpdateUser " + id);
		client.OnRemoveUser += id => events.Add("RemoveUser " + id);
		client.OnUserMessage += (id, message) => events.Add("UserMessage " + id + " " + message);
		client.OnJoinedChannel += id => events.Add("JoinedChannel " + id);
		client.OnAddChannel += id => events.Add("AddChannel " + id);
		client.OnUpdateChannel += id => events.Add("UpdateChannel " + id);
		client.OnRemoveChannel += id => events.Add("RemoveChannel " + id);
		client.OnChannelMessage += (id, message) => events.Add("ChannelMessage " + id + " " + message);
		client.OnUserTalking += id => events.Add("UserTalking " + id);
		client.OnUserStoppedTalking += id => events.Add("UserStoppedTalking " + id);
		client.OnHotKeyToggle += (id, active) => events.Add("HotKeyToggle " + id + " " + active);
		return events;
	}

	[Fact]
	public void EngineNotificationsArriveAsTheEventsOfTheirMeaning()
	{
		ClientThread.Run(() =>
		{
			List<string> events = Subscribe(TeamTalkClient.Instance());
			// The callback as the engine calls it, the event it must raise, and whether it is sent
			// (handled before the callback returns) rather than posted.
			var table = new[]
			{
				Tuple.Create<Action, string, bool>(() => Module1.OnConnectSuccess(Listener), "ConnectSuccess", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnConnectFailed(Listener), "ConnectFailed", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnConnectionLost(Listener), "ConnectionLost", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnAccepted(Listener, 5), "Accepted", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnUserLoggedIn(Listener, 3), "AddUser 3", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnUserLoggedOut(Listener, 3), "RemoveUser 3", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnUserUpdate(Listener, 4), "UpdateUser 4", true),
				Tuple.Create<Action, string, bool>(() => Module1.OnAddChannel(Listener, 6), "AddChannel 6", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnUpdateChannel(Listener, 7), "UpdateChannel 7", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnRemoveChannel(Listener, 8), "RemoveChannel 8", true),
				Tuple.Create<Action, string, bool>(() => Module1.OnUserMessage(Listener, 3, 11), "UserMessage 3 11", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnChannelMessage(Listener, 6, 12), "ChannelMessage 6 12", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnServerUpdate(Listener), "ServerUpdate", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnLoggedOut(Listener), "Kicked", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnJoinedChannel(Listener, 6), "JoinedChannel 6", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnUserJoined(Listener, 3), "UpdateUser 3", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnUserLeft(Listener, 4), "UpdateUser 4", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnUserTalking(Listener, 3), "UserTalking 3", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnHotKeyActive(Listener, 2), "HotKeyToggle 2 True", false),
				Tuple.Create<Action, string, bool>(() => Module1.OnHotKeyInactive(Listener, 2), "HotKeyToggle 2 False", false),
			};
			// Some rows map a callback to an event of another name. OnLoggedOut raises Kicked, and
			// OnUserLoggedIn and OnUserLoggedOut raise AddUser and RemoveUser. OnUserJoined and
			// OnUserLeft both raise UpdateUser, and OnAccepted drops its argument.
			foreach (var row in table)
			{
				// Clearing the list for each row limits each check to the events raised by that
				// row's own callback.
				events.Clear();
				row.Item1();
				// Before pumping, a sent callback (OnUserUpdate, OnRemoveChannel) has already
				// raised its event, while a posted one has raised nothing yet.
				Assert.Equal(row.Item3 ? new[] { row.Item2 } : new string[0], events);
				ClientThread.Pump();
				// After Pump the list holds exactly one entry. A posted event is therefore raised
				// once, and pumping does not raise a sent event a second time.
				Assert.Equal(new[] { row.Item2 }, events);
			}
		});
	}

	[Fact]
	public void KickArrivesAsTheUsersRemovalOnlyWhileConnected()
	{
		ClientThread.Run(() =>
		{
			TeamTalkClient client = TeamTalkClient.Instance();
			List<string> events = Subscribe(client);
			ClientNode.Last->m_bConnected = true;
			// While connected, DoKick(9) raises RemoveUser 9 once messages are pumped.
			client.DoKick(9);
			ClientThread.Pump();
			Assert.Equal(new[] { "RemoveUser 9" }, events);
			// While disconnected, the same call raises nothing, so the list still holds only the
			// first removal.
			ClientNode.Last->m_bConnected = false;
			client.DoKick(9);
			ClientThread.Pump();
			Assert.Equal(new[] { "RemoveUser 9" }, events);
		});
	}
}
