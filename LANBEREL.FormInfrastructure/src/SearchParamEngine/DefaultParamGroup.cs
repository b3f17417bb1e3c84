/*
 * XML-mapped entry giving one ParamName its list of paths from DefaultPath elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class DefaultParamGroup
	{
		[XmlAttribute("ParamName")]
		public string ParamName { get; set; }

		[XmlElement("DefaultPath")]
		public List<DefaultParamPathValue> DefaultPathes { get; set; }
	}
}
