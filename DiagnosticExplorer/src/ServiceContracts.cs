/*
 * WCF contracts of the tool. IDiagnosticService is implemented by DiagnosticService and hosted in
 * each process. DiagnosticHostingService calls IRegistrationService to announce and withdraw that
 * host's address. ILogWriter takes DiagnosticMsg values in, and ILogReader returns them for a
 * LogQuery.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace DiagnosticExplorer
{
	[ServiceContract(Namespace = Const.Namespace)]
	public interface IDiagnosticService
	{
		[OperationContract]
		DiagnosticResponse GetDiagnostics(string context);

		[OperationContract]
		DiagnosticResponse GetProperties();

		[OperationContract]
		OperationResponse ExecuteOperation(string path, string operation, string[] arguments);

		[OperationContract]
		OperationResponse SetProperty(string path, string value);
	}

	[ServiceContract(Namespace = Const.Namespace)]
	public interface IRegistrationService
	{
		[OperationContract]
		RegistrationResponse Register(Registration registration);

		[OperationContract]
		void Deregister(Registration registration);
	}

	[ServiceContract(Namespace = Const.Namespace)]
	public interface ILogWriter
	{
		[OperationContract]
		void WriteMessage(DiagnosticMsg msg);
	}

	[ServiceContract(Namespace = Const.Namespace)]
	public interface ILogReader
	{
		[OperationContract]
		IList<DiagnosticMsg> GetMessages(LogQuery query);
	}
}
