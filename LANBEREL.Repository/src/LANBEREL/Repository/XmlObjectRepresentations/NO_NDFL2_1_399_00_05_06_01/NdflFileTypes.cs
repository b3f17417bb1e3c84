namespace LANBEREL.Repository.XmlObjectRepresentations.NO_NDFL2_1_399_00_05_06_01
{
	/// <remarks>Корень файла сведений о доходах физических лиц (формат 5.06): элементы, которые читает импорт сотрудников.</remarks>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class Файл
	{
		/// <remarks/>
		public ФайлДокумент Документ { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ФайлДокумент
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("НДФЛ2")]
		public ФайлДокументНДФЛ2[] НДФЛ2 { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ФайлДокументНДФЛ2
	{
		/// <remarks/>
		public ФайлДокументНДФЛ2ПолучДох ПолучДох { get; set; }
	}

	/// <remarks/>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ФайлДокументНДФЛ2ПолучДох
	{
		/// <remarks/>
		public ФИОТип ФИО { get; set; }

		/// <remarks/>
		public ФайлДокументНДФЛ2ПолучДохУдЛичнФЛ УдЛичнФЛ { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ИННФЛ { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ФайлДокументНДФЛ2ПолучДохСтатус Статус { get; set; }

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
	public partial class ФайлДокументНДФЛ2ПолучДохУдЛичнФЛ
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
	public enum ФайлДокументНДФЛ2ПолучДохСтатус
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
