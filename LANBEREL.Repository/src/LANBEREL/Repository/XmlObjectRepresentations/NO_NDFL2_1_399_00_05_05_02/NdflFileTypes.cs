namespace LANBEREL.Repository.XmlObjectRepresentations.NO_NDFL2_1_399_00_05_05_02
{
	/// <remarks>Корень файла сведений о доходах физических лиц (формат 5.05): элементы, которые читает импорт сотрудников.</remarks>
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
	public partial class ФайлДокумент
	{
		/// <remarks/>
		public ФайлДокументПолучДох ПолучДох { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ФайлДокументПолучДох
	{
		/// <remarks/>
		public ФИОТип ФИО { get; set; }

		/// <remarks/>
		public ФайлДокументПолучДохУдЛичнФЛ УдЛичнФЛ { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ИННФЛ { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ФайлДокументПолучДохСтатус Статус { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ДатаРожд { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Гражд { get; set; }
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
	public partial class ФИОТип
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Фамилия { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Имя { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Отчество { get; set; }
	}
}
