/*
 * Reads one registration by reflection. Exposed public properties become Property values, and
 * declared public methods whose parameters all convert from text become Operations. Whether
 * instance or static members are read depends only on Target being null. The same filters serve
 * both reading and the manager's set and invoke calls, so what is listed is what can be changed or
 * called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace DiagnosticExplorer
{
	/// <summary>
	/// One registration of DiagnosticManager: an object, or a type whose static members are read.
	/// </summary>
	internal class DiagnosticTarget
	{
		public DiagnosticTarget(object target, Type type, string name, string category)
		{
			Target = target;
			Type = type;
			Name = name;
			Category = category;
		}

		public object Target { get; private set; }
		public Type Type { get; private set; }
		public string Name { get; private set; }
		public string Category { get; private set; }

		public string Path
		{
			get { return Category + "|" + Name; }
		}

		private BindingFlags Flags
		{
			// A null Target is a type registration, so only static members are read; otherwise
			// only instance members are read.
			get { return BindingFlags.Public | (Target == null ? BindingFlags.Static : BindingFlags.Instance); }
		}

		private IEnumerable<PropertyInfo> GetExposedProperties()
		{
			var classAttribute = (DiagnosticClassAttribute)Attribute.GetCustomAttribute(Type, typeof(DiagnosticClassAttribute));
			bool attributedOnly = classAttribute != null && classAttribute.AttributedPropertiesOnly;
			// Write-only and indexed properties are left out, since neither can be read without
			// more input.
			return Type.GetProperties(Flags)
				.Where(x => x.GetGetMethod() != null && x.GetIndexParameters().Length == 0)
				.Where(x => !attributedOnly || x.IsDefined(typeof(PropertyAttribute), true) || x.IsDefined(typeof(RatePropertyAttribute), true));
		}

		public PropertyInfo FindProperty(string name)
		{
			return GetExposedProperties().FirstOrDefault(x => x.Name == name);
		}

		public List<Property> GetProperties()
		{
			var result = new List<Property>();
			foreach (var info in GetExposedProperties())
			{
				object value;
				try
				{
					// A getter that throws shows its innermost exception's message as the value,
					// so one bad property does not fail the whole read.
					value = info.GetValue(Target, null);
				}
				catch (Exception e)
				{
					value = e.GetBaseException().Message;
				}

				var counter = value as RateCounter;
				// Checked on the declared type, so a counter property that is null, or whose
				// getter threw, still gives its entries, with null values.
				if (typeof(RateCounter).IsAssignableFrom(info.PropertyType))
				{
					// Without [RateProperty], both entries are exposed. A property Hits gives
					// "Hits" with the total and "HitsRate" with the rate, where 2.5 per second
					// shows as "2.5" and 1/3 as "0.33".
					var rate = (RatePropertyAttribute)Attribute.GetCustomAttribute(info, typeof(RatePropertyAttribute))
						?? new RatePropertyAttribute { ExposeTotal = true, ExposeRate = true };
					if (rate.ExposeTotal)
						result.Add(new Property { Name = info.Name, Category = rate.Category, Value = counter == null ? null : counter.Total.ToString() });
					if (rate.ExposeRate)
						result.Add(new Property { Name = info.Name + "Rate", Category = rate.Category, Value = counter == null ? null : counter.Rate.ToString("0.##") });
					continue;
				}

				var attribute = (PropertyAttribute)Attribute.GetCustomAttribute(info, typeof(PropertyAttribute));
				result.Add(new Property
				{
					Name = info.Name,
					Category = attribute == null ? null : attribute.Category,
					Value = value == null ? null : value.ToString(),
					CanSet = CanSet(info)
				});
			}
			return result;
		}

		public static bool CanSet(PropertyInfo info)
		{
			return info.GetSetMethod() != null && ConvertsFromText(info.PropertyType);
		}

		private static bool ConvertsFromText(Type type)
		{
			return TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string));
		}

		/// <summary>
		/// Public methods declared on the class itself, not property accessors, whose parameters
		/// all convert from text.
		/// </summary>
		public IEnumerable<MethodInfo> GetMethods()
		{
			// DeclaredOnly leaves out inherited methods such as ToString. IsSpecialName leaves out
			// property accessors and operator methods, and generic method definitions are left out
			// too.
			return Type.GetMethods(Flags | BindingFlags.DeclaredOnly)
				.Where(x => !x.IsSpecialName && !x.IsGenericMethodDefinition)
				.Where(x => x.GetParameters().All(p => ConvertsFromText(p.ParameterType)));
		}

		public List<Operation> GetOperations()
		{
			return GetMethods()
				.Select(x => new Operation
				{
					Signature = GetSignature(x),
					Parameters = x.GetParameters()
						.Select(p => new OperationParameter { Name = p.Name, Type = p.ParameterType.Name })
						.ToList()
				})
				.ToList();
		}

		/// <summary>
		/// For example "Void Reset(Int32 count)".
		/// </summary>
		public static string GetSignature(MethodInfo method)
		{
			var parameters = method.GetParameters().Select(p => p.ParameterType.Name + " " + p.Name);
			return string.Format("{0} {1}({2})", method.ReturnType.Name, method.Name, string.Join(", ", parameters));
		}
	}
}
