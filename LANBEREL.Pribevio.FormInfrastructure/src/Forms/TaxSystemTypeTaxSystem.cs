using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute]
	[XmlTypeAttribute(Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration", AnonymousType = true)]
	public enum TaxSystemTypeTaxSystem
	{
		/// <remarks/>
		Overall,

		/// <remarks/>
		Simplified,

		/// <remarks/>
		Unified,

		/// <remarks/>
		UnifiedAgro,
	}
}
