using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute]
	[XmlTypeAttribute(Namespace = "http://www.quavomex.example/Schema/pfr/configuration", AnonymousType = true)]
	public enum OtherTaxTypeOtherTax
	{
		/// <remarks/>
		Transport,

		/// <remarks/>
		Land,

		/// <remarks/>
		Property,

		/// <remarks/>
		Water,

		/// <remarks/>
		AlcoholExcises,

		/// <remarks/>
		GamblingBusiness,

		/// <remarks/>
		Minerals,

		/// <remarks/>
		Subsoil,

		/// <remarks/>
		BelarusImport,

		/// <remarks/>
		AlcoholReports,

		/// <remarks/>
		InsuredRegister,

		/// <remarks/>
		Biological,

		/// <remarks/>
		NatureInfluence,
	}
}
