/*
 * Keeps a static tree of folders and monitored processes. The tree is loaded from Processes.xml
 * beside the app's config file, and a timer tidies it and writes it back every five seconds.
 * Processes enter the tree through Register, when they announce themselves, or through the manual
 * create, move, rename and delete calls. Each of those changes runs under _configLock and ends
 * with TidyUpGroupConfig, which marks stale entries offline, prunes surplus offline ones, recounts
 * and re-sorts. Diagnostic, operation and property calls look up a process by id, open a
 * DiagnosticClient to its URI, close it afterwards, and update the entry's online state from the
 * result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Threading;
using DiagnosticExplorer.Common;
using log4net;
using System.Configuration;

namespace DiagnosticExplorer.Web {
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Diagnostics : IDiagnosticWebProxy {

        /// <summary>
        /// Used for host names and for property bag names and categories, compared under the
        /// current culture without regard to case.
        /// </summary>
        private static readonly StringComparer _ignoreCase = StringComparer.CurrentCultureIgnoreCase;
        private static readonly ReaderWriterLockSlim _syncLock = new ReaderWriterLockSlim();
        private static readonly ILog _log = LogManager.GetLogger(typeof(Diagnostics));
        /// <summary>
        /// Taken around reads and changes of _root, by web requests, registration calls and the
        /// timer callback alike.
        /// </summary>
        private static readonly object _configLock = new object();
        /// <summary>
        /// Assigned once in the static constructor, either from the file or as an empty folder when
        /// loading fails.
        /// </summary>
        private static readonly DiagFolder _root;
        private static Timer _configWriteTimer = null;

        static Diagnostics() {
            ConfigRequests = new RateCounter(3);
            DiagnosticRequests = new RateCounter(3);
            Registrations = new RateCounter(3);
            Deregistrations = new RateCounter(3);
            DiagnosticManager.Register(typeof(Diagnostics), "Diagnostic Service", "System");
            System.Diagnostics.Trace.AutoFlush = true;
            // A missing or unreadable file, as on first run, is logged and replaced by an empty
            // root, so the service still starts.
            try {
                _root = DiagFolder.Deserialise(File.ReadAllText(ConfigPath));
                ResortAll();
            } catch (Exception e) {
                _log.Error(e);
                _root = new DiagFolder();
            }
            // Due time 0 and period 5000 ms make WriteConfig run at once and then every five
            // seconds, whether or not the tree changed. The static field keeps the timer
            // referenced.
            _configWriteTimer = new Timer(WriteConfig, null, 0, 5000);
        }

        /// <summary>
        /// Each counter gets one tick per call: ConfigRequests in GetApplicationConfig,
        /// DiagnosticRequests in GetDiagnostics after the id check, Registrations in Register and
        /// Deregistrations in Deregister.
        /// </summary>
        [RateProperty(Category = "Requests", ExposeTotal = true, ExposeRate = true)]
        public static RateCounter ConfigRequests { get; set; }

        [RateProperty(Category = "Requests", ExposeTotal = true, ExposeRate = true)]
        public static RateCounter DiagnosticRequests { get; set; }

        [RateProperty(Category = "Requests", ExposeTotal = true, ExposeRate = true)]
        public static RateCounter Registrations { get; set; }

        [RateProperty(Category = "Requests", ExposeTotal = true, ExposeRate = true)]
        public static RateCounter Deregistrations { get; set; }

        /// <summary>
        /// TotalProcesses and RunningProcesses are recomputed at the end of every
        /// TidyUpGroupConfig. RunningProcesses counts only Online entries.
        /// </summary>
        [Property(Category = "Processes")]
        public static Int32 TotalProcesses { get; set; }

        [Property(Category = "Processes")]
        public static Int32 RunningProcesses { get; set; }

        /// <summary>
        /// Evaluated on each access. For a site whose config file is web.config, the path is
        /// Processes.xml in that same folder.
        /// </summary>
        private static string ConfigPath {
            get {
                string configFilePath = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                string configFolder = Path.GetDirectoryName(configFilePath);
                return Path.Combine(configFolder, "Processes.xml");
            }
        }

        /// <summary>
        /// Parsed from the RenewTime app setting on every read. The setting must hold a TimeSpan
        /// string such as 00:01:00, or TimeSpan.Parse throws here and in Register and
        /// TidyUpGroupConfig.
        /// </summary>
        public static TimeSpan RenewTime { get { return TimeSpan.Parse(ConfigurationManager.AppSettings["RenewTime"]); } }

        private static ILogReader _logReader = null;
        /// <summary>
        /// Built on first use from the type name in the ILogReader app setting, through its
        /// parameterless constructor. The static field then shares that one reader across all
        /// instances.
        /// </summary>
        private ILogReader LogReader {
            get {
                if(_logReader == null) {
                    var type = ConfigurationManager.AppSettings["ILogReader"];
                    _logReader = (ILogReader)Activator.CreateInstance(Type.GetType(type));
                }
                return _logReader;
            }
        }
        /// <summary>
        /// Incremented once per SetProperty call, without taking a lock.
        /// </summary>
        [Property] public static Int32 PropertyChangeRequests { get; set; }


        /// <summary>
        /// Looks up the process under the lock, calls its diagnostic endpoint and turns every
        /// outcome into a DiagProxyResponse instead of throwing. A missing id or an unknown process
        /// yields only an ExceptionMessage. A successful call carries the Id and Uri. Connection
        /// and other failures mark the process offline and return the error text and detail.
        /// </summary>
        public DiagProxyResponse GetDiagnostics(string id, string context) {
            if(string.IsNullOrEmpty(id)) {
                return new DiagProxyResponse { ExceptionMessage = "ProcessId not specified" };
            }
            DiagnosticRequests.Register(1);
            DiagProcess myProcess;
            lock(_configLock) {
                // Only DiagProcess entries are searched, so a folder's id ends in "Client not
                // found".
                myProcess = _root.EnumerateAll().OfType<DiagProcess>().FindById(id);
            }
            if(myProcess == null) {
                return new DiagProxyResponse { ExceptionMessage = "Client not found" };
            }
            try {
                var client = CreateDiagnosticClient(id);
                try {
                    var response = client.GetDiagnostics(context);
                    // Flattens old-style property lists into categories before the reply is
                    // copied.
                    TidyDiagnosticResponse(response);
                    var proxyResponse = new DiagProxyResponse(response);
                    proxyResponse.Id = id;
                    proxyResponse.Uri = myProcess.Uri;
                    // A reply with an empty ExceptionMessage counts as proof the process is
                    // online, and its PID is refreshed. A reply carrying an error only demotes a
                    // process that was Online; any other state and its message stay as they are.
                    if(string.IsNullOrEmpty(response.ExceptionMessage)) {
                        SetStatus(myProcess, OnlineState.Online, null);
                        // GetProcessId gives 0 when no PID is found, and that 0 overwrites any
                        // earlier value.
                        myProcess.ProcessId = GetProcessId(response);
                    }
                    else {
                        if(myProcess.State == OnlineState.Online)
                            SetStatus(myProcess, OnlineState.Offline, response.ExceptionMessage);
                    }
                    return proxyResponse;
                } finally {
                    // Close is called only when the channel reached Opened; in any other state it
                    // is skipped.
                    if(client.State == CommunicationState.Opened)
                        client.Close();
                }
            }
            catch(EndpointNotFoundException e) {
                var message = string.Format("Could not connect to {0}", myProcess.Uri);
                SetStatus(myProcess, OnlineState.Offline, message);
                return new DiagProxyResponse { ExceptionMessage = message, ExceptionDetail = e.ToString(), Uri = myProcess.Uri };
            }
            catch(Exception e) {
                var message = string.Format("GetDiagnostics('{0}') failed: {1}", myProcess.Uri, e.Message);
                _log.Error(message, e);
                SetStatus(myProcess, OnlineState.Offline, e.Message);
                return new DiagProxyResponse { ExceptionMessage = e.GetType().Name + " " + e.Message, ExceptionDetail = e.ToString(), Uri = myProcess.Uri };
            }
        }

        /// <summary>
        /// Groups all nested (e.g. backward compat) properties into PropertyBags' Categories -
        /// this operation can hopefully me moved into the respective client apps in a future revision.
        /// </summary>
        private void TidyDiagnosticResponse(DiagnosticResponse response) {
            if(response.PropertyBags == null)
                return;
            foreach(var pbag in response.PropertyBags) {
                // Bags whose Properties list is null are left as they are.
                if(pbag.Properties != null) {
                    // Existing categories are replaced, not merged. The flat list is then
                    // regrouped by each property's Category and nulled, so only the Categories
                    // form remains.
                    pbag.Categories = new List<Category>();
                    foreach(var property in pbag.Properties) {
                        pbag.AddProperty(property, property.Category);
                    }
                    pbag.Properties = null;
                }
            }
        }

        /// <summary>
        /// Adds a folder with a fresh 32-hex-digit id. A folder id as parentId places it inside
        /// that folder, a process id places it beside that process, and a null or unknown id places
        /// it at the root.
        /// </summary>
        public void CreateFolder(string name, string parentId) {
            lock(_configLock) {
                var newgroup = new DiagFolder
                {
                    Name = name,
                    Id = Guid.NewGuid().ToString("N")
                };
                var parent = GetEffectiveParent(parentId);
                parent.Items.Add(newgroup);
                TidyUpGroupConfig();
                _log.InfoFormat("Created folder '{0}', name", name);
            }
        }

        /// <summary>
        /// Moves an item into the effective parent of parentId. A folder is not moved when the
        /// target appears in its own EnumerateAll, which keeps a folder out of its own subtree.
        /// Such requests and unknown ids change nothing, though the tidy step still runs.
        /// </summary>
        public void ReparentItem(String id, String parentId) {
            lock(_configLock) {
                var item = FindById(id);
                var parent = GetEffectiveParent(parentId);
                if(item != null && parent != null && !(item is DiagFolder && ((DiagFolder)item).EnumerateAll().Contains(parent))) {
                    // For a process not registered manually, this returns every entry with the
                    // same process name, instance name and host, so the whole group moves
                    // together. Folders and manual processes move alone.
                    var items = FindMatchingTargets(item);
                    foreach(var itm in items) {
                        // The item is detached first so it is never held by two folders. oldParent
                        // is null only when no folder holds the item.
                        var oldParent = FindParent(itm);
                        if(oldParent != null) {
                            oldParent.Items.Remove(itm);
                        }
                        parent.Items.Add(itm);
                    }
                }
                TidyUpGroupConfig();
            }
        }

        /// <summary>
        /// Removes one entry from its parent; for a folder, that takes its whole subtree with it.
        /// An unknown id, or an item no folder holds, leaves the tree unchanged. Unlike rename and
        /// move, matching auto-registered siblings are not touched.
        /// </summary>
        public void DeleteItem(string id) {
            lock(_configLock) {
                var item = FindById(id);
                if(item != null) {
                    var parent = FindParent(item);
                    if(parent != null) {
                        parent.Items.Remove(item);
                    }
                }
                TidyUpGroupConfig();
            }
        }

        /// <summary>
        /// Adds a Manual entry that starts Offline under a new id; GetDiagnostics sets its state
        /// once it is reached. Manual entries are never marked stale, never pruned by
        /// TidyUpGroupConfig and never grouped by FindMatchingTargets. Their ProcessName and
        /// InstanceName stay unset.
        /// </summary>
        public void RegisterProcess(string parentId, String name, String uri) {
            _log.InfoFormat("Registering '{0}' at {1}",
                name,
                uri);
            lock(_configLock) {
                var parent = GetEffectiveParent(parentId);
                var process = new DiagProcess();
                process.RegistrationMode = RegistrationMode.Manual;
                process.Id = Guid.NewGuid().ToString("N");
                process.Name = name;
                process.Uri = uri;
                process.State = OnlineState.Offline;
                parent.Items.Add(process);
                TidyUpGroupConfig();
            }
        }

        /// <summary>
        /// Renames every matching target, so all auto-registered entries with the same process
        /// name, instance name and host share the new name. Errors are logged and rethrown.
        /// </summary>
        public void RenameItem(string id, string name) {
            lock(_configLock) {
                try {
                    var renamingItem = FindById(id);
                    if(renamingItem != null) {
                        _log.InfoFormat("Renaming '{0}' to '{1}'", renamingItem.Name, name);
                        var items = FindMatchingTargets(renamingItem);
                        foreach(var item in items) {
                            item.Name = name;
                        }
                    }
                    TidyUpGroupConfig();
                } catch(Exception e) {
                    _log.Error(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Serialising and deserialising through a MemoryStream gives a deep copy, so later changes
        /// to the tree do not alter the returned object. Any failure is logged and rethrown as an
        /// ApplicationException carrying the full exception text.
        /// </summary>
        public DiagFolder GetApplicationConfig() {
            try {
                ConfigRequests.Register(1);
                // A copy taken under the lock, because the reply is serialised after this returns.
                lock(_configLock) {
                    var serializer = new DataContractSerializer(typeof(DiagFolder));
                    var stream = new MemoryStream();
                    serializer.WriteObject(stream, _root);
                    stream.Position = 0;
                    return (DiagFolder)serializer.ReadObject(stream);
                }
            } catch(Exception e) {
                _log.Error(e);
                throw new ApplicationException(e.ToString());
            }
        }

        /// <summary>
        /// Passes the query straight to the configured reader. A bad ILogReader setting first shows
        /// up here.
        /// </summary>
        public IList<DiagnosticMsg> GetMessages(LogQuery request) {
            return LogReader.GetMessages(request);
        }

        /// <summary>
        /// Unlike SetProperty, errors from the remote call reach the caller, and an unknown id
        /// throws ApplicationException.
        /// </summary>
        public OperationResponse ExecuteOperation(string id, string path, string operation, string[] arguments) {
            var client = CreateDiagnosticClient(id);
            if(client == null)
                throw new ApplicationException("Client not found");
            try {
                return client.ExecuteOperation(path, operation, arguments);
            } finally {
                if(client.State == CommunicationState.Opened) {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Reports every failure, including an unknown id, as an error OperationResponse. The
        /// logged message names the id, the path and the value.
        /// </summary>
        public OperationResponse SetProperty(string id, string path, string value) {
            PropertyChangeRequests++;
            DiagnosticClient client = null;
            try {
                client = CreateDiagnosticClient(id);
                if(client == null)
                    return OperationResponse.Error("Requested process not found");
                return client.SetProperty(path, value);
            } catch(Exception e) {
                var message = string.Format("Error setting ClientId '{0}' PropertyPath '{1}' to '{2}'", id, path, value);
                _log.Error(message, e);
                return OperationResponse.Error(message, e.ToString());
            } finally {
                if(client != null && client.State == CommunicationState.Opened) {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Sorts the direct Items of each folder returned by EnumerateAll, using DiagItemComparer.
        /// The folders are collected into an array before any sorting.
        /// </summary>
        private static void ResortAll() {
            var comparer = new DiagItemComparer();
            var allFolders = _root.EnumerateAll().OfType<DiagFolder>().ToArray();
            foreach(var grp in allFolders) {
                grp.Items.Sort(comparer);
            }
        }

        /// <summary>
        /// Timer callback. It tidies and writes the whole tree under the lock, so the file never
        /// captures a half-made change. This tidy step is also what marks processes offline when
        /// they stop renewing. A write error is only logged, and the next tick tries again.
        /// </summary>
        private static void WriteConfig(object state) {
            lock(_configLock) {
                TidyUpGroupConfig();
                try {
                    File.WriteAllText(ConfigPath, _root.Serialise());
                } catch(Exception e) {
                    _log.Error(e);
                }
            }
        }

        private DiagnosticClient CreateDiagnosticClient(string id) {
            DiagProcess process = null;
            lock(_configLock) {
                process = _root.EnumerateAll().OfType<DiagProcess>().FindById(id);
            }
            if(process == null) {
                return null;
            }
            var uri = new Uri(process.Uri);
            string endpoint = string.Format("Diagnostics.{0}", uri.Scheme);
            var client = new DiagnosticClient(endpoint, new EndpointAddress(process.Uri));
            return client;
        }

        /// <summary>
        /// Finds the bag in category System named Environment, ignoring case, and parses its PID
        /// property. A missing bag, a missing property or a non-integer value gives 0.
        /// </summary>
        private int GetProcessId(DiagnosticResponse response) {
            if(response == null)
                return 0;
            if(response.PropertyBags == null)
                return 0;
            var environment = response.PropertyBags
                .FirstOrDefault(x => _ignoreCase.Equals(x.Category, "System") && _ignoreCase.Equals(x.Name, "Environment"));
            if(environment != null) {
                var pid = environment.Categories.SelectMany(x => x.Properties).FindByName("PID");
                int result;
                if(pid != null && pid.Value != null && int.TryParse(pid.Value, out result)) {
                    return result;
                }
            }
            return 0;
        }

        /// <summary>
        /// Takes _configLock itself; Monitor locks are reentrant, so Register can call this while
        /// already holding the lock. LastOnline, which TidyUpGroupConfig measures staleness from,
        /// is stamped only when the new state is Online.
        /// </summary>
        private static void SetStatus(DiagProcess myProcess, OnlineState state, string message) {
            lock(_configLock) {
                if(myProcess != null) {
                    myProcess.State = state;
                    myProcess.Message = message;
                    if(myProcess.State == OnlineState.Online) {
                        myProcess.LastOnline = DateTime.Now;
                    }
                }
            }
        }

        private static DiagProcess FindByUri(string uri) {
            return _root.EnumerateAll().FindByUri(uri);
        }

        private static DiagProcess FindByHostAndProcId(string host, int procId) {
            var matchingItems = _root.EnumerateAll()
                .OfType<DiagProcess>()
                .Where(x => _ignoreCase.Equals(GetHost(x.Uri), host) && x.ProcessId == procId);
            return matchingItems.FirstOrDefault();
        }

        /// <summary>
        /// Returns the folder for a folder id, the containing folder (or the root) for a process
        /// id, and the root for a null or unknown id. It never returns null.
        /// </summary>
        private DiagFolder GetEffectiveParent(string itemId) {
            var item = FindById(itemId);
            if(item is DiagFolder)
                return (DiagFolder)item;
            if(item != null) {
                return FindParent(item) ?? _root;
            }
            return _root;
        }

        /// <summary>
        /// Called by RegistrationService when a process announces itself. An existing entry is
        /// reused in this order: the one with the same host and PID, else the first non-online
        /// entry with the same process name, instance name and host. Only when neither exists is a
        /// new Auto entry created. The chosen entry then takes the new URI and PID and is set
        /// Online, which stamps LastOnline.
        /// </summary>
        internal static RegistrationResponse Register(Registration registration) {
            if(registration == null) {
                throw new ArgumentNullException("registration");
            }
            if(string.IsNullOrEmpty(registration.Uri)) {
                throw new ArgumentException("Uri cannot be null", "registration");
            }
            if(IsVsHost(registration))
                return null;
            _log.InfoFormat("Registering {0}", registration);
            Registrations.Register(1);
            lock(_configLock) {
                try {
                    var response = new RegistrationResponse();
                    // The same RenewTime value sets the staleness threshold in TidyUpGroupConfig.
                    response.RenewTime = RenewTime;
                    var myProc = FindByHostAndProcId(GetHost(registration.Uri), registration.ProcessId);
                    var matches = FindMatchingTargets(registration);
                    if(myProc == null)
                        myProc = matches.FirstOrDefault(x => x.State != OnlineState.Online);
                    if(myProc == null) {
                        myProc = new DiagProcess();
                        myProc.Id = Guid.NewGuid().ToString("N");
                        myProc.State = OnlineState.Online;
                        myProc.RegistrationMode = RegistrationMode.Auto;
                        // The default name is host/process (user), for example box/svc.exe
                        // (alice).
                        myProc.Name = string.Format("{0}/{1} ({2})",
                            GetHost(registration.Uri),
                            registration.ProcessName, registration.UserName);
                        myProc.ProcessName = registration.ProcessName;
                        myProc.InstanceName = registration.InstanceName;
                        myProc.Uri = registration.Uri;
                        myProc.ProcessId = registration.ProcessId;
                        var parent = _root;
                        // A new entry takes the first match's name and folder, so it lands where
                        // the group was renamed or moved to.
                        if(matches.Length > 0) {
                            myProc.Name = matches[0].Name;
                            parent = FindParent(matches[0]) ?? _root;
                        }
                        parent.Items.Add(myProc);
                    }
                    myProc.Uri = registration.Uri;
                    myProc.ProcessId = registration.ProcessId;
                    SetStatus(myProc, OnlineState.Online, null);
                    TidyUpGroupConfig();
                    return response;
                }
                catch(Exception e) {
                    _log.Error(registration, e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Every caller holds _configLock. First, Online Auto entries whose LastOnline is older
        /// than RenewTime plus 10 seconds are marked "Failed to renew"; with RenewTime 00:01:00 the
        /// threshold is 70 s, so an entry last seen 75 s ago goes offline. Then non-manual entries
        /// are grouped by process name, instance name and host, and their offline Auto entries are
        /// removed. Finally the counters are recomputed and the tree re-sorted.
        /// </summary>
        private static void TidyUpGroupConfig() {
            var offlineThreshold = TimeSpan.FromSeconds(RenewTime.TotalSeconds + 10);
            var autoConnects = _root.EnumerateAll()
                .OfType<DiagProcess>()
                .Where(x => x.State == OnlineState.Online && x.RegistrationMode == RegistrationMode.Auto)
                .ToArray();
            foreach(var item in autoConnects) {
                var now = DateTime.Now;
                if((now - item.LastOnline) > offlineThreshold) {
                    item.State = OnlineState.Offline;
                    item.Message = "Failed to renew";
                }
            }
            var autoGroups = _root.EnumerateAll()
                .OfType<DiagProcess>()
                .Where(x => x.RegistrationMode != RegistrationMode.Manual)
                .GroupBy(x => new { name = x.ProcessName, instanceName = x.InstanceName, host = GetHost(x.Uri) }, (key, grp) => grp.ToArray())
                .ToArray();
            foreach(var autoGroup in autoGroups) {
                var offlines = autoGroup
                    .Where(x => x.RegistrationMode == RegistrationMode.Auto && x.State != OnlineState.Online).ToArray();
                // When every entry in a group is an offline Auto entry, the first is kept so the
                // group's name and folder survive. Three offline entries lose two; one online plus
                // two offline lose both offline ones.
                if(offlines.Length == autoGroup.Length) {
                    offlines = offlines.Skip(1).ToArray();
                }
                foreach(var offline in offlines) {
                    var parent = FindParent(offline);
                    if(parent != null) {
                        parent.Items.Remove(offline);
                    }
                }
            }
            TotalProcesses = _root.EnumerateAll().OfType<DiagProcess>().Count();
            RunningProcesses = _root.EnumerateAll().OfType<DiagProcess>().Count(x => x.State == OnlineState.Online);
            ResortAll();
        }

        /// <summary>
        /// Orders null first, then folders before processes, then by name ignoring case. Ties
        /// between processes go by PID, and any other tie by the Id string. For example, two
        /// processes named svc with PIDs 12 and 7 sort 7 first.
        /// </summary>
        private class DiagItemComparer : IComparer<DiagItem> {
            public int Compare(DiagItem x, DiagItem y) {
                if(x == null && y == null)
                    return 0;
                if(x == null)
                    return -1;
                if(y == null)
                    return 1;
                if(x is DiagFolder && !(y is DiagFolder))
                    return -1;
                if(y is DiagFolder && !(x is DiagFolder))
                    return 1;
                var name = string.Compare(x.Name, y.Name, true);
                if(name != 0)
                    return name;
                var dx = x as DiagProcess;
                var dy = y as DiagProcess;
                if(dx != null && dy != null) {
                    return dx.ProcessId.CompareTo(dy.ProcessId);
                }
                return x.Id.CompareTo(y.Id);
            }
        }

        /// <summary>
        /// Scans every folder for one whose Items holds the item. Returns null when none does.
        /// </summary>
        private static DiagFolder FindParent(DiagItem group) {
            return _root.EnumerateAll().OfType<DiagFolder>().FirstOrDefault(x => x.Items.Contains(group));
        }

        /// <summary>
        /// Searches the whole tree, folders included, by exact id. The first hit wins, and null
        /// means none matched.
        /// </summary>
        private static DiagItem FindById(string id) {
            return _root.EnumerateAll().FirstOrDefault(x => x.Id == id);
        }

        private static DiagProcess[] FindMatchingTargets(Registration registration) {
            return FindMatchingTargets(registration.ProcessName, registration.InstanceName, registration.Uri);
        }

        private static DiagItem[] FindMatchingTargets(DiagItem item) {
            var diagProc = item as DiagProcess;
            if(diagProc == null)
                return new[] { item };
            if(diagProc.RegistrationMode == RegistrationMode.Manual)
                return new[] { item };
            return FindMatchingTargets(diagProc.ProcessName, diagProc.InstanceName, diagProc.Uri);
        }

        private static DiagProcess[] FindMatchingTargets(string processName, string instanceName, string uri) {
            return _root
                .EnumerateAll()
                .OfType<DiagProcess>()
                .Where(x => x.ProcessName == processName
                        && x.InstanceName == instanceName
                        && GetHost(x.Uri) == GetHost(uri))
                .ToArray();
        }

        /// <summary>
        /// Returns null for an empty or non-absolute URI, so all such entries share a null host
        /// when grouped or matched.
        /// </summary>
        private static string GetHost(string callbackUrl) {
            if(string.IsNullOrEmpty(callbackUrl))
                return null;
            Uri uri;
            if(!Uri.TryCreate(callbackUrl, UriKind.Absolute, out uri))
                return null;
            return uri.Host;
        }

        /// <summary>
        /// Marks the first process with this URI Offline without removing it; an unknown URI
        /// changes nothing. An Auto entry may then be pruned by the tidy step that follows.
        /// </summary>
        internal static void Deregister(Registration registration) {
            if(IsVsHost(registration))
                return;
            _log.InfoFormat("Deregistering {0}", registration);
            lock(_configLock) {
                try {
                    Deregistrations.Register(1);
                    var client = FindByUri(registration.Uri);
                    if(client != null) {
                        client.State = OnlineState.Offline;
                        client.Message = "Offline";
                    }
                } catch(Exception e) {
                    _log.Error(e);
                    throw;
                }
                TidyUpGroupConfig();
            }
        }

        private static bool IsVsHost(Registration reg) {
            // ToLower makes the check ignore case. A null ProcessName counts as not hosted.
            return reg.ProcessName != null && reg.ProcessName.ToLower().Contains(".vshost"); // don't monitor workspace hosting arrangements
        }
    }
}
