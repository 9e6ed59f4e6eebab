/*
 * Data that DiagnosticHostingService sends to IRegistrationService, giving how to reach this
 * process's diagnostic endpoint, and the reply saying when to register again.
 */
using System;
using System.Runtime.Serialization;

namespace DiagnosticExplorer
{
	[DataContract(Namespace = Const.Namespace)]
	public class Registration
	{
		[DataMember] public string ProcessName { get; set; }
		[DataMember] public string InstanceName { get; set; }
		[DataMember] public string Uri { get; set; }
		[DataMember] public int ProcessId { get; set; }
		[DataMember] public string UserName { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class RegistrationResponse
	{
		[DataMember] public TimeSpan RenewTime { get; set; }
	}
}
