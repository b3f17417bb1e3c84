using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Formatters
{
	/// <summary>
	/// Значения перечислений в том виде, в каком они записываются в XML.
	/// </summary>
	public static class XmlEnumAttributeHelper
	{
		/// <summary>
		/// Имя из атрибута XmlEnum у значения, а без атрибута - имя значения: для
		/// WsrtSectionColumnType.Value это "Z".
		/// </summary>
		public static string GetValue(Enum value)
		{
			var name = value.ToString();
			var field = value.GetType().GetField(name);
			var attribute = field == null ? null : (XmlEnumAttribute)Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
			return attribute != null ? attribute.Name : name;
		}
	}
}
