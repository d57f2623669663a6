using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

/// <summary>The client's window is bound to the thread that created it, so every test that uses the
/// client runs on this one thread, one at a time.</summary>
static class ClientThread
{
	private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

	static ClientThread()
	{
		new Thread(() => { foreach (Action test in work.GetConsumingEnumerable()) test(); }) { IsBackground = true }.Start();
	}

	public static void Run(Action test)
	{
		ExceptionDispatchInfo failure = null;
		using (ManualResetEventSlim done = new ManualResetEventSlim())
		{
			work.Add(() =>
			{
				try { test(); }
				catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
				done.Set();
			});
			done.Wait();
		}
		if (failure != null) failure.Throw();
	}

	/// <summary>Delivers the messages posted to the client's window.</summary>
	public static void Pump()
	{
		Application.DoEvents();
	}
}
