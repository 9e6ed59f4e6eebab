using System;
using System.Collections.Generic;
using System.Linq;

namespace DiagnosticExplorer.Common
{
	public static class PropertyExtensions
	{
		/// <summary>
		/// Returns null when no property has that name; names are matched ignoring case.
		/// </summary>
		public static Property FindByName(this IEnumerable<Property> properties, string name)
		{
			return properties.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.CurrentCultureIgnoreCase));
		}
	}
}
