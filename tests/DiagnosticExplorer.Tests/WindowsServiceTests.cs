/*
 * Integration tests that start the Windows service under mono-service before each test and kill it
 * afterward, then talk to it over HTTP: log messages go to its logger endpoint on port 9102,
 * counters and status come as property bags from its diagnostics endpoint on 9103, and
 * registration state is read through the site channel. The constructor blocks until
 * ServiceHostStatus reads Opened, so each test starts against an open host. Stop returns at once
 * when the lock file is gone, so a test may stop the service itself before Dispose runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using DiagnosticExplorer;
using Xunit;

namespace DiagnosticExplorer.Tests
{
	/// <summary>
	/// Runs the built Windows service under mono-service, with its own config file, for each test.
	/// </summary>
	[Collection("Hosting")]
	public class WindowsServiceTests : IDisposable
	{
		private const string DiagnosticsUri = "http://127.0.0.1:9103/Diagnostics";
		/// <summary>
		/// mono-service writes the service's process id here; Stop reads it to know which process
		/// to kill.
		/// </summary>
		private readonly string _lockFile = Path.Combine(Path.GetTempPath(), "DiagnosticExplorer.WindowsService.tests.lock");
		/// <summary>
		/// A fresh machine name per test instance keeps the database query from matching rows left
		/// by other runs.
		/// </summary>
		private readonly string _machine = "service-" + Guid.NewGuid().ToString("N");
		private readonly ILogWriter _writer = ChannelFactory<ILogWriter>.CreateChannel(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:9102/DiagnosticLogger"));
		private readonly IDiagnosticWebProxy _site = HostingFixture.CreateSiteChannel<IDiagnosticWebProxy>("Diagnostics.svc");

		public WindowsServiceTests(HostingFixture hosting)
		{
			Start();
			WaitFor(() => Properties()["ServiceHostStatus"] == "Opened");
		}

		private static readonly string ServiceFolder = Path.Combine(HostingFixture.RepositoryRoot, "DiagnosticExplorer.WindowsService", "bin", "Debug", "net48");

		private void Start()
		{
			// Removing an old lock first means the file Stop reads afterward comes from this
			// start.
			File.Delete(_lockFile);
			var start = new ProcessStartInfo("mono-service", "-l:" + _lockFile + " DiagnosticExplorer.WindowsService.exe") { WorkingDirectory = ServiceFolder, UseShellExecute = false };
			// This waits only for the launcher, not for the service to be ready; the constructor
			// polls for readiness.
			Process.Start(start).WaitForExit();
		}

		public void Dispose()
		{
			Stop();
		}

		/// <summary>
		/// The kill runs the service's OnStop; mono-service leaves its lock file behind.
		/// </summary>
		private void Stop()
		{
			if (!File.Exists(_lockFile))
				return;
			var pid = File.ReadAllText(_lockFile).Trim();
			File.Delete(_lockFile);
			Process.Start("kill", pid).WaitForExit();
			// Waiting until the process is gone keeps the next Start from meeting ports the old
			// one still holds.
			WaitFor(() => !Process.GetProcesses().Any(x => x.Id.ToString() == pid));
		}

		private static void WaitFor(Func<bool> condition)
		{
			// 50 tries with 200 ms sleeps give about ten seconds. A CommunicationException counts
			// as not ready yet, while any other exception ends the wait.
			for (int i = 0; i < 50; i++)
			{
				try
				{
					if (condition())
						return;
				}
				catch (CommunicationException)
				{
				}
				Thread.Sleep(200);
			}
			throw new TimeoutException();
		}

		private static System.Collections.Generic.Dictionary<string, string> Properties()
		{
			using (var client = new DiagnosticClient(new BasicHttpBinding(), new EndpointAddress(DiagnosticsUri)))
				return client.GetDiagnostics(null).PropertyBags.SelectMany(x => x.Properties).ToDictionary(x => x.Name, x => x.Value);
		}

		private DiagnosticMsg Message(string text)
		{
			return new DiagnosticMsg { Date = DateTime.Today.AddHours(12), Category = "Tests", Level = 40000, Machine = _machine, Message = text };
		}

		private DiagProcess Entry()
		{
			return _site.GetApplicationConfig().EnumerateAll().FindByUri(DiagnosticsUri);
		}

		[Fact]
		public void StartedServiceRegistersAndGoesOfflineWhenStopped()
		{
			Assert.Equal(OnlineState.Online, Entry().State);
			Assert.Equal("127.0.0.1/DiagnosticExplorer.WindowsService (" + Environment.UserName + ")", Entry().Name);

			Stop();

			Assert.Equal(OnlineState.Offline, Entry().State);
		}

		[Fact]
		public void HostWhosePortIsTakenIsLoggedAsFailedToOpen()
		{
			Stop();
			var log = new FileStream(Path.Combine(ServiceFolder, "DiagnosticExplorer.WindowsService.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			// Seeking to the end means only lines written after this start are read.
			log.Seek(0, SeekOrigin.End);
			// Holding the logger's port 9102 makes the restarted service host fail to open.
			var taken = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 9102);
			taken.Start();
			try
			{
				Start();
				var logged = "";
				// Each poll reads whatever is new on the same stream and appends it, until either
				// kind of host line appears.
				WaitFor(() => (logged += new StreamReader(log).ReadToEnd()).Contains("Service host"));

				Assert.Contains("Service host failed to open", logged);
				Assert.DoesNotContain("Service host opened", logged);
				Assert.NotEqual("Opened", Properties()["ServiceHostStatus"]);
			}
			finally
			{
				taken.Stop();
				log.Dispose();
			}
		}

		[Fact]
		public void WrittenMessagesReachTheDatabaseAndAreCounted()
		{
			_writer.WriteMessage(Message("first"));
			_writer.WriteMessage(Message("second"));

			var query = new LogQuery { StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1), Machine = _machine, MaxRecords = 10 };
			Assert.Equal(new[] { "first", "second" }, new SqlLoggingService().GetMessages(query).Select(x => x.Message).OrderBy(x => x));
			var properties = Properties();
			// The counters start at zero because each test gets a new service process.
			Assert.Equal("2", properties["MessagesWritten"]);
			Assert.Equal("0", properties["ErrorCount"]);
		}

		[Fact]
		public void FailedWriteFaultsAndIsCounted()
		{
			var message = Message("too long a category");
			// A 300-character category makes the write fail, so the call should come back as a
			// fault.
			message.Category = new string('x', 300);

			Assert.ThrowsAny<FaultException>(() => _writer.WriteMessage(message));

			var properties = Properties();
			Assert.Equal("1", properties["ErrorCount"]);
			Assert.Equal("0", properties["MessagesWritten"]);
		}
	}
}
