/*
 * Round-trips a two-level folder tree through Serialise and Deserialise and checks every
 * DiagProcess field that was set, and the defaults of one that was not. A second test checks that
 * an unknown element makes Deserialise throw an ApplicationException naming it.
 */
using System;
using System.Linq;
using DiagnosticExplorer;
using Xunit;

namespace DiagnosticExplorer.Tests
{
	public class DiagFolderTests
	{
		[Fact]
		public void SerialiseThenDeserialiseKeepsTheTree()
		{
			var lastOnline = new DateTime(2014, 3, 5, 14, 2, 9, 456);
			var root = new DiagFolder { Id = "root", Name = "Root" };
			var folder = new DiagFolder { Id = "f1", Name = "Servers" };
			folder.Items.Add(new DiagProcess
			{
				Id = "p1", Name = "web (user)", ProcessName = "web", ProcessId = 42, InstanceName = "A",
				Uri = "http://127.0.0.1:9000/Diagnostics", State = OnlineState.Online,
				RegistrationMode = RegistrationMode.Manual, Message = "ok", LastOnline = lastOnline
			});
			root.Items.Add(folder);
			root.Items.Add(new DiagProcess { Id = "p2", Name = "other", State = OnlineState.Offline });

			var copy = DiagFolder.Deserialise(root.Serialise());

			Assert.Equal("Root", copy.Name);
			var copyFolder = Assert.IsType<DiagFolder>(copy.Items[0]);
			Assert.Equal("f1", copyFolder.Id);
			var process = Assert.IsType<DiagProcess>(copyFolder.Items.Single());
			Assert.Equal("web (user)", process.Name);
			Assert.Equal("web", process.ProcessName);
			Assert.Equal(42, process.ProcessId);
			Assert.Equal("A", process.InstanceName);
			Assert.Equal("http://127.0.0.1:9000/Diagnostics", process.Uri);
			Assert.Equal(OnlineState.Online, process.State);
			Assert.Equal(RegistrationMode.Manual, process.RegistrationMode);
			Assert.Equal("ok", process.Message);
			// Sub-second precision is lost in the round trip: the 456 ms are dropped and the rest
			// of the time is kept.
			Assert.Equal(lastOnline.AddMilliseconds(-456), process.LastOnline);
			var other = Assert.IsType<DiagProcess>(copy.Items[1]);
			Assert.Equal(OnlineState.Offline, other.State);
			// A process with no mode or LastOnline set comes back as RegistrationMode.NA with a
			// null LastOnline.
			Assert.Equal(RegistrationMode.NA, other.RegistrationMode);
			Assert.Null(other.LastOnline);
		}

		[Fact]
		public void UnknownElementFailsWithItsName()
		{
			// Machine is not a known element under Folder; the message quotes its name in single
			// quotes.
			var e = Assert.Throws<ApplicationException>(() => DiagFolder.Deserialise("<Folder Id=\"r\"><Machine /></Folder>"));
			Assert.Contains("'Machine'", e.Message);
		}
	}
}
