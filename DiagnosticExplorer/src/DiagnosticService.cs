/*
 * Forwards each IDiagnosticService call to DiagnosticManager. GetProperties is GetDiagnostics with
 * a null context.
 */
using System;

namespace DiagnosticExplorer
{
	/// <summary>
	/// Answers IDiagnosticService from DiagnosticManager; a failure is answered as an error
	/// response, never thrown to the caller.
	/// </summary>
	public class DiagnosticService : IDiagnosticService
	{
		public DiagnosticResponse GetDiagnostics(string context)
		{
			return DiagnosticManager.GetDiagnostics(context);
		}

		public DiagnosticResponse GetProperties()
		{
			return DiagnosticManager.GetDiagnostics(null);
		}

		public OperationResponse ExecuteOperation(string path, string operation, string[] arguments)
		{
			return Answer(() => DiagnosticManager.ExecuteOperation(path, operation, arguments));
		}

		public OperationResponse SetProperty(string path, string value)
		{
			return Answer(() => DiagnosticManager.SetProperty(path, value));
		}

		/// <summary>
		/// Any exception from the action gives IsSuccess false, with its Message as ErrorMessage
		/// and its full ToString text, stack trace included, as ErrorDetail. Otherwise IsSuccess is
		/// true.
		/// </summary>
		private static OperationResponse Answer(Action action)
		{
			try
			{
				action();
				return new OperationResponse { IsSuccess = true };
			}
			catch (Exception e)
			{
				return OperationResponse.Error(e.Message, e.ToString());
			}
		}
	}
}
