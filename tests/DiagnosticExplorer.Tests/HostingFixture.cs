/*
 * Starts the web site with its script when it does not answer, then this process's
 * DiagnosticHostingService; Dispose stops the service. Because it is a collection fixture, xUnit
 * creates one instance before the first Hosting test and disposes it after the last. It also gives
 * tests the repository root, the site script runner, a client to this process's service and
 * channels to the site's services.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.ServiceModel;
using DiagnosticExplorer;
using Xunit;

namespace DiagnosticExplorer.Tests
{
	/// <summary>
	/// Starts the web site with its start script when it isn't answering, then this process's
	/// DiagnosticHostingService from the test assembly's config file, which registers with the site.
	/// </summary>
	public class HostingFixture : IDisposable
	{
		/// <summary>
		/// The address CreateClient connects to; WebSiteTests finds this process's site entry by
		/// it.
		/// </summary>
		public const string Uri = "http://127.0.0.1:9201/Diagnostics";
		public static readonly string SiteAddress = ConfigurationManager.AppSettings["SiteAddress"];

		public HostingFixture()
		{
			if (!SiteAnswers())
				RunSiteScript("start");
			DiagnosticHostingService.Start();
		}

		public static string RepositoryRoot
		{
			get
			{
				// Walks up to the folder holding the solution file; if none exists, dir becomes
				// null and the loop throws.
				var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
				while (!File.Exists(Path.Combine(dir.FullName, "DiagnosticExplorer.sln")))
					dir = dir.Parent;
				return dir.FullName;
			}
		}

		private static bool SiteAnswers()
		{
			try
			{
				// The stream is disposed at once; only whether the service answers matters.
				using (new WebClient().OpenRead(SiteAddress + "RegistrationService.svc"))
					return true;
			}
			catch (WebException)
			{
				return false;
			}
		}

		/// <summary>
		/// "start" also restarts a running site.
		/// </summary>
		public static void RunSiteScript(string command)
		{
			var script = Path.Combine(RepositoryRoot, "DiagnosticExplorer.Web", "site.sh");
			// Blocks until the script exits; a restart therefore finishes before the caller goes
			// on.
			using (var process = Process.Start(new ProcessStartInfo("bash", script + " " + command) { UseShellExecute = false }))
				process.WaitForExit();
		}

		public DiagnosticClient CreateClient()
		{
			return new DiagnosticClient(new BasicHttpBinding(), new EndpointAddress(Uri));
		}

		public static T CreateSiteChannel<T>(string service)
		{
			// Builds a BasicHttpBinding channel to a site service whose file name is appended to
			// SiteAddress.
			return ChannelFactory<T>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(SiteAddress + service));
		}

		public void Dispose()
		{
			DiagnosticHostingService.Stop();
		}
	}

	[CollectionDefinition("Hosting")]
	public class HostingCollection : ICollectionFixture<HostingFixture>
	{
	}
}
