/*
 * Wrapper whose TaxGroups list collects every Group child element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class Groups
	{
		[XmlElement("Group")]
		public List<Group> TaxGroups { get; set; }
	}
}
