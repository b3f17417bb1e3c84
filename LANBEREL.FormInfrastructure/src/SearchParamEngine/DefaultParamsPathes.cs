/*
 * Root of the defaults section: each DefaultGroup element becomes one DefaultGroups item.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class DefaultParamsPathes
	{
		[XmlElement("DefaultGroup")]
		public List<DefaultGroup> DefaultGroups { get; set; }
	}

}
