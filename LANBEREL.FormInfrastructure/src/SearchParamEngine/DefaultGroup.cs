/*
 * XML-mapped group, matched by GroupName, holding per-parameter lists of default paths.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class DefaultGroup
	{
		[XmlAttribute("GroupName")]
		public string GroupName { get; set; }

		[XmlElement("DefaultParamGroup")]
		public List<DefaultParamGroup> DefaultParamGroups { get; set; }
	}
}
