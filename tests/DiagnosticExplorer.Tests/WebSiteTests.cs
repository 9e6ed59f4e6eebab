/*
 * Talks to the running site through WCF channels for its proxy and registration services, as the
 * client and registering processes do. The Hosting fixture ensures the site runs and that this
 * process hosts and registers its service. The tests cover registration and deregistration,
 * separate entries per process id, and forwarding GetDiagnostics, SetProperty and ExecuteOperation
 * to a registered process. They also cover the errors answered when that cannot happen, tree edits
 * surviving a site restart, log reads from the database and the JSON endpoint. Names carry a
 * per-test GUID, and tests delete the tree entries they create.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using DiagnosticExplorer;
using Xunit;

namespace DiagnosticExplorer.Tests
{
	/// <summary>
	/// Calls the running web site's services as the client and the registering processes do.
	/// </summary>
	[Collection("Hosting")]
	public class WebSiteTests
	{
		private readonly IDiagnosticWebProxy _site = HostingFixture.CreateSiteChannel<IDiagnosticWebProxy>("Diagnostics.svc");
		private readonly IRegistrationService _registration = HostingFixture.CreateSiteChannel<IRegistrationService>("RegistrationService.svc");
		private readonly string _unique = Guid.NewGuid().ToString("N");

		/// <summary>
		/// The fixture parameter is taken only so xUnit provides it; it is not used.
		/// </summary>
		public WebSiteTests(HostingFixture hosting)
		{
		}

		private DiagItem[] AllItems()
		{
			return _site.GetApplicationConfig().EnumerateAll().ToArray();
		}

		/// <summary>
		/// Polls the tree up to 50 times, 200 ms apart (about 10 s), for the process at uri to
		/// reach state; otherwise a TimeoutException names both.
		/// </summary>
		private DiagProcess WaitForProcess(string uri, OnlineState state)
		{
			for (int i = 0; i < 50; i++)
			{
				var process = AllItems().FindByUri(uri);
				if (process != null && process.State == state)
					return process;
				Thread.Sleep(200);
			}
			throw new TimeoutException(string.Format("{0} did not become {1}", uri, state));
		}

		/// <summary>
		/// A registration for a process that does not exist: nothing is expected to answer at its
		/// unique URI, which GetDiagnosticsAnswersWhyItCannot relies on.
		/// </summary>
		private Registration Fake()
		{
			return new Registration
			{
				ProcessName = "fake-" + _unique, InstanceName = "tests", ProcessId = 99999,
				Uri = "http://127.0.0.1:9299/" + _unique, UserName = "tester"
			};
		}

		[Fact]
		public void HostedProgramsRegisterAsSeparateOnlineEntries()
		{
			var self = WaitForProcess(HostingFixture.Uri, OnlineState.Online);
			// Entry names take the form host/process name (user); ProcessName is not "mono" even
			// though the tests run under it.
			Assert.StartsWith("127.0.0.1/", self.Name);
			Assert.EndsWith(" (" + Environment.UserName + ")", self.Name);
			Assert.NotEqual("mono", self.ProcessName);

			var exe = Path.Combine(HostingFixture.RepositoryRoot, "DiagnosticExplorer", "Example", "bin", "Debug", "net48", "DiagnosticExplorer.Example.exe");
			using (var example = Process.Start(new ProcessStartInfo("mono", exe) { UseShellExecute = false, RedirectStandardOutput = true }))
			{
				try
				{
					var other = WaitForProcess("http://127.0.0.1:9101/Diagnostics", OnlineState.Online);
					Assert.Equal("127.0.0.1/DiagnosticExplorer.Example (" + Environment.UserName + ")", other.Name);
					Assert.Equal(example.Id, other.ProcessId);
					Assert.NotEqual(self.Id, other.Id);
				}
				finally
				{
					example.Kill();
					// The example is deregistered by Uri alone after being killed.
					_registration.Deregister(new Registration { Uri = "http://127.0.0.1:9101/Diagnostics" });
				}
			}
		}

		[Fact]
		public void DeregisterMakesTheProcessOffline()
		{
			_site.RegisterProcess(null, "Bare-" + _unique, _unique);
			var bare = AllItems().Single(x => x.Name == "Bare-" + _unique);
			var registration = Fake();
			// Register answers a RenewTime of 30 seconds.
			Assert.Equal(TimeSpan.FromSeconds(30), _registration.Register(registration).RenewTime);
			var process = WaitForProcess(registration.Uri, OnlineState.Online);
			Assert.Equal(RegistrationMode.Auto, process.RegistrationMode);

			_registration.Deregister(registration);

			// A deregistered entry goes Offline with the message "Offline".
			Assert.Equal("Offline", WaitForProcess(registration.Uri, OnlineState.Offline).Message);
			_site.DeleteItem(process.Id);
			_site.DeleteItem(bare.Id);
		}

		[Fact]
		public void ARestartedProcessKeepsItsOwnEntryAlive()
		{
			var first = Fake();
			_registration.Register(first);
			var second = Fake();
			// Same URI with a different process id: the site keeps two entries, each with
			// LastOnline set.
			second.ProcessId = 99998;
			_registration.Register(second);

			var entries = AllItems().OfType<DiagProcess>().Where(x => x.Uri == first.Uri).ToArray();
			Assert.Equal(new[] { 99998, 99999 }, entries.Select(x => x.ProcessId).OrderBy(x => x));
			Assert.All(entries, x => Assert.NotNull(x.LastOnline));
			foreach (var entry in entries)
				_site.DeleteItem(entry.Id);
		}

		[Fact]
		public void GetDiagnosticsForwardsToTheProcessAndGroupsCategories()
		{
			var sample = new AttributedSample();
			DiagnosticManager.Register(sample, _unique, "Tests");
			var self = WaitForProcess(HostingFixture.Uri, OnlineState.Online);

			var response = _site.GetDiagnostics(self.Id, "ctx");

			Assert.Null(response.ExceptionMessage);
			Assert.Equal(self.Id, response.Id);
			Assert.Equal(HostingFixture.Uri, response.Uri);
			var bag = response.PropertyBags.Single(x => x.Name == _unique);
			// The site regroups the bag by category: Properties is null and Categories holds null
			// (the uncategorised Errors), Counters and State.
			Assert.Null(bag.Properties);
			Assert.Equal(new[] { null, "Counters", "State" }, bag.Categories.Select(x => x.Name).OrderBy(x => x));
			Assert.Equal("Running", bag.Categories.Single(x => x.Name == "State").Properties.Single().Value);
			// The site entry at the fixture's URI carries this process's id.
			Assert.Equal(Process.GetCurrentProcess().Id, AllItems().FindByUri(HostingFixture.Uri).ProcessId);
		}

		[Fact]
		public void SetPropertyAndExecuteOperationReachTheProcess()
		{
			var sample = new Sample();
			DiagnosticManager.Register(sample, _unique, "Tests");
			var self = WaitForProcess(HostingFixture.Uri, OnlineState.Online);

			Assert.True(_site.SetProperty(self.Id, "Tests|" + _unique + "||Greeting", "Hey").IsSuccess);
			Assert.Equal("Hey", sample.Greeting);
			Assert.True(_site.ExecuteOperation(self.Id, "Tests|" + _unique, "Void Add(Int32 amount, String greeting)", new[] { "2", "Yo" }).IsSuccess);
			Assert.Equal(2, sample.Count);

			var missing = _site.SetProperty("no-such-id", "Tests|" + _unique + "||Greeting", "x");
			Assert.False(missing.IsSuccess);
			// An unknown process id is answered with this message instead of a call.
			Assert.Equal("Requested process not found", missing.ErrorMessage);
		}

		[Fact]
		public void TheSiteRegisteredByHandAnswersItsOwnDiagnostics()
		{
			// Registers the site's own diagnostic service by hand; its TotalProcesses must equal
			// the DiagProcess entries in the tree.
			_site.RegisterProcess(null, "Site-" + _unique, HostingFixture.SiteAddress + "DiagnosticService.svc");
			var entry = AllItems().Single(x => x.Name == "Site-" + _unique);

			var response = _site.GetDiagnostics(entry.Id, null);

			Assert.Null(response.ExceptionMessage);
			var bag = response.PropertyBags.Single(x => x.Category == "System" && x.Name == "Diagnostic Service");
			Assert.Contains(bag.Categories, x => x.Name == "Requests");
			var total = bag.Categories.Single(x => x.Name == "Processes").Properties.Single(x => x.Name == "TotalProcesses");
			Assert.Equal(AllItems().OfType<DiagProcess>().Count().ToString(), total.Value);
			_site.DeleteItem(entry.Id);
		}

		[Fact]
		public void GetDiagnosticsAnswersWhyItCannot()
		{
			// An empty id and an unknown id each get their own message.
			Assert.Equal("ProcessId not specified", _site.GetDiagnostics("", null).ExceptionMessage);
			Assert.Equal("Client not found", _site.GetDiagnostics("no-such-id", null).ExceptionMessage);

			var registration = Fake();
			_registration.Register(registration);
			var process = WaitForProcess(registration.Uri, OnlineState.Online);

			var response = _site.GetDiagnostics(process.Id, null);

			// A failed connection is reported with the URI and sets the entry Offline.
			Assert.Equal("Could not connect to " + registration.Uri, response.ExceptionMessage);
			Assert.Equal(OnlineState.Offline, AllItems().FindByUri(registration.Uri).State);
			_site.DeleteItem(process.Id);
		}

		[Fact]
		public void TreeChangesAreSavedAndReloaded()
		{
			_site.CreateFolder("A-" + _unique, null);
			var a = AllItems().OfType<DiagFolder>().Single(x => x.Name == "A-" + _unique);
			_site.CreateFolder("B-" + _unique, a.Id);
			var b = AllItems().OfType<DiagFolder>().Single(x => x.Name == "B-" + _unique);
			Assert.Contains(AllItems().OfType<DiagFolder>().Single(x => x.Id == a.Id).Items, x => x.Id == b.Id);
			// Moving A under its own child B, and then under itself, must both leave A at the
			// root, as the next assertion checks.
			_site.ReparentItem(a.Id, b.Id);
			_site.ReparentItem(a.Id, a.Id);
			Assert.Contains(_site.GetApplicationConfig().Items, x => x.Id == a.Id);

			_site.RegisterProcess(b.Id, "Manual-" + _unique, "http://127.0.0.1:9298/" + _unique);
			_site.RenameItem(b.Id, "C-" + _unique);
			_site.ReparentItem(b.Id, null);
			_site.CreateFolder("D-" + _unique, a.Id);
			// D is created and deleted, so A should be empty after the reload.
			_site.DeleteItem(AllItems().Single(x => x.Name == "D-" + _unique).Id);

			Thread.Sleep(6000);
			// The start script restarts the running site, so the assertions below see the tree as
			// reloaded.
			HostingFixture.RunSiteScript("start");

			var root = _site.GetApplicationConfig();
			var c = root.Items.OfType<DiagFolder>().Single(x => x.Id == b.Id);
			Assert.Equal("C-" + _unique, c.Name);
			var manual = (DiagProcess)c.Items.Single();
			Assert.Equal("Manual-" + _unique, manual.Name);
			Assert.Equal(RegistrationMode.Manual, manual.RegistrationMode);
			Assert.Equal(OnlineState.Offline, manual.State);
			Assert.Empty(root.Items.OfType<DiagFolder>().Single(x => x.Id == a.Id).Items);

			_site.DeleteItem(a.Id);
			_site.DeleteItem(c.Id);
			Assert.DoesNotContain(_site.GetApplicationConfig().EnumerateAll(), x => x.Id == a.Id || x.Id == c.Id);
		}

		[Fact]
		public void GetMessagesReadsTheDatabase()
		{
			var now = DateTime.Today.AddHours(12);
			// Written straight to the database, then read back through the site.
			new SqlLoggingService().WriteMessage(new DiagnosticMsg { Date = now, Level = 40000, Machine = _unique, Message = "logged" });

			var messages = _site.GetMessages(new LogQuery { StartDate = now.AddHours(-1), EndDate = now.AddHours(1), Machine = _unique, MaxRecords = 10 });

			Assert.Equal("logged", messages.Single().Message);
		}

		[Fact]
		public void AjaxEndpointAnswersJson()
		{
			_site.CreateFolder("Ajax-" + _unique, null);

			var json = new WebClient().DownloadString(HostingFixture.SiteAddress + "DiagnosticsAjax.svc/GetApplicationConfig");

			// The AJAX endpoint wraps the result in "d" and tags it with "__type", here the root
			// DiagFolder.
			Assert.StartsWith("{\"d\":{\"__type\":\"DiagFolder:", json);
			Assert.Contains("\"Name\":\"Ajax-" + _unique + "\"", json);
			_site.DeleteItem(AllItems().Single(x => x.Name == "Ajax-" + _unique).Id);
		}
	}
}
