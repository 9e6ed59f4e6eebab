/*
 * Exposes most Diagnostics operations to browser script as GET requests, each forwarding its
 * arguments unchanged. ExecuteOperation and SetProperty are not exposed here. The tree and
 * counters live in static state, so every service instance sees the same folders and processes.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Web.SessionState;

namespace DiagnosticExplorer.Web {
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "")]
    public class DiagnosticsAjax {

        /// <summary>
        /// Each service instance holds its own Diagnostics object, but the static constructor that
        /// loads the tree runs only once.
        /// </summary>
        private Diagnostics _diagnostics = new Diagnostics();

        /// <summary>
        /// As WebGet operations these take their arguments from the query string, so tree changes
        /// such as DeleteItem are also plain GET requests.
        /// </summary>
        [OperationContract]
        [WebGet]
        public DiagProxyResponse GetDiagnostics(string id, string context) {
            return _diagnostics.GetDiagnostics(id, context);
        }

        [WebGet]
        [OperationContract]
        public void CreateFolder(string name, string parentId) {
            _diagnostics.CreateFolder(name, parentId);
        }

        [OperationContract]
        [WebGet]
        public void ReparentItem(string id, string parentId) {
            _diagnostics.ReparentItem(id, parentId);
        }

        [WebGet]
        [OperationContract]
        public void DeleteItem(string id) {
            _diagnostics.DeleteItem(id);
        }

        [OperationContract]
        [WebGet]
        public void RegisterProcess(string parentId, string name, string uri) {
            _diagnostics.RegisterProcess(parentId, name, uri);
        }

        [WebGet]
        [OperationContract]
        public void RenameItem(string id, string name) {
            _diagnostics.RenameItem(id, name);
        }

        [OperationContract]
        [WebGet]
        public DiagFolder GetApplicationConfig() {
            return _diagnostics.GetApplicationConfig();
        }

        [OperationContract]
        [WebGet]
        public System.Collections.Generic.IList<DiagnosticMsg> GetMessages(LogQuery request) {
            return _diagnostics.GetMessages(request);
        }
    }

}
