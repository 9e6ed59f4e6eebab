namespace DiagnosticExplorer.Silverlight.WebServices {
    using System;
    using System.Net;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using DiagnosticExplorer.Silverlight.WebServices;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DiagnosticWebProxyClient : System.ServiceModel.ClientBase<IDiagnosticWebProxy>, IDiagnosticWebProxy {
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginGetDiagnosticsDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndGetDiagnosticsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDiagnosticsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginGetApplicationConfigDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndGetApplicationConfigDelegate;
        
        private System.Threading.SendOrPostCallback onGetApplicationConfigCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginDeleteItemDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndDeleteItemDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteItemCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginRenameItemDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndRenameItemDelegate;
        
        private System.Threading.SendOrPostCallback onRenameItemCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginRegisterProcessDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndRegisterProcessDelegate;
        
        private System.Threading.SendOrPostCallback onRegisterProcessCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginCreateFolderDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndCreateFolderDelegate;
        
        private System.Threading.SendOrPostCallback onCreateFolderCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginReparentItemDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndReparentItemDelegate;
        
        private System.Threading.SendOrPostCallback onReparentItemCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginGetMessagesDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndGetMessagesDelegate;
        
        private System.Threading.SendOrPostCallback onGetMessagesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginExecuteOperationDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndExecuteOperationDelegate;
        
        private System.Threading.SendOrPostCallback onExecuteOperationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginSetPropertyDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndSetPropertyDelegate;
        
        private System.Threading.SendOrPostCallback onSetPropertyCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IDiagnosticWebProxy>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticWebProxyClient"/> class.
        /// </summary>
        public DiagnosticWebProxyClient() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticWebProxyClient"/> class.
        /// </summary>
        public DiagnosticWebProxyClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticWebProxyClient"/> class.
        /// </summary>
        public DiagnosticWebProxyClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticWebProxyClient"/> class.
        /// </summary>
        public DiagnosticWebProxyClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticWebProxyClient"/> class.
        /// </summary>
        public DiagnosticWebProxyClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookie" +
                            "ContainerBindingElement.");
                }
            }
        }
        
        /// <summary>
        /// An event raised upon completion of the GetDiagnostics operation.
        /// </summary>
        public event System.EventHandler<GetDiagnosticsCompletedEventArgs> GetDiagnosticsCompleted;
        
        /// <summary>
        /// An event raised upon completion of the GetApplicationConfig operation.
        /// </summary>
        public event System.EventHandler<GetApplicationConfigCompletedEventArgs> GetApplicationConfigCompleted;
        
        /// <summary>
        /// An event raised upon completion of the DeleteItem operation.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteItemCompleted;
        
        /// <summary>
        /// An event raised upon completion of the RenameItem operation.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RenameItemCompleted;
        
        /// <summary>
        /// An event raised upon completion of the RegisterProcess operation.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterProcessCompleted;
        
        /// <summary>
        /// An event raised upon completion of the CreateFolder operation.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CreateFolderCompleted;
        
        /// <summary>
        /// An event raised upon completion of the ReparentItem operation.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ReparentItemCompleted;
        
        /// <summary>
        /// An event raised upon completion of the GetMessages operation.
        /// </summary>
        public event System.EventHandler<GetMessagesCompletedEventArgs> GetMessagesCompleted;
        
        /// <summary>
        /// An event raised upon completion of the ExecuteOperation operation.
        /// </summary>
        public event System.EventHandler<ExecuteOperationCompletedEventArgs> ExecuteOperationCompleted;
        
        /// <summary>
        /// An event raised upon completion of the SetProperty operation.
        /// </summary>
        public event System.EventHandler<SetPropertyCompletedEventArgs> SetPropertyCompleted;
        
        /// <summary>
        /// An event raised upon completion of the Open operation.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        /// <summary>
        /// An event raised upon completion of the Close operation.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginGetDiagnostics(string id, string context, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDiagnostics(id, context, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DiagProxyResponse IDiagnosticWebProxy.EndGetDiagnostics(System.IAsyncResult result) {
            return base.Channel.EndGetDiagnostics(result);
        }
        
        private System.IAsyncResult OnBeginGetDiagnostics(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string context = ((string)(inValues[1]));
            return ((IDiagnosticWebProxy)(this)).BeginGetDiagnostics(id, context, callback, asyncState);
        }
        
        private object[] OnEndGetDiagnostics(System.IAsyncResult result) {
            DiagProxyResponse retVal = ((IDiagnosticWebProxy)(this)).EndGetDiagnostics(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDiagnosticsCompleted(object state) {
            if ((this.GetDiagnosticsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDiagnosticsCompleted(this, new GetDiagnosticsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDiagnosticsAsync(string id, string context) {
            this.GetDiagnosticsAsync(id, context, null);
        }
        
        public void GetDiagnosticsAsync(string id, string context, object userState) {
            if ((this.onBeginGetDiagnosticsDelegate == null)) {
                this.onBeginGetDiagnosticsDelegate = new BeginOperationDelegate(this.OnBeginGetDiagnostics);
            }
            if ((this.onEndGetDiagnosticsDelegate == null)) {
                this.onEndGetDiagnosticsDelegate = new EndOperationDelegate(this.OnEndGetDiagnostics);
            }
            if ((this.onGetDiagnosticsCompletedDelegate == null)) {
                this.onGetDiagnosticsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDiagnosticsCompleted);
            }
            base.InvokeAsync(this.onBeginGetDiagnosticsDelegate, new object[] {
                        id,
                        context}, this.onEndGetDiagnosticsDelegate, this.onGetDiagnosticsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginGetApplicationConfig(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetApplicationConfig(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DiagFolder IDiagnosticWebProxy.EndGetApplicationConfig(System.IAsyncResult result) {
            return base.Channel.EndGetApplicationConfig(result);
        }
        
        private System.IAsyncResult OnBeginGetApplicationConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IDiagnosticWebProxy)(this)).BeginGetApplicationConfig(callback, asyncState);
        }
        
        private object[] OnEndGetApplicationConfig(System.IAsyncResult result) {
            DiagFolder retVal = ((IDiagnosticWebProxy)(this)).EndGetApplicationConfig(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetApplicationConfigCompleted(object state) {
            if ((this.GetApplicationConfigCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetApplicationConfigCompleted(this, new GetApplicationConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetApplicationConfigAsync() {
            this.GetApplicationConfigAsync(null);
        }
        
        public void GetApplicationConfigAsync(object userState) {
            if ((this.onBeginGetApplicationConfigDelegate == null)) {
                this.onBeginGetApplicationConfigDelegate = new BeginOperationDelegate(this.OnBeginGetApplicationConfig);
            }
            if ((this.onEndGetApplicationConfigDelegate == null)) {
                this.onEndGetApplicationConfigDelegate = new EndOperationDelegate(this.OnEndGetApplicationConfig);
            }
            if ((this.onGetApplicationConfigCompletedDelegate == null)) {
                this.onGetApplicationConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetApplicationConfigCompleted);
            }
            base.InvokeAsync(this.onBeginGetApplicationConfigDelegate, null, this.onEndGetApplicationConfigDelegate, this.onGetApplicationConfigCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginDeleteItem(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteItem(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IDiagnosticWebProxy.EndDeleteItem(System.IAsyncResult result) {
            base.Channel.EndDeleteItem(result);
        }
        
        private System.IAsyncResult OnBeginDeleteItem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IDiagnosticWebProxy)(this)).BeginDeleteItem(id, callback, asyncState);
        }
        
        private object[] OnEndDeleteItem(System.IAsyncResult result) {
            ((IDiagnosticWebProxy)(this)).EndDeleteItem(result);
            return null;
        }
        
        private void OnDeleteItemCompleted(object state) {
            if ((this.DeleteItemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteItemAsync(string id) {
            this.DeleteItemAsync(id, null);
        }
        
        public void DeleteItemAsync(string id, object userState) {
            if ((this.onBeginDeleteItemDelegate == null)) {
                this.onBeginDeleteItemDelegate = new BeginOperationDelegate(this.OnBeginDeleteItem);
            }
            if ((this.onEndDeleteItemDelegate == null)) {
                this.onEndDeleteItemDelegate = new EndOperationDelegate(this.OnEndDeleteItem);
            }
            if ((this.onDeleteItemCompletedDelegate == null)) {
                this.onDeleteItemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteItemCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteItemDelegate, new object[] {
                        id}, this.onEndDeleteItemDelegate, this.onDeleteItemCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginRenameItem(string id, string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRenameItem(id, name, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IDiagnosticWebProxy.EndRenameItem(System.IAsyncResult result) {
            base.Channel.EndRenameItem(result);
        }
        
        private System.IAsyncResult OnBeginRenameItem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            return ((IDiagnosticWebProxy)(this)).BeginRenameItem(id, name, callback, asyncState);
        }
        
        private object[] OnEndRenameItem(System.IAsyncResult result) {
            ((IDiagnosticWebProxy)(this)).EndRenameItem(result);
            return null;
        }
        
        private void OnRenameItemCompleted(object state) {
            if ((this.RenameItemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RenameItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RenameItemAsync(string id, string name) {
            this.RenameItemAsync(id, name, null);
        }
        
        public void RenameItemAsync(string id, string name, object userState) {
            if ((this.onBeginRenameItemDelegate == null)) {
                this.onBeginRenameItemDelegate = new BeginOperationDelegate(this.OnBeginRenameItem);
            }
            if ((this.onEndRenameItemDelegate == null)) {
                this.onEndRenameItemDelegate = new EndOperationDelegate(this.OnEndRenameItem);
            }
            if ((this.onRenameItemCompletedDelegate == null)) {
                this.onRenameItemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenameItemCompleted);
            }
            base.InvokeAsync(this.onBeginRenameItemDelegate, new object[] {
                        id,
                        name}, this.onEndRenameItemDelegate, this.onRenameItemCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginRegisterProcess(string parentId, string name, string uri, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterProcess(parentId, name, uri, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IDiagnosticWebProxy.EndRegisterProcess(System.IAsyncResult result) {
            base.Channel.EndRegisterProcess(result);
        }
        
        private System.IAsyncResult OnBeginRegisterProcess(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string parentId = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            string uri = ((string)(inValues[2]));
            return ((IDiagnosticWebProxy)(this)).BeginRegisterProcess(parentId, name, uri, callback, asyncState);
        }
        
        private object[] OnEndRegisterProcess(System.IAsyncResult result) {
            ((IDiagnosticWebProxy)(this)).EndRegisterProcess(result);
            return null;
        }
        
        private void OnRegisterProcessCompleted(object state) {
            if ((this.RegisterProcessCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegisterProcessCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterProcessAsync(string parentId, string name, string uri) {
            this.RegisterProcessAsync(parentId, name, uri, null);
        }
        
        public void RegisterProcessAsync(string parentId, string name, string uri, object userState) {
            if ((this.onBeginRegisterProcessDelegate == null)) {
                this.onBeginRegisterProcessDelegate = new BeginOperationDelegate(this.OnBeginRegisterProcess);
            }
            if ((this.onEndRegisterProcessDelegate == null)) {
                this.onEndRegisterProcessDelegate = new EndOperationDelegate(this.OnEndRegisterProcess);
            }
            if ((this.onRegisterProcessCompletedDelegate == null)) {
                this.onRegisterProcessCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterProcessCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterProcessDelegate, new object[] {
                        parentId,
                        name,
                        uri}, this.onEndRegisterProcessDelegate, this.onRegisterProcessCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginCreateFolder(string name, string parentId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateFolder(name, parentId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IDiagnosticWebProxy.EndCreateFolder(System.IAsyncResult result) {
            base.Channel.EndCreateFolder(result);
        }
        
        private System.IAsyncResult OnBeginCreateFolder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            string parentId = ((string)(inValues[1]));
            return ((IDiagnosticWebProxy)(this)).BeginCreateFolder(name, parentId, callback, asyncState);
        }
        
        private object[] OnEndCreateFolder(System.IAsyncResult result) {
            ((IDiagnosticWebProxy)(this)).EndCreateFolder(result);
            return null;
        }
        
        private void OnCreateFolderCompleted(object state) {
            if ((this.CreateFolderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateFolderAsync(string name, string parentId) {
            this.CreateFolderAsync(name, parentId, null);
        }
        
        public void CreateFolderAsync(string name, string parentId, object userState) {
            if ((this.onBeginCreateFolderDelegate == null)) {
                this.onBeginCreateFolderDelegate = new BeginOperationDelegate(this.OnBeginCreateFolder);
            }
            if ((this.onEndCreateFolderDelegate == null)) {
                this.onEndCreateFolderDelegate = new EndOperationDelegate(this.OnEndCreateFolder);
            }
            if ((this.onCreateFolderCompletedDelegate == null)) {
                this.onCreateFolderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateFolderCompleted);
            }
            base.InvokeAsync(this.onBeginCreateFolderDelegate, new object[] {
                        name,
                        parentId}, this.onEndCreateFolderDelegate, this.onCreateFolderCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginReparentItem(string id, string parentId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReparentItem(id, parentId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IDiagnosticWebProxy.EndReparentItem(System.IAsyncResult result) {
            base.Channel.EndReparentItem(result);
        }
        
        private System.IAsyncResult OnBeginReparentItem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string parentId = ((string)(inValues[1]));
            return ((IDiagnosticWebProxy)(this)).BeginReparentItem(id, parentId, callback, asyncState);
        }
        
        private object[] OnEndReparentItem(System.IAsyncResult result) {
            ((IDiagnosticWebProxy)(this)).EndReparentItem(result);
            return null;
        }
        
        private void OnReparentItemCompleted(object state) {
            if ((this.ReparentItemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ReparentItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReparentItemAsync(string id, string parentId) {
            this.ReparentItemAsync(id, parentId, null);
        }
        
        public void ReparentItemAsync(string id, string parentId, object userState) {
            if ((this.onBeginReparentItemDelegate == null)) {
                this.onBeginReparentItemDelegate = new BeginOperationDelegate(this.OnBeginReparentItem);
            }
            if ((this.onEndReparentItemDelegate == null)) {
                this.onEndReparentItemDelegate = new EndOperationDelegate(this.OnEndReparentItem);
            }
            if ((this.onReparentItemCompletedDelegate == null)) {
                this.onReparentItemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReparentItemCompleted);
            }
            base.InvokeAsync(this.onBeginReparentItemDelegate, new object[] {
                        id,
                        parentId}, this.onEndReparentItemDelegate, this.onReparentItemCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginGetMessages(LogQuery query, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMessages(query, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DiagnosticMsg> IDiagnosticWebProxy.EndGetMessages(System.IAsyncResult result) {
            return base.Channel.EndGetMessages(result);
        }
        
        private System.IAsyncResult OnBeginGetMessages(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LogQuery query = ((LogQuery)(inValues[0]));
            return ((IDiagnosticWebProxy)(this)).BeginGetMessages(query, callback, asyncState);
        }
        
        private object[] OnEndGetMessages(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<DiagnosticMsg> retVal = ((IDiagnosticWebProxy)(this)).EndGetMessages(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMessagesCompleted(object state) {
            if ((this.GetMessagesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMessagesCompleted(this, new GetMessagesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMessagesAsync(LogQuery query) {
            this.GetMessagesAsync(query, null);
        }
        
        public void GetMessagesAsync(LogQuery query, object userState) {
            if ((this.onBeginGetMessagesDelegate == null)) {
                this.onBeginGetMessagesDelegate = new BeginOperationDelegate(this.OnBeginGetMessages);
            }
            if ((this.onEndGetMessagesDelegate == null)) {
                this.onEndGetMessagesDelegate = new EndOperationDelegate(this.OnEndGetMessages);
            }
            if ((this.onGetMessagesCompletedDelegate == null)) {
                this.onGetMessagesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMessagesCompleted);
            }
            base.InvokeAsync(this.onBeginGetMessagesDelegate, new object[] {
                        query}, this.onEndGetMessagesDelegate, this.onGetMessagesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginExecuteOperation(string id, string path, string operation, System.Collections.ObjectModel.ObservableCollection<string> arguments, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExecuteOperation(id, path, operation, arguments, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OperationResponse IDiagnosticWebProxy.EndExecuteOperation(System.IAsyncResult result) {
            return base.Channel.EndExecuteOperation(result);
        }
        
        private System.IAsyncResult OnBeginExecuteOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string path = ((string)(inValues[1]));
            string operation = ((string)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<string> arguments = ((System.Collections.ObjectModel.ObservableCollection<string>)(inValues[3]));
            return ((IDiagnosticWebProxy)(this)).BeginExecuteOperation(id, path, operation, arguments, callback, asyncState);
        }
        
        private object[] OnEndExecuteOperation(System.IAsyncResult result) {
            OperationResponse retVal = ((IDiagnosticWebProxy)(this)).EndExecuteOperation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExecuteOperationCompleted(object state) {
            if ((this.ExecuteOperationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExecuteOperationCompleted(this, new ExecuteOperationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExecuteOperationAsync(string id, string path, string operation, System.Collections.ObjectModel.ObservableCollection<string> arguments) {
            this.ExecuteOperationAsync(id, path, operation, arguments, null);
        }
        
        public void ExecuteOperationAsync(string id, string path, string operation, System.Collections.ObjectModel.ObservableCollection<string> arguments, object userState) {
            if ((this.onBeginExecuteOperationDelegate == null)) {
                this.onBeginExecuteOperationDelegate = new BeginOperationDelegate(this.OnBeginExecuteOperation);
            }
            if ((this.onEndExecuteOperationDelegate == null)) {
                this.onEndExecuteOperationDelegate = new EndOperationDelegate(this.OnEndExecuteOperation);
            }
            if ((this.onExecuteOperationCompletedDelegate == null)) {
                this.onExecuteOperationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExecuteOperationCompleted);
            }
            base.InvokeAsync(this.onBeginExecuteOperationDelegate, new object[] {
                        id,
                        path,
                        operation,
                        arguments}, this.onEndExecuteOperationDelegate, this.onExecuteOperationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiagnosticWebProxy.BeginSetProperty(string id, string path, string value, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetProperty(id, path, value, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OperationResponse IDiagnosticWebProxy.EndSetProperty(System.IAsyncResult result) {
            return base.Channel.EndSetProperty(result);
        }
        
        private System.IAsyncResult OnBeginSetProperty(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string path = ((string)(inValues[1]));
            string value = ((string)(inValues[2]));
            return ((IDiagnosticWebProxy)(this)).BeginSetProperty(id, path, value, callback, asyncState);
        }
        
        private object[] OnEndSetProperty(System.IAsyncResult result) {
            OperationResponse retVal = ((IDiagnosticWebProxy)(this)).EndSetProperty(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetPropertyCompleted(object state) {
            if ((this.SetPropertyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetPropertyCompleted(this, new SetPropertyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetPropertyAsync(string id, string path, string value) {
            this.SetPropertyAsync(id, path, value, null);
        }
        
        public void SetPropertyAsync(string id, string path, string value, object userState) {
            if ((this.onBeginSetPropertyDelegate == null)) {
                this.onBeginSetPropertyDelegate = new BeginOperationDelegate(this.OnBeginSetProperty);
            }
            if ((this.onEndSetPropertyDelegate == null)) {
                this.onEndSetPropertyDelegate = new EndOperationDelegate(this.OnEndSetProperty);
            }
            if ((this.onSetPropertyCompletedDelegate == null)) {
                this.onSetPropertyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetPropertyCompleted);
            }
            base.InvokeAsync(this.onBeginSetPropertyDelegate, new object[] {
                        id,
                        path,
                        value}, this.onEndSetPropertyDelegate, this.onSetPropertyCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IDiagnosticWebProxy CreateChannel() {
            return new DiagnosticWebProxyClientChannel(this);
        }
        
        private class DiagnosticWebProxyClientChannel : ChannelBase<IDiagnosticWebProxy>, IDiagnosticWebProxy {
            
            public DiagnosticWebProxyClientChannel(System.ServiceModel.ClientBase<IDiagnosticWebProxy> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetDiagnostics(string id, string context, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = context;
                System.IAsyncResult _result = base.BeginInvoke("GetDiagnostics", _args, callback, asyncState);
                return _result;
            }
            
            public DiagProxyResponse EndGetDiagnostics(System.IAsyncResult result) {
                object[] _args = new object[0];
                DiagProxyResponse _result = ((DiagProxyResponse)(base.EndInvoke("GetDiagnostics", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetApplicationConfig(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetApplicationConfig", _args, callback, asyncState);
                return _result;
            }
            
            public DiagFolder EndGetApplicationConfig(System.IAsyncResult result) {
                object[] _args = new object[0];
                DiagFolder _result = ((DiagFolder)(base.EndInvoke("GetApplicationConfig", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteItem(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("DeleteItem", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteItem(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteItem", _args, result);
            }
            
            public System.IAsyncResult BeginRenameItem(string id, string name, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = name;
                System.IAsyncResult _result = base.BeginInvoke("RenameItem", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRenameItem(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RenameItem", _args, result);
            }
            
            public System.IAsyncResult BeginRegisterProcess(string parentId, string name, string uri, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = parentId;
                _args[1] = name;
                _args[2] = uri;
                System.IAsyncResult _result = base.BeginInvoke("RegisterProcess", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRegisterProcess(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RegisterProcess", _args, result);
            }
            
            public System.IAsyncResult BeginCreateFolder(string name, string parentId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = name;
                _args[1] = parentId;
                System.IAsyncResult _result = base.BeginInvoke("CreateFolder", _args, callback, asyncState);
                return _result;
            }
            
            public void EndCreateFolder(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("CreateFolder", _args, result);
            }
            
            public System.IAsyncResult BeginReparentItem(string id, string parentId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = parentId;
                System.IAsyncResult _result = base.BeginInvoke("ReparentItem", _args, callback, asyncState);
                return _result;
            }
            
            public void EndReparentItem(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ReparentItem", _args, result);
            }
            
            public System.IAsyncResult BeginGetMessages(LogQuery query, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = query;
                System.IAsyncResult _result = base.BeginInvoke("GetMessages", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<DiagnosticMsg> EndGetMessages(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<DiagnosticMsg> _result = ((System.Collections.ObjectModel.ObservableCollection<DiagnosticMsg>)(base.EndInvoke("GetMessages", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginExecuteOperation(string id, string path, string operation, System.Collections.ObjectModel.ObservableCollection<string> arguments, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = id;
                _args[1] = path;
                _args[2] = operation;
                _args[3] = arguments;
                System.IAsyncResult _result = base.BeginInvoke("ExecuteOperation", _args, callback, asyncState);
                return _result;
            }
            
            public OperationResponse EndExecuteOperation(System.IAsyncResult result) {
                object[] _args = new object[0];
                OperationResponse _result = ((OperationResponse)(base.EndInvoke("ExecuteOperation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetProperty(string id, string path, string value, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = path;
                _args[2] = value;
                System.IAsyncResult _result = base.BeginInvoke("SetProperty", _args, callback, asyncState);
                return _result;
            }
            
            public OperationResponse EndSetProperty(System.IAsyncResult result) {
                object[] _args = new object[0];
                OperationResponse _result = ((OperationResponse)(base.EndInvoke("SetProperty", _args, result)));
                return _result;
            }
        }
    }
}
