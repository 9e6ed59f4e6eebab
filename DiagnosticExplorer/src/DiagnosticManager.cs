/*
 * Keeps a lock-guarded list of registrations keyed by category and name, and answers the
 * diagnostic service from it. GetDiagnostics reads every registration into one response.
 * SetProperty and ExecuteOperation find a registration by the first two parts of a '|'-separated
 * path, convert text with TypeDescriptor converters and call into it by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace DiagnosticExplorer
{
	/// <summary>
	/// Holds the objects and types a process exposes; each registration answers as one property
	/// bag, its public methods as the bag's operation set.
	/// </summary>
	public static class DiagnosticManager
	{
		private static readonly object _lock = new object();
		private static readonly List<DiagnosticTarget> _targets = new List<DiagnosticTarget>();

		static DiagnosticManager()
		{
			// Runs before any other member is used, so every process exposes its PID under
			// "System|Environment". The nested class is private, but its property is public and
			// static, which is what a type registration reads.
			Register(typeof(ProcessEnvironment), "Environment", "System");
		}

		/// <summary>
		/// Exposes the public properties and methods of the object; a registration with the same
		/// category and name replaces the earlier one.
		/// </summary>
		public static void Register(object target, string name, string category)
		{
			Add(new DiagnosticTarget(target, target.GetType(), name, category));
		}

		/// <summary>
		/// Exposes the public static properties and methods of the type.
		/// </summary>
		public static void Register(Type type, string name, string category)
		{
			Add(new DiagnosticTarget(null, type, name, category));
		}

		private static void Add(DiagnosticTarget target)
		{
			lock (_lock)
			{
				// Category and name are compared case-sensitively, so registering "Example" under
				// "Examples" twice leaves only the second object.
				_targets.RemoveAll(x => x.Category == target.Category && x.Name == target.Name);
				_targets.Add(target);
			}
		}

		private static DiagnosticTarget[] Targets
		{
			// Returns a copy, so callers can enumerate and reflect over targets without holding
			// the lock.
			get { lock (_lock) return _targets.ToArray(); }
		}

		internal static DiagnosticResponse GetDiagnostics(string context)
		{
			var response = new DiagnosticResponse
			{
				PropertyBags = new List<PropertyBag>(),
				Events = new List<EventResponse>(),
				OperationSets = new List<OperationSet>(),
				Context = context
			};
			foreach (var target in Targets)
			{
				// Values are read flat into Properties, and Categories stays null here.
				var bag = new PropertyBag { Category = target.Category, Name = target.Name, Properties = target.GetProperties() };
				var operations = target.GetOperations();
				if (operations.Count > 0)
				{
					// The set's id is the target path, for example "Examples|Example", and the bag
					// points to the set by that id.
					bag.OperationSet = target.Path;
					response.OperationSets.Add(new OperationSet { Id = target.Path, Operations = operations });
				}
				response.PropertyBags.Add(bag);
			}
			return response;
		}

		/// <summary>
		/// The path is "Category|Name|SubCategory|Property", as the client builds it.
		/// </summary>
		internal static void SetProperty(string path, string value)
		{
			// For "Examples|Example|Main|Greeting", the target is found from the first two parts
			// and the property from the fourth.
			var parts = path.Split('|');
			if (parts.Length != 4)
				throw new ArgumentException(string.Format("'{0}' is not a property path", path));
			var target = FindTarget(parts);
			var property = target.FindProperty(parts[3]);
			if (property == null || !DiagnosticTarget.CanSet(property))
				throw new ArgumentException(string.Format("No settable property at '{0}'", path));
			// For an Int32 property, "42" becomes 42. Text that the converter rejects throws, and
			// DiagnosticService turns that into an error response.
			var converted = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromString(value);
			property.SetValue(target.Target, converted, null);
		}

		internal static void ExecuteOperation(string path, string operation, string[] arguments)
		{
			var target = FindTarget(path.Split('|'));
			var method = target.GetMethods().FirstOrDefault(x => DiagnosticTarget.GetSignature(x) == operation);
			if (method == null)
				throw new ArgumentException(string.Format("No operation '{0}' at '{1}'", operation, path));
			var parameters = method.GetParameters();
			// A null argument array counts as no arguments, so parameterless operations can be
			// called with null.
			arguments = arguments ?? new string[0];
			if (arguments.Length != parameters.Length)
				throw new ArgumentException(string.Format("'{0}' takes {1} arguments, not {2}", operation, parameters.Length, arguments.Length));
			var values = parameters
				.Select((p, i) => TypeDescriptor.GetConverter(p.ParameterType).ConvertFromString(arguments[i]))
				.ToArray();
			try
			{
				method.Invoke(target.Target, values);
			}
			catch (TargetInvocationException e)
			{
				// Unwraps the reflection wrapper so that the response carries the method's own
				// message.
				throw e.InnerException;
			}
		}

		private static DiagnosticTarget FindTarget(string[] parts)
		{
			var target = parts.Length < 2 ? null : Targets.FirstOrDefault(x => x.Category == parts[0] && x.Name == parts[1]);
			if (target == null)
				throw new ArgumentException(string.Format("No diagnostics registered at '{0}'", string.Join("|", parts)));
			return target;
		}

		private static class ProcessEnvironment
		{
			public static int PID
			{
				get { return Process.GetCurrentProcess().Id; }
			}
		}
	}
}
