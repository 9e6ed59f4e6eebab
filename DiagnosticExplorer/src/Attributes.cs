using System;

namespace DiagnosticExplorer
{
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyAttribute : Attribute
	{
		public string Category { get; set; }
	}

	/// <summary>
	/// Marks a RateCounter property; its total and its rate are exposed as ExposeTotal and
	/// ExposeRate say.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class RatePropertyAttribute : Attribute
	{
		public string Category { get; set; }
		public bool ExposeTotal { get; set; }
		public bool ExposeRate { get; set; }
	}

	/// <summary>
	/// With AttributedPropertiesOnly only the properties marked [Property] or [RateProperty] are
	/// exposed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class DiagnosticClassAttribute : Attribute
	{
		public bool AttributedPropertiesOnly { get; set; }
	}
}
