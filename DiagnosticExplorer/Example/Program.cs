/*
 * Registers one Program object as "Examples|Example", starts the diagnostics host and blocks until
 * Ctrl+C. Greeting then shows as settable, Started and Count as read-only, and Add as an
 * operation.
 */
using System;
using System.Threading;

namespace DiagnosticExplorer.Example
{
	/// <summary>
	/// Exposes one object through DiagnosticHostingService until Ctrl+C.
	/// </summary>
	public class Program
	{
		public Program()
		{
			Started = DateTime.Now;
			Greeting = "Hello";
		}

		public DateTime Started { get; private set; }

		public string Greeting { get; set; }

		public int Count { get; private set; }

		public void Add(int amount)
		{
			Count += amount;
		}

		static void Main()
		{
			DiagnosticManager.Register(new Program(), "Example", "Examples");
			DiagnosticHostingService.Start();

			var stopped = new ManualResetEvent(false);
			// Setting Cancel keeps the process alive so that Stop can deregister before Main
			// returns.
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped.Set(); };
			Console.WriteLine("Running; Ctrl+C stops");
			stopped.WaitOne();
			DiagnosticHostingService.Stop();
		}
	}
}
