/*
 * Defines a tree of folders and processes that travels as a WCF data contract and also round-trips
 * through XML text. DiagFolder.Deserialise parses the text, and ReadDiagItem picks a DiagFolder or
 * DiagProcess constructor by element name. The DiagFolder constructor calls ReadDiagItem again for
 * each child, so nesting of any depth is rebuilt. Serialise goes the other way: each item's
 * CreateXElement builds its own element, and a folder appends its children's elements. The
 * DiagItem helpers tolerate missing or unparseable attributes by yielding null or default values
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace DiagnosticExplorer
{
	/// <summary>
	/// The KnownType attributes let the serializer carry DiagProcess and DiagFolder instances where
	/// a member is typed as DiagItem, such as DiagFolder.Items.
	/// </summary>
	[DataContract(Namespace = Const.Namespace), KnownType(typeof(DiagProcess)), KnownType(typeof(DiagFolder))]
	public abstract class DiagItem
	{
		[DataMember] public string Id { get; set; }
		[DataMember] public string Name { get; set; }

		public abstract XElement CreateXElement();

		/// <summary>
		/// Returns null when s is null or when parse throws, because every exception is swallowed;
		/// for example, "abc" with int.Parse gives null.
		/// </summary>
		protected static T? TryParse<T>(string s, Func<string, T> parse) where T : struct
		{
			try
			{
				if (s == null)
					return null;
				else
					return parse(s);
			}
			catch { return null; }
		}

		/// <summary>
		/// A null value adds no attribute, so an unset string property leaves no trace in the XML;
		/// boxed value types are never null and are always written.
		/// </summary>
		protected static void AddAttribute(XElement el, string name, object value)
		{
			if (value != null)
			{
				el.Add(new XAttribute(name, value));
			}
		}

		/// <summary>
		/// Yields default(T) both when the attribute is absent and when the getter throws, so 0 for
		/// int and null for DateTime?.
		/// </summary>
		protected static T GetAttribute<T>(XElement el, string name, Func<string, T> getter)
		{
			var attrib = el.Attribute(name);
			if (attrib == null)
				return default(T);

			try { return getter(attrib.Value); }
			catch (Exception) { return default(T); }
		}

		/// <summary>
		/// Enum.Parse is case-sensitive here and also accepts numeric text, so "Online" gives
		/// OnlineState.Online, while "online" throws and becomes null.
		/// </summary>
		protected static T? ParseEnum<T>(string s) where T : struct
		{
			try
			{
				if (s == null)
					return null;
				else
					return (T)Enum.Parse(typeof(T), s);
			}
			catch { return null; }
		}
	}

	[DataContract(Namespace = Const.Namespace)]
	public class DiagProcess : DiagItem
	{
		public DiagProcess()
		{
			// NA stays only for objects built in code; the XML constructor replaces it with a
			// parsed value or Auto.
			RegistrationMode = RegistrationMode.NA;
		}

		public DiagProcess(XElement el)
			: this()
		{
			Id = (string)el.Attribute("Id");
			Name = (string)el.Attribute("Name");
			ProcessName = (string)el.Attribute("ProcessName");
			// A missing or non-numeric ProcessId becomes 0.
			ProcessId = GetAttribute(el, "ProcessId", int.Parse);
			InstanceName = (string)el.Attribute("InstanceName");
			Uri = (string)el.Attribute("Uri");
			// A missing or unrecognised State falls back to Unknown rather than NA.
			State = ParseEnum<OnlineState>((string)el.Attribute("State")) ?? OnlineState.Unknown;
            RegistrationMode = ParseEnum<RegistrationMode>((string)el.Attribute("RegistrationMode")) ?? RegistrationMode.Auto;
			Message = (string)el.Attribute("Message");
			// DateTime.Parse uses the current culture, as does the "d MMM yyyy HH:mm:ss" format
			// that CreateXElement writes, so month names must match between writer and reader.
			LastOnline = GetAttribute<DateTime?>(el, "LastOnline", s => DateTime.Parse(s));
		}

		[DataMember]
		public string ProcessName { get; set; }

		[DataMember]
		public int ProcessId { get; set; }

		[DataMember]
		public string InstanceName { get; set; }

		[DataMember]
		public string Uri { get; set; }

		[DataMember]
		public OnlineState State { get; set; }

		[DataMember]
		public RegistrationMode RegistrationMode { get; set; }

		[DataMember]
		public string Message { get; set; }

		[DataMember]
		public DateTime? LastOnline { get; set; }

		public override XElement CreateXElement()
		{
			var process = new XElement("Process");
			AddAttribute(process, "Id", Id);
			AddAttribute(process, "Name", Name);
			// ProcessId, State and RegistrationMode are value types and are always written, even
			// when they are 0 or NA.
			AddAttribute(process, "ProcessId", ProcessId);
			AddAttribute(process, "ProcessName", ProcessName);
			AddAttribute(process, "InstanceName", InstanceName);
			AddAttribute(process, "Uri", Uri);
			AddAttribute(process, "State", State);
			AddAttribute(process, "RegistrationMode", RegistrationMode);
			AddAttribute(process, "Message", Message);
			// The attribute is left out when there is no value, so reading it back gives null
			// again.
			if (LastOnline != null)
				AddAttribute(process, "LastOnline", LastOnline.Value.ToString("d MMM yyyy HH:mm:ss"));

			return process;
		}
	}

	[DataContract(Namespace = Const.Namespace)]
	public class DiagFolder : DiagItem
	{
		public DiagFolder()
		{
			Items = new List<DiagItem>();
		}

		public DiagFolder(XElement el)
			: this()
		{
			Id = (string)el.Attribute("Id");
			Name = (string)el.Attribute("Name");
			// Children are read in document order, and any element not named Folder or Process
			// makes the whole load throw.
			foreach (var node in el.Elements())
			{
				Items.Add(ReadDiagItem(node));
			}
		}

		[DataMember]
		public List<DiagItem> Items { get; set; }

		public static DiagFolder Deserialise(string xml)
		{
			var doc = XDocument.Parse(xml);
			// The root element must be named Folder; a Process root would fail the cast.
			return (DiagFolder)ReadDiagItem(doc.Element("Folder"));
		}

		private static DiagItem ReadDiagItem(XElement el)
		{
			// The match uses the full element name and is case-sensitive, so a namespaced or
			// differently cased element goes to the default branch.
			switch (el.Name.ToString())
			{
				case "Folder":
					return new DiagFolder(el);
				case "Process":
					return new DiagProcess(el);
				default:
					var message = string.Format("UNknown node type '{0}'", el.Name);
					throw new ApplicationException(message);
			}
		}

		public override XElement CreateXElement()
		{
			var folder = new XElement("Folder");
			AddAttribute(folder, "Id", Id);
			AddAttribute(folder, "Name", Name);
			// Children are written in list order and recurse into subfolders, so Deserialise
			// rebuilds the same order.
			foreach (var item in Items)
			{
				folder.Add(item.CreateXElement());
			}
			return folder;
		}

		public string Serialise()
		{
			// SaveOptions.None gives indented output.
			return CreateXElement().ToString(SaveOptions.None);
		}

	}
}
