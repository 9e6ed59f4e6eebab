/*
 * Drives the client's generated DiagnosticWebProxyClient against the running site, which each
 * test's constructor probes and starts with its script if the probe fails. Every call goes through
 * Call, which attaches a completion handler, starts the async operation and blocks up to 30
 * seconds for it, failing on any error. One test launches the example program under mono and waits
 * for it to register Online with its own process id. It then sets a property, runs an operation
 * and reads diagnostics and log messages through the site, before killing the program and deleting
 * its entry. The other test creates, registers, renames, moves and deletes tree items, checking
 * the tree after each stage.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using DiagnosticExplorer.Silverlight.Util;
using DiagnosticExplorer.Silverlight.WebServices;
using Xunit;

namespace DiagnosticExplorer.Silverlight.Tests
{
    /// <summary>
    /// The client's own generated proxy against the running web site, with the library's example
    /// program registered there; the site is started with its start script when it isn't answering.
    /// </summary>
    public class WebProxyClientTests
    {
        /// <summary>
        /// The fixed URI the example program registers under; WaitForExample finds its entry in the
        /// tree by it.
        /// </summary>
        private const string ExampleUri = "http://127.0.0.1:9101/Diagnostics";
        /// <summary>
        /// Service file names are appended straight onto this configured value.
        /// </summary>
        private static readonly string SiteAddress = ConfigurationManager.AppSettings["SiteAddress"];
        private readonly string _exampleExe;

        public WebProxyClientTests()
        {
            // Walks up from the test binaries to the folder holding the solution file; if none is
            // found, root becomes null and the loop throws.
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "DiagnosticExplorer.sln")))
                root = root.Parent;
            try
            {
                // Any WebException, including an error status from a running server, counts as not
                // answering and runs the start script.
                new WebClient().DownloadString(SiteAddress + "RegistrationService.svc");
            }
            catch (WebException)
            {
                // WaitForExit holds the constructor until the script returns, before any call is
                // made.
                Process.Start("bash", Path.Combine(root.FullName, "DiagnosticExplorer.Web", "site.sh") + " start").WaitForExit();
            }
            _exampleExe = Path.Combine(root.FullName, "DiagnosticExplorer", "Example", "bin", "Debug", "net48", "DiagnosticExplorer.Example.exe");
        }

        /// <summary>
        /// Turns one async proxy call into a blocking one: start attaches the handler and begins
        /// the call, the handler stores the event args and sets the event from whatever thread
        /// raises it, and a timeout or a non-null Error fails the test. A new client per call means
        /// handlers never pile up on a shared client.
        /// </summary>
        private static T Call<T>(Action<DiagnosticWebProxyClient, EventHandler<T>> start) where T : System.ComponentModel.AsyncCompletedEventArgs
        {
            var client = new DiagnosticWebProxyClient(new BasicHttpBinding(), new EndpointAddress(SiteAddress + "Diagnostics.svc"));
            T result = null;
            var done = new ManualResetEvent(false);
            // result is written on the completion thread and read only after WaitOne succeeds.
            start(client, (sender, e) => { result = e; done.Set(); });
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Null(result.Error);
            return result;
        }

        private static DiagFolder GetTree()
        {
            // Returns the root folder of the site's whole tree.
            return Call<GetApplicationConfigCompletedEventArgs>((c, h) =>
            {
                c.GetApplicationConfigCompleted += h;
                c.GetApplicationConfigAsync();
            }).Result;
        }

        private static void Run(Action<DiagnosticWebProxyClient> start)
        {
            // One handler goes on all five completion events, as they share
            // AsyncCompletedEventArgs; only the operation start begins completes, so exactly one
            // of them fires.
            Call<System.ComponentModel.AsyncCompletedEventArgs>((c, h) =>
            {
                c.CreateFolderCompleted += h;
                c.RenameItemCompleted += h;
                c.ReparentItemCompleted += h;
                c.RegisterProcessCompleted += h;
                c.DeleteItemCompleted += h;
                start(c);
            });
        }

        private static DiagProcess WaitForExample(int processId)
        {
            // Polls up to 50 times, 200 ms apart (about 10 s), for an Online entry whose ProcessId
            // matches the started process, so a stale entry left at the same URI is not taken.
            for (int i = 0; i < 50; i++)
            {
                var process = GetTree().EnumerateAll().FindByUri(ExampleUri);
                if (process != null && process.State == OnlineState.Online && process.ProcessId == processId)
                    return process;
                Thread.Sleep(200);
            }
            throw new TimeoutException("The example did not register");
        }

        [Fact]
        public void ProxyExchangesTreeDiagnosticsPropertiesAndMessagesWithTheSite()
        {
            // UseShellExecute must be false to redirect standard output.
            using (var process = Process.Start(new ProcessStartInfo("mono", _exampleExe) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                var example = WaitForExample(process.Id);
                try
                {
                    ExchangeWith(example);
                }
                finally
                {
                    // The program is killed and its entry deleted from the site even when an
                    // exchange assertion fails.
                    process.Kill();
                    Run(c => c.DeleteItemAsync(example.Id));
                }
            }
        }

        private static void ExchangeWith(DiagProcess example)
        {
            Assert.Equal("DiagnosticExplorer.Example", example.ProcessName);
            Assert.Equal(RegistrationMode.Auto, example.RegistrationMode);

            var set = Call<SetPropertyCompletedEventArgs>((c, h) =>
            {
                c.SetPropertyCompleted += h;
                // Path segments are split by '|': category, then bag, with the property name after
                // '||', as in the server-side tests.
                c.SetPropertyAsync(example.Id, "Examples|Example||Greeting", "From the client");
            });
            Assert.True(set.Result.IsSuccess);

            var run = Call<ExecuteOperationCompletedEventArgs>((c, h) =>
            {
                c.ExecuteOperationCompleted += h;
                // Arguments travel as strings; the signature text must match the operation's
                // exactly.
                c.ExecuteOperationAsync(example.Id, "Examples|Example", "Void Add(Int32 amount)", new System.Collections.ObjectModel.ObservableCollection<string> { "6" });
            });
            Assert.True(run.Result.IsSuccess);

            var diagnostics = Call<GetDiagnosticsCompletedEventArgs>((c, h) =>
            {
                c.GetDiagnosticsCompleted += h;
                c.GetDiagnosticsAsync(example.Id, "ctx");
            }).Result;
            Assert.Equal(example.Id, diagnostics.Id);
            // Wraps the response in a DiagContext so properties can be looked up by category, bag
            // and sub-bag; Count reading "6" shows the string argument was converted and applied.
            var context = new DiagContext(new Controls.DiagGroup { Id = example.Id }, diagnostics);
            var props = context.FindCategory("Examples", false).FindBag("Example", false).FindSubBag("General", false).Props;
            Assert.Equal("From the client", props.Single(x => x.Name == "Greeting").Value);
            Assert.Equal("6", props.Single(x => x.Name == "Count").Value);
            Assert.Equal("Void Add(Int32 amount)", context.FindCategory("Examples", false).FindBag("Example", false).OpSet.Operations.Single().Signature);

            var messages = Call<GetMessagesCompletedEventArgs>((c, h) =>
            {
                c.GetMessagesCompleted += h;
                // Covers today through tomorrow; the two assertions below check the MaxRecords cut
                // and the MinSeverity floor.
                c.GetMessagesAsync(new LogQuery { StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1), MinSeverity = 70000, MaxRecords = 5 });
            }).Result;
            Assert.True(messages.Count <= 5);
            Assert.All(messages, x => Assert.True(x.Level >= 70000));
        }

        [Fact]
        public void ProxyManagesTheTree()
        {
            // The GUID, without hyphens, makes this run's items findable by name among whatever
            // else the shared site holds.
            var name = Guid.NewGuid().ToString("N");
            Run(c => c.CreateFolderAsync("Folder-" + name, null));
            var folder = GetTree().EnumerateAll().OfType<DiagFolder>().Single(x => x.Name == "Folder-" + name);
            Run(c => c.CreateFolderAsync("Sub-" + name, folder.Id));
            var sub = GetTree().EnumerateAll().Single(x => x.Name == "Sub-" + name);
            // A manually registered process placed inside the subfolder, so it moves with it.
            Run(c => c.RegisterProcessAsync(sub.Id, "Manual-" + name, "http://127.0.0.1:9297/" + name));
            Run(c => c.RenameItemAsync(sub.Id, "Renamed-" + name));
            // A null parent moves the subfolder to the root, where tree.Items finds it below.
            Run(c => c.ReparentItemAsync(sub.Id, null));

            var tree = GetTree();
            Assert.Empty(tree.EnumerateAll().OfType<DiagFolder>().Single(x => x.Id == folder.Id).Items);
            var moved = (DiagFolder)tree.Items.Single(x => x.Id == sub.Id);
            Assert.Equal("Renamed-" + name, moved.Name);
            var manual = (DiagProcess)moved.Items.Single();
            // The hand-registered entry comes back in Manual mode and Offline.
            Assert.Equal(new object[] { "Manual-" + name, RegistrationMode.Manual, OnlineState.Offline }, new object[] { manual.Name, manual.RegistrationMode, manual.State });

            Run(c => c.DeleteItemAsync(folder.Id));
            // The subfolder sits at the root after the move, so deleting the first folder does not
            // remove it and it is deleted separately.
            Run(c => c.DeleteItemAsync(sub.Id));
            Assert.DoesNotContain(GetTree().EnumerateAll(), x => x.Id == folder.Id || x.Id == sub.Id);
        }
    }
}
