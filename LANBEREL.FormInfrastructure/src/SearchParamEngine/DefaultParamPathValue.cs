/*
 * Maps one DefaultPath element; its Value attribute holds the path text.
 */
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class DefaultParamPathValue
	{
		[XmlAttribute("Value")]
		public string Value { get; set; }
	}
}
