/*
 * A simple name and URI pair, set through the two-argument constructor or through the properties.
 */
namespace DiagnosticExplorer.Silverlight
{
    public class DiagServiceInfo
    {
        public DiagServiceInfo()
        {
        }

        public DiagServiceInfo(string name, string uri)
        {
            Name = name;
            Uri = uri;
        }

        public string Name { get; set; }
        public string Uri { get; set; }
    }
}
