/*
 * XML namespace that every data and service contract here declares.
 */
namespace DiagnosticExplorer
{
	public static class Const
	{
		public const string Namespace = "http://diagnosticexplorer.com/2010";
	}
}
