/*
 * Data contracts for the logging side. DiagnosticMsg is one logged message as ILogWriter receives
 * it and ILogReader returns it. LogQuery holds the filters of a read: a date range, machine,
 * process, user and message text, a lowest severity and a record limit.
 */
using System;
using System.Runtime.Serialization;

namespace DiagnosticExplorer
{
	[DataContract(Namespace = Const.Namespace)]
	public class DiagnosticMsg
	{
		[DataMember] public DateTime Date { get; set; }
		[DataMember] public string Category { get; set; }
		[DataMember] public int Level { get; set; }
		[DataMember] public string Process { get; set; }
		[DataMember] public string User { get; set; }
		[DataMember] public string Machine { get; set; }
		[DataMember] public string Message { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class LogQuery
	{
		[DataMember] public DateTime StartDate { get; set; }
		[DataMember] public DateTime EndDate { get; set; }
		[DataMember] public string Machine { get; set; }
		[DataMember] public string Process { get; set; }
		[DataMember] public string User { get; set; }
		[DataMember] public string Message { get; set; }
		[DataMember] public int MinSeverity { get; set; }
		[DataMember] public int MaxRecords { get; set; }
	}
}
