// Stand-in for the sound system of the client engine, whose devices this machine lacks. The devices
// are read from the tab-separated file that the environment variable STUB_SOUND_DEVICES names, a
// device a line: host (1 WinMM, 2 DirectSound), "in" or "out", device ID, 3D flag (0 or 1) and name
// (UTF-8). No file: no devices.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

unsafe partial class Module1
{
  private static portaudio.PortAudio* soundSystem;

  public static portaudio.PortAudio* GetPortAudio()
  {
    if (soundSystem == null)
    {
      soundSystem = (portaudio.PortAudio*)@new(1);
    }
    return soundSystem;
  }

  public static bool GetOutputDevices(portaudio.PortAudio* portAudio, int hostApi, std.DeviceInfoVector* devices)
  {
    return LayDevices(hostApi, "out", devices);
  }

  public static bool GetInputDevices(portaudio.PortAudio* portAudio, int hostApi, std.DeviceInfoVector* devices)
  {
    return LayDevices(hostApi, "in", devices);
  }

  // Lays the host's devices of one direction into the vector: 36-byte entries with the name string
  // at +0, the device ID at +28 and the 3D flag at +32; first, last and end pointers at +4, +8, +12.
  private static bool LayDevices(int hostApi, string direction, std.DeviceInfoVector* devices)
  {
    string file = Environment.GetEnvironmentVariable("STUB_SOUND_DEVICES");
    List<string[]> found = new List<string[]>();
    if (file != null && File.Exists(file))
    {
      foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
      {
        string[] fields = line.Split('\t');
        if (fields.Length == 5 && int.Parse(fields[0]) == hostApi && fields[1] == direction)
        {
          found.Add(fields);
        }
      }
    }
    byte* first = (byte*)@new((uint)found.Count * 36u);
    for (int i = 0; i < found.Count; i++)
    {
      byte* device = first + i * 36;
      byte[] name = Encoding.UTF8.GetBytes(found[i][4]);
      // Text of under 16 bytes sits in the string at +4 with capacity 15; longer text has a heap
      // buffer whose pointer sits at +4.
      byte* text = device + 4;
      int capacity = 15;
      if (name.Length >= 16)
      {
        text = (byte*)@new((uint)name.Length + 1u);
        *(int*)(device + 4) = (int)text;
        capacity = name.Length;
      }
      Marshal.Copy(name, 0, (IntPtr)text, name.Length);
      text[name.Length] = 0;
      *(int*)(device + 20) = name.Length;
      *(int*)(device + 24) = capacity;
      *(int*)(device + 28) = int.Parse(found[i][2]);
      *(device + 32) = byte.Parse(found[i][3]);
    }
    *(int*)((byte*)devices + 4) = (int)first;
    *(int*)((byte*)devices + 8) = (int)(first + found.Count * 36);
    *(int*)((byte*)devices + 12) = (int)(first + found.Count * 36);
    return true;
  }
}
