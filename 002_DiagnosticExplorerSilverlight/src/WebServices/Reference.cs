#pragma warning disable 1591

namespace DiagnosticExplorer.Silverlight.WebServices {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://diagnosticexplorer.com/2010", ConfigurationName="WebServices.IDiagnosticWebProxy")]
    public interface IDiagnosticWebProxy {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/GetDiagnostics", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/GetDiagnosticsResponse")]
        System.IAsyncResult BeginGetDiagnostics(string id, string context, System.AsyncCallback callback, object asyncState);
        
        DiagnosticExplorer.Silverlight.WebServices.DiagProxyResponse EndGetDiagnostics(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/GetApplicationConfig", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/GetApplicationConfigResponse")]
        System.IAsyncResult BeginGetApplicationConfig(System.AsyncCallback callback, object asyncState);
        
        DiagnosticExplorer.Silverlight.WebServices.DiagFolder EndGetApplicationConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/DeleteItem", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/DeleteItemResponse")]
        System.IAsyncResult BeginDeleteItem(string id, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteItem(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/RenameItem", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/RenameItemResponse")]
        System.IAsyncResult BeginRenameItem(string id, string name, System.AsyncCallback callback, object asyncState);
        
        void EndRenameItem(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/RegisterProcess", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/RegisterProcessResponse")]
        System.IAsyncResult BeginRegisterProcess(string parentId, string name, string uri, System.AsyncCallback callback, object asyncState);
        
        void EndRegisterProcess(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/CreateFolder", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/CreateFolderResponse")]
        System.IAsyncResult BeginCreateFolder(string name, string parentId, System.AsyncCallback callback, object asyncState);
        
        void EndCreateFolder(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/ReparentItem", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/ReparentItemResponse")]
        System.IAsyncResult BeginReparentItem(string id, string parentId, System.AsyncCallback callback, object asyncState);
        
        void EndReparentItem(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/GetMessages", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/GetMessagesResponse")]
        System.IAsyncResult BeginGetMessages(DiagnosticExplorer.Silverlight.WebServices.LogQuery query, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<DiagnosticExplorer.Silverlight.WebServices.DiagnosticMsg> EndGetMessages(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/ExecuteOperation", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/ExecuteOperationResponse")]
        System.IAsyncResult BeginExecuteOperation(string id, string path, string operation, System.Collections.ObjectModel.ObservableCollection<string> arguments, System.AsyncCallback callback, object asyncState);
        
        DiagnosticExplorer.Silverlight.WebServices.OperationResponse EndExecuteOperation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/SetProperty", ReplyAction="http://diagnosticexplorer.com/2010/IDiagnosticWebProxy/SetPropertyResponse")]
        System.IAsyncResult BeginSetProperty(string id, string path, string value, System.AsyncCallback callback, object asyncState);
        
        DiagnosticExplorer.Silverlight.WebServices.OperationResponse EndSetProperty(System.IAsyncResult result);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineState", Namespace="http://diagnosticexplorer.com/2010")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum OnlineState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NA = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 3,
    }
}

#pragma warning restore 1591
