/*
 * Checks that a hot key registered as Ctrl+F5 under id 7 toggles on when F5 goes down with Ctrl
 * held and off when F5 comes up. Ctrl alone raises nothing, and after UnregisterHotKey the same
 * key presses and releases add no toggles to the list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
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
			client.RegisterHotKey(7, true, false, false, false, (int)Keys.F5);
			KeyboardHook.KeyDown((uint)Keys.ControlKey);
			ClientThread.Pump();
			Assert.Empty(toggles);
			KeyboardHook.KeyDown((uint)Keys.F5);
			ClientThread.Pump();
			Assert.Equal(new[] { "7 True" }, toggles);
			KeyboardHook.KeyUp((uint)Keys.F5);
			ClientThread.Pump();
			Assert.Equal(new[] { "7 True", "7 False" }, toggles);

			client.UnregisterHotKey(7);
			KeyboardHook.KeyDown((uint)Keys.F5);
			KeyboardHook.KeyUp((uint)Keys.F5);
			KeyboardHook.KeyUp((uint)Keys.ControlKey);
			ClientThread.Pump();
			Assert.Equal(new[] { "7 True", "7 False" }, toggles);
		});
	}
}
