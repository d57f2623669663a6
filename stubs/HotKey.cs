// Stand-in for the keyboard hook that the native module links in for hot keys. CreateHotKey makes a
// hot key object for a listener, which keeps the combinations registered on it under their IDs.
// KeyboardHook is told which virtual keys go down and up, and reports to each object's listener a
// combination going active when all its keys are down and inactive when one of them goes up.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

unsafe partial class Module1
{
  public static HotKey* CreateHotKey(HotKeyListener* listener)
  {
    return new KeyboardHook(listener).hotKey;
  }

  /// <summary>The hot key object that CreateHotKey made as the index-th one.</summary>
  public static HotKey* GetHotKeyWindow(int index)
  {
    return KeyboardHook.hotKeys[index].hotKey;
  }

  public static void RegisterHotKey(HotKey* _this, int nHotKeyID, int nCtrl, int nAlt, int nShift, int nWin, uint nVK)
  {
    List<uint> keys = new List<uint> { nVK };
    if (nCtrl != 0)
    {
      keys.Add((uint)Keys.ControlKey);
    }
    if (nAlt != 0)
    {
      keys.Add((uint)Keys.Menu);
    }
    if (nShift != 0)
    {
      keys.Add((uint)Keys.ShiftKey);
    }
    if (nWin != 0)
    {
      keys.Add((uint)Keys.LWin);
    }
    KeyboardHook.From(_this).combinations[nHotKeyID] = keys;
  }

  public static void UnregisterHotKey(HotKey* _this, int nHotKeyID)
  {
    KeyboardHook hook = KeyboardHook.From(_this);
    hook.combinations.Remove(nHotKeyID);
    hook.active.Remove(nHotKeyID);
  }
}

/// <summary>Stands for the keyboard hook; an instance is a hot key object.</summary>
unsafe class KeyboardHook
{
  internal static readonly List<KeyboardHook> hotKeys = new List<KeyboardHook>();
  private static readonly HashSet<uint> keysDown = new HashSet<uint>();

  internal readonly HotKey* hotKey;
  internal readonly Dictionary<int, List<uint>> combinations = new Dictionary<int, List<uint>>();
  internal readonly HashSet<int> active = new HashSet<int>();
  private readonly HotKeyListener* listener;

  internal KeyboardHook(HotKeyListener* listener)
  {
    this.listener = listener;
    hotKey = (HotKey*)GCHandle.ToIntPtr(GCHandle.Alloc(this));
    hotKeys.Add(this);
  }

  internal static KeyboardHook From(HotKey* hotKey)
  {
    return (KeyboardHook)GCHandle.FromIntPtr((IntPtr)hotKey).Target;
  }

  /// <summary>A virtual key went down.</summary>
  internal static void KeyDown(uint nVK)
  {
    keysDown.Add(nVK);
    foreach (KeyboardHook hook in hotKeys)
    {
      foreach (KeyValuePair<int, List<uint>> combination in hook.combinations)
      {
        if (keysDown.IsSupersetOf(combination.Value) && hook.active.Add(combination.Key))
        {
          Module1.OnHotKeyActive((TeamTalk*)hook.listener, combination.Key);
        }
      }
    }
  }

  /// <summary>A virtual key went up.</summary>
  internal static void KeyUp(uint nVK)
  {
    keysDown.Remove(nVK);
    foreach (KeyboardHook hook in hotKeys)
    {
      foreach (KeyValuePair<int, List<uint>> combination in hook.combinations)
      {
        if (combination.Value.Contains(nVK) && hook.active.Remove(combination.Key))
        {
          Module1.OnHotKeyInactive((TeamTalk*)hook.listener, combination.Key);
        }
      }
    }
  }
}
