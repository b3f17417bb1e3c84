/*
 * One Group element: its type attribute, the KND ranges and form version it covers, and its named
 * parameter paths.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class Group
	{
		[XmlElement("KndRanges")]
		public KndRanges KndRanges { get; set; }

		[XmlElement("Params")]
		public Params Params { get; set; }

		[XmlAttribute("type")]
		public string Type { get; set; }
	}
}
