using System;
using System.Windows.Forms;

namespace teamtalkclient
{
	/// <summary>FakeWindow handles the internal event structure of TeamTalk.dll
	/// </summary>
    internal class FakeWindow : Control
    {
        public FakeWindow()
        {
			// With no subscribers the event stays null, and WndProc then skips the handler call.
			OnEventOccured = null;
        }

		/// <summary> WndProc handles the window message callbacks.  Whenever a message is received from
		/// administration unit for instance, a one of the FakeWindow's WndProc function receives a
		/// message.  WndProc converts the message so that a the .NET event mechanism can be applied.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message msg)
		{
			// generate event for listeners
			if (OnEventOccured != null)
				OnEventOccured(ref msg);
			// Handlers run before the default processing and receive the message by ref, so any
			// change they make reaches base.WndProc.
			base.WndProc(ref msg);
		}

		/// <summary> OnEventOccured is the delgate for the WndProc callbacks.  By applying
		/// this delegate the asynchronous external events can be treated as .net events.
		/// </summary>
		public event HandleEvent OnEventOccured;

		public void __dtor()
		{
			// After this call the finalizer never runs for this object. The Dispose(false) call
			// that follows is the only cleanup.
			System.GC.SuppressFinalize(this);
			Dispose(false);
		}
    }
}
