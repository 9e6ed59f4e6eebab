using System;
using System.ServiceModel;
using DiagnosticExplorer;
using Xunit;

namespace DiagnosticExplorer.Tests
{
	/// <summary>
	/// Starts this process's DiagnosticHostingService once, from the test assembly's config file.
	/// </summary>
	public class HostingFixture : IDisposable
	{
		public const string Uri = "http://127.0.0.1:9201/Diagnostics";

		public HostingFixture()
		{
			DiagnosticHostingService.Start();
		}

		public DiagnosticClient CreateClient()
		{
			return new DiagnosticClient(new BasicHttpBinding(), new EndpointAddress(Uri));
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
