// A caller of the client library: takes the client, prints its events, sets and reads back a few
// settings, lists the sound devices, registers a hot key, pumps messages for a moment and shuts down.
using System;
using System.Threading;
using System.Windows.Forms;
using teamtalkclient;

static class Program
{
	static void Main()
	{
		// Instance returns the same client on every call, as the client tests check, so the
		// handlers attached here are the ones that fire later.
		TeamTalkClient client = TeamTalkClient.Instance();
		client.OnConnectSuccess += () => Console.WriteLine("event: connected");
		client.OnConnectionLost += () => Console.WriteLine("event: connection lost");
		client.OnAddUser += id => Console.WriteLine("event: user " + id + " logged in");
		client.OnRemoveUser += id => Console.WriteLine("event: user " + id + " logged out");
		client.OnHotKeyToggle += (id, active) => Console.WriteLine("event: hot key " + id + (active ? " down" : " up"));

		Console.WriteLine("sound initialised: " + client.IsSoundInitialized());
		// The client tests show that these settings reach the client only while sound is
		// initialised, except forwarding to all, which is kept either way. Otherwise the getters
		// read 0 or false, so the read-backs below show whether each setting took.
		client.SetMasterVolume(200);
		client.EnableDenoiser(true);
		client.EnableForwardToAll(true);
		Console.WriteLine("master volume set to 200, reads " + client.GetMasterVolume());
		Console.WriteLine("denoiser enabled, reads " + client.IsDenoising());
		Console.WriteLine("forward to all enabled, reads " + client.IsForwardingToAll());
		Console.WriteLine("connected: " + client.IsConnected());

		SoundSystem sound = new SoundSystem();
		foreach (SoundSystem.SoundHost host in new[] { SoundSystem.SoundHost.SOUND_WINMM, SoundSystem.SoundHost.SOUND_DSOUND })
		{
			for (int i = 0; i < sound.GetInputDeviceCount(host); i++)
				Print(host, "input", sound.GetInputDevice(host, i));
			for (int i = 0; i < sound.GetOutputDeviceCount(host); i++)
				Print(host, "output", sound.GetOutputDevice(host, i));
		}

		// The first flag is the Ctrl modifier, matching the printed Ctrl+F5. The id 1 is what
		// OnHotKeyToggle reports and what UnregisterHotKey takes.
		client.RegisterHotKey(1, true, false, false, false, (int)Keys.F5);
		Console.WriteLine("hot key 1 registered: Ctrl+F5");
		// Posted events and hot key toggles reach the handlers only while messages are processed.
		// This loop therefore processes them for about one second, sleeping 50 ms between passes
		// instead of spinning.
		DateTime end = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(50);
		}
		client.UnregisterHotKey(1);
		client.Shutdown();
		Console.WriteLine("shut down; sound initialised: " + client.IsSoundInitialized());
	}

	static void Print(SoundSystem.SoundHost host, string direction, DeviceInfo device)
	{
		Console.WriteLine(host + " " + direction + " device " + device.DeviceID + ": " + device.DeviceName + (device.Supports3D ? " (3D)" : ""));
	}
}
