// Stand-in for the Win32 functions that the native module calls: window messages and text decoding.
// PostMessageA queues the message to the window's own thread, where it reaches the control's WndProc
// once that thread pumps; SendMessageA delivers it before it returns.
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

unsafe partial class Module1
{
  private static readonly MethodInfo windowProcedure = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

  public static int PostMessageA(HWND__* hWnd, uint msg, uint wParam, int lParam)
  {
    Control window = Control.FromHandle((IntPtr)hWnd);
    if (window == null)
    {
      return 0;
    }
    window.BeginInvoke(WindowMessage(window, hWnd, msg, wParam, lParam));
    return 1;
  }

  public static int SendMessageA(HWND__* hWnd, uint msg, uint wParam, int lParam)
  {
    Control window = Control.FromHandle((IntPtr)hWnd);
    if (window == null)
    {
      return 0;
    }
    return (int)window.Invoke(WindowMessage(window, hWnd, msg, wParam, lParam));
  }

  // The call of the window's WndProc with the message, giving the message's result. The parameters
  // are widened with their sign, as a 32-bit process holds them.
  private static Func<int> WindowMessage(Control window, HWND__* handle, uint msg, uint wParam, int lParam)
  {
    object[] message = { Message.Create((IntPtr)handle, (int)msg, new IntPtr((int)wParam), new IntPtr(lParam)) };
    return delegate
    {
      windowProcedure.Invoke(window, message);
      return (int)((Message)message[0]).Result;
    };
  }

  public static int MultiByteToWideChar(uint codePage, uint flags, sbyte* multiByteText, int multiByteCount, char* wideText, int wideCount)
  {
    // A count of -1 takes the text with its terminating zero.
    if (multiByteCount == -1)
    {
      multiByteCount = 0;
      while (multiByteText[multiByteCount++] != 0)
      {
      }
    }
    return Encoding.GetEncoding((int)codePage).GetChars((byte*)multiByteText, multiByteCount, wideText, wideCount);
  }
}
