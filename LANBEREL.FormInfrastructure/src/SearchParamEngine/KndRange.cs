/*
 * Inclusive KND interval from Start to End, both read from XML attributes.
 */
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class KndRange
	{
		[XmlAttribute("Start")]
		public int Start { get; set; }

		[XmlAttribute("End")]
		public int End { get; set; }
	}
}
