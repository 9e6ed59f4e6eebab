/*
 * Data contract carrying a list of diagnostic messages, together with an exception message and an
 * exception detail string.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DiagnosticExplorer
{

	[DataContract(Namespace = Const.Namespace)]
	public class RetroDiagResponse
	{
		[DataMember] public IList<DiagnosticMsg> Messages { get; set; }
		[DataMember] public string ExceptionMessage { get; set; }
		[DataMember] public string ExceptionDetail { get; set; }
	}

}
