#pragma warning disable 1591

namespace DiagnosticExplorer.Silverlight
{
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    
    
    /// <summary>
    /// Contains application-specific context information for a particular user and session.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext"/> class.
        /// </summary>
        public WebContext()
        {
        }
		
		/// <summary>
        /// Gets the current <see cref="WebContext"/>.
        /// </summary>
        public static new WebContext Current
        {
            get
            {
                // Hides the base property to return this context typed. The cast fails if the
                // current context is of another type.
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
