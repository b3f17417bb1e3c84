namespace LANBEREL.Repository.XmlObjectRepresentations.NO_NDFL2_1_399_00_05_04_02
{
	/// <remarks>Корень файла сведений о доходах физических лиц (формат 5.04).</remarks>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class Файл
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Документ")]
		public ФайлДокумент[] Документ { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ФайлДокументПодписант
	{
		/// <remarks/>
		public ФИОТип ФИО { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ФайлДокументСвНАСвНАФЛ
	{
		/// <remarks/>
		public ФИОТип ФИО { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ИННФЛ { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ФайлДокументСвНАСвНАЮЛ
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string НаимОрг { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ИННЮЛ { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string КПП { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ФайлДокументПолучДохУдЛичнФЛ
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string КодУдЛичн { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string СерНомДок { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum ФайлДокументКНД
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("1151078")]
		Item1151078,
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum ФайлДокументПризнак
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		Item1,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("2")]
		Item2,
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum ФайлДокументПолучДохСтатус
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		Item1,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("2")]
		Item2,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("3")]
		Item3,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("4")]
		Item4,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("5")]
		Item5,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("6")]
		Item6,
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum ФайлДокументСведДохСвСумДохМесяц
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("01")]
		Item01,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("02")]
		Item02,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("03")]
		Item03,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("04")]
		Item04,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("05")]
		Item05,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("06")]
		Item06,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("07")]
		Item07,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("08")]
		Item08,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("09")]
		Item09,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("10")]
		Item10,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("11")]
		Item11,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("12")]
		Item12,
	}
}
