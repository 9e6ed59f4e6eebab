/*
 * Enumerations for how a process was registered and whether it is reachable, sent as data-contract
 * enum members.
 */
using System.Runtime.Serialization;

namespace DiagnosticExplorer
{
	[DataContract(Namespace = Const.Namespace)]
	public enum RegistrationMode
	{
		[EnumMember] NA,
		[EnumMember] Manual,
		[EnumMember] Auto
	}

	[DataContract(Namespace = Const.Namespace)]
	public enum OnlineState
	{
		[EnumMember] NA,
		[EnumMember] Unknown,
		[EnumMember] Online,
		[EnumMember] Offline
	}
}
