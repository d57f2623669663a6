/*
 * Checks how SoundSystem reads device lists from the tab-separated file named by
 * STUB_SOUND_DEVICES. Each line gives a host number, in or out, an id, a 3D flag and a name. Host
 * 2 is DSOUND and host 1 is WINMM, devices keep file order, indexes past the end give null, and
 * lists are held for one host at a time.
 */
using System;
using System.IO;
using System.Text;
using teamtalkclient;
using Xunit;

public class SoundSystemTests
{
	private const SoundSystem.SoundHost WINMM = SoundSystem.SoundHost.SOUND_WINMM;
	private const SoundSystem.SoundHost DSOUND = SoundSystem.SoundHost.SOUND_DSOUND;

	/// <summary>Points the stand-in sound system at a device file with these lines.</summary>
	private static void Devices(params string[] lines)
	{
		string file = Path.Combine(Path.GetTempPath(), "sound-devices-test.tsv");
		// UTF8Encoding(false) writes no byte-order mark, so the first line's host number and the
		// accented name read back exactly as written.
		File.WriteAllLines(file, lines, new UTF8Encoding(false));
		Environment.SetEnvironmentVariable("STUB_SOUND_DEVICES", file);
	}

	private static string Describe(DeviceInfo device)
	{
		return device.DeviceName + " " + device.DeviceID + " " + device.Supports3D;
	}

	[Fact]
	public void EachHostGivesItsInputAndOutputDevicesInOrder()
	{
		Devices("2\tout\t10\t1\tSpeakers", "1\tin\t21\t0\tLine input of the mixer", "2\tin\t11\t0\tMicrophone",
			"1\tout\t20\t1\tHaut-parleurs intégrés", "2\tout\t12\t0\tHeadphones");
		SoundSystem sound = new SoundSystem();
		Assert.Equal(2, sound.GetOutputDeviceCount(DSOUND));
		Assert.Equal("Speakers 10 True", Describe(sound.GetOutputDevice(DSOUND, 0)));
		Assert.Equal("Headphones 12 False", Describe(sound.GetOutputDevice(DSOUND, 1)));
		Assert.Equal(1, sound.GetInputDeviceCount(DSOUND));
		Assert.Equal("Microphone 11 False", Describe(sound.GetInputDevice(DSOUND, 0)));
		Assert.Equal(1, sound.GetOutputDeviceCount(WINMM));
		// A WINMM device reads Supports3D false even when its line sets the 3D flag, unlike the
		// DSOUND speakers, which read true.
		Assert.Equal("Haut-parleurs intégrés 20 False", Describe(sound.GetOutputDevice(WINMM, 0)));
		Assert.Equal(1, sound.GetInputDeviceCount(WINMM));
		Assert.Equal("Line input of the mixer 21 False", Describe(sound.GetInputDevice(WINMM, 0)));
	}

	[Fact]
	public void ListsAreKeptPerHostAndIndexesPastTheEndGiveNull()
	{
		Devices("2\tout\t10\t0\tSpeakers", "2\tin\t11\t0\tMicrophone", "1\tout\t20\t0\tWave out");
		SoundSystem sound = new SoundSystem();
		Assert.Null(sound.GetOutputDevice(DSOUND, 1));
		Assert.Null(sound.GetInputDevice(DSOUND, 1));

		// The same host keeps its lists; another host reloads them.
		Devices("2\tout\t13\t0\tMonitor", "1\tout\t20\t0\tWave out");
		// DSOUND is still loaded, so its old Speakers list is kept. Querying WINMM then reloads
		// from the new file, and querying DSOUND after it reloads again, giving Monitor.
		Assert.Equal("Speakers", sound.GetOutputDevice(DSOUND, 0).DeviceName);
		Assert.Equal("Wave out", sound.GetOutputDevice(WINMM, 0).DeviceName);
		Assert.Equal(0, sound.GetInputDeviceCount(WINMM));
		Assert.Equal("Monitor", sound.GetOutputDevice(DSOUND, 0).DeviceName);

		// A host with no devices reloads on every call, each time taking memory and freeing it.
		Devices();
		// Every call reloads the empty list and must still count zero devices.
		for (int i = 0; i < 20000; i++)
			Assert.Equal(0, sound.GetOutputDeviceCount(WINMM));
	}
}
