using System.Collections.Generic;
using teamtalkclient;
using Xunit;

public class HotKeyTests
{
	[Fact]
	public void RegisteredCombinationTogglesUntilUnregistered()
	{
		ClientThread.Run(() =>
		{
			TeamTalkClient client = TeamTalkClient.Instance();
			List<string> toggles = new List<string>();
			client.OnHotKeyToggle += (id, active) => toggles.Add(id + " " + active);
			client.RegisterHotKey(7, true, false, false, false, 0x74);
			KeyboardHook.KeyDown(0x11);
			ClientThread.Pump();
			Assert.Empty(toggles);
			KeyboardHook.KeyDown(0x74);
			ClientThread.Pump();
			Assert.Equal(new[] { "7 True" }, toggles);
			KeyboardHook.KeyUp(0x74);
			ClientThread.Pump();
			Assert.Equal(new[] { "7 True", "7 False" }, toggles);

			client.UnregisterHotKey(7);
			KeyboardHook.KeyDown(0x74);
			KeyboardHook.KeyUp(0x74);
			KeyboardHook.KeyUp(0x11);
			ClientThread.Pump();
			Assert.Equal(new[] { "7 True", "7 False" }, toggles);
		});
	}
}
