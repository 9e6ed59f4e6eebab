/*
 * A WCF client proxy for IDiagnosticService that forwards each service call unchanged over the
 * channel that ClientBase builds. The constructors choose the endpoint from a configuration name,
 * from a configuration name plus an address, or from an explicit binding and address. Each call
 * runs on Channel, so faults and communication errors from the service reach the caller.
 */
using System.ServiceModel;

namespace DiagnosticExplorer
{
	public class DiagnosticClient : ClientBase<IDiagnosticService>, IDiagnosticService
	{
		public DiagnosticClient() {}
		public DiagnosticClient(string endpointConfigurationName) : base(endpointConfigurationName) {}
		public DiagnosticClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) {}
		public DiagnosticClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) {}
		public DiagnosticClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {}

		#region IDiagnosticService Members

		public DiagnosticResponse GetDiagnostics(string context)
		{
			return Channel.GetDiagnostics(context);
		}

		public DiagnosticResponse GetProperties()
		{
			return Channel.GetProperties();
		}

		public OperationResponse ExecuteOperation(string path, string operation, string[] arguments)
		{
			return Channel.ExecuteOperation(path, operation, arguments);
		}

		public OperationResponse SetProperty(string path, string value)
		{
			return Channel.SetProperty(path, value);
		}

		#endregion
	}
	
}
