/*
 * List of ParamPath entries a group defines, one per ParamPath element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class Params
	{
		[XmlElement("ParamPath")]
		public List<ParamPath> Pathes { get; set; }
	}
}
