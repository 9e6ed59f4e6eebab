/*
 * Adds the registry id and endpoint URI of the process a reply came from to the diagnostic
 * response, so a web caller can tell which monitored process answered.
 */
using System;
using System.Runtime.Serialization;

namespace DiagnosticExplorer
{
    [DataContract(Namespace = Const.Namespace)]
    public class DiagProxyResponse : DiagnosticResponse {

        public DiagProxyResponse() {
        }

        /// <summary>
        /// Takes over the six response fields of an existing reply. Id and Uri are left unset for
        /// the caller to fill in.
        /// </summary>
        public DiagProxyResponse(DiagnosticResponse response) {
            PropertyBags = response.PropertyBags;
            Events = response.Events;
            OperationSets = response.OperationSets;
            Context = response.Context;
            ExceptionMessage = response.ExceptionMessage;
            ExceptionDetail = response.ExceptionDetail;
        }

        [DataMember]
        public String Id { get; set; }

        [DataMember]
        public String Uri { get; set; }
    }
}
