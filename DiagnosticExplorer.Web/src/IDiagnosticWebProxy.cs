/*
 * Defines the WCF contract that Diagnostics implements. It covers reading one process's
 * diagnostics and the folder tree, editing that tree, querying logs, and forwarding operations and
 * property changes to a monitored process.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace DiagnosticExplorer {
    /// <summary>
    /// Provides cross domain access to IDiagnosticService and access to configuration data.
    /// </summary>
    [ServiceContract(Namespace = Const.Namespace)]
    public interface IDiagnosticWebProxy {
        /// <summary>
        /// The id must name a registered process. Failures come back in the response's
        /// ExceptionMessage rather than as faults.
        /// </summary>
        [OperationContract]
        DiagProxyResponse GetDiagnostics(string id, string context);
        [OperationContract]
        DiagFolder GetApplicationConfig();
        [OperationContract]
        void DeleteItem(string id);
        [OperationContract]
        void RenameItem(string id, string name);
        [OperationContract]
        void RegisterProcess(string parentId, string name, string uri);
        /// <summary>
        /// Note the argument order: the name comes first and the parent second, the reverse of
        /// RegisterProcess.
        /// </summary>
        [OperationContract]
        void CreateFolder(string name, string parentId);
        [OperationContract]
        void ReparentItem(string id, string parentId);
        [OperationContract]
        System.Collections.Generic.IList<DiagnosticMsg> GetMessages(LogQuery query);
        [OperationContract]
        OperationResponse ExecuteOperation(string id, string path, string operation, string[] arguments);
        [OperationContract]
        OperationResponse SetProperty(string id, string path, string value);
    }
}
