/*
 * KND intervals a group covers, plus the VerForm attribute the form version must equal.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class KndRanges
	{
		[XmlElement("KndRange")]
		public List<KndRange> Ranges { get; set; }

		[XmlAttribute("VerForm")]
		public string VerForm { get; set; }
	}
}
