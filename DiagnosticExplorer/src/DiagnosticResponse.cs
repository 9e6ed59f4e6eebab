/*
 * Data contracts of IDiagnosticService replies. A DiagnosticResponse lists property bags, event
 * sinks and operation sets. Bags, categories and properties name an operation set only by its Id,
 * so a reader resolves them against OperationSets. OperationResponse reports whether a property
 * set or an operation call succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace DiagnosticExplorer
{
	[DataContract(Namespace = Const.Namespace)]
	public class DiagnosticResponse
	{
		[DataMember] public List<PropertyBag> PropertyBags { get; set; }
		/// <summary>
		/// DiagnosticManager.GetDiagnostics leaves this an empty list.
		/// </summary>
		[DataMember] public List<EventResponse> Events { get; set; }
		[DataMember] public List<OperationSet> OperationSets { get; set; }
		/// <summary>
		/// Echoes the context string that the caller passed to GetDiagnostics.
		/// </summary>
		[DataMember] public string Context { get; set; }
		[DataMember] public string ExceptionMessage { get; set; }
		[DataMember] public string ExceptionDetail { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class PropertyBag
	{
		[DataMember] public string Category { get; set; }
		[DataMember] public string Name { get; set; }
		/// <summary>
		/// Id of an entry in the response's OperationSets. DiagnosticManager sets it to
		/// "Category|Name" only when the target has operations.
		/// </summary>
		[DataMember] public string OperationSet { get; set; }
		[DataMember] public List<Category> Categories { get; set; }
		[DataMember] public List<Property> Properties { get; set; }

		/// <summary>
		/// Files the property under the category of that name, creating the category when it is
		/// not there yet.
		/// </summary>
		public void AddProperty(Property property, string categoryName)
		{
			// Created on first use, so a bag filled without AddProperty keeps Categories null.
			if (Categories == null)
				Categories = new List<Category>();

			// Names match exactly and case-sensitively. A null name matches a category whose Name
			// is null, so uncategorised properties share one category.
			var category = Categories.FirstOrDefault(x => x.Name == categoryName);
			if (category == null)
			{
				category = new Category { Name = categoryName, Properties = new List<Property>() };
				Categories.Add(category);
			}
			category.Properties.Add(property);
		}
	}

	[DataContract(Namespace = Const.Namespace)]
	public class Category
	{
		[DataMember] public string Name { get; set; }
		[DataMember] public string OperationSet { get; set; }
		[DataMember] public List<Property> Properties { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class Property
	{
		[DataMember] public string Name { get; set; }
		[DataMember] public string Value { get; set; }
		[DataMember] public string Category { get; set; }
		[DataMember] public string Description { get; set; }
		/// <summary>
		/// True when the property has a public setter and its type converts from text, as
		/// DiagnosticTarget.CanSet decides.
		/// </summary>
		[DataMember] public bool CanSet { get; set; }
		[DataMember] public string OperationSet { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class OperationSet
	{
		[DataMember] public string Id { get; set; }
		[DataMember] public List<Operation> Operations { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class Operation
	{
		/// <summary>
		/// Text such as "Void Add(Int32 amount)". ExecuteOperation matches it character for
		/// character to pick the method.
		/// </summary>
		[DataMember] public string Signature { get; set; }
		[DataMember] public List<OperationParameter> Parameters { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class OperationParameter
	{
		[DataMember] public string Name { get; set; }
		/// <summary>
		/// The parameter type's short name, such as "Int32", without its namespace.
		/// </summary>
		[DataMember] public string Type { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class OperationResponse
	{
		[DataMember] public bool IsSuccess { get; set; }
		[DataMember] public string ErrorMessage { get; set; }
		[DataMember] public string ErrorDetail { get; set; }

		public static OperationResponse Error(string message)
		{
			// ErrorDetail is left null.
			return Error(message, null);
		}

		public static OperationResponse Error(string message, string detail)
		{
			return new OperationResponse { IsSuccess = false, ErrorMessage = message, ErrorDetail = detail };
		}
	}

	[DataContract(Namespace = Const.Namespace)]
	public class EventResponse
	{
		[DataMember] public string Category { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public List<SystemEvent> Events { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public class SystemEvent
	{
		[DataMember] public int Id { get; set; }
		[DataMember] public DateTime Date { get; set; }
		[DataMember] public string Message { get; set; }
		[DataMember] public string Detail { get; set; }
		[DataMember] public EventSeverity Severity { get; set; }
	}

	[DataContract(Namespace = Const.Namespace)]
	public enum EventSeverity
	{
		[EnumMember] Low,
		[EnumMember] Medium,
		[EnumMember] High
	}
}
