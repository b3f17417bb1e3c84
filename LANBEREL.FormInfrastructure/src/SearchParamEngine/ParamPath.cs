/*
 * Pairs a parameter Name with one Path string, both read from attributes.
 */
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class ParamPath
	{
		[XmlAttribute("Name")]
		public string Name { get; set; }

		[XmlAttribute("Path")]
		public string Path { get; set; }
	}
}
