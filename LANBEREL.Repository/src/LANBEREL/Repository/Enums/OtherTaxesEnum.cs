using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LANBEREL.Repository.Enums
{
	/// <summary>
	/// Другие виды налогов/отчётности доступные для сдачи в организации
	/// </summary>
	[GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[SerializableAttribute()]
	[XmlTypeAttribute(Namespace = "http://lorvitec.ru/Calendar.xsd")]
	public enum OtherTaxesEnum
	{
      /// <remarks/>
      [XmlEnum("Нет")]
      None = 1 << 1,

      /// <remarks/>
		[XmlEnum("Транспортный налог")]
		Transport = 1 << 2,

		/// <remarks/>
		[XmlEnum("Земельный налог")]
		Land = 1 << 3,

		/// <remarks/>
		[XmlEnum("Налог на имущество")]
		Property = 1 << 4,

		/// <remarks/>
		[XmlEnum("Водный налог")]
		Water = 1 << 5,

		/// <remarks/>
		[XmlEnum("Акцизы на подакцизные товары (алкогольная, табачная, минеральное сырье, прочие акцизы)")]
		AlcoholExcises = 1 << 6,

		/// <remarks/>
		[XmlEnum("Налог на игорный бизнес")]
		GamblingBusiness = 1 << 7,

		/// <remarks/>
		[XmlEnum("Налог на добычу полезных ископаемых")]
		Minerals = 1 << 8,

		/// <remarks/>
		[XmlEnum("Платежи за пользование недрами")]
		Subsoil = 1 << 9,

		/// <remarks/>
		[XmlEnum("Косвенный налог на ввоз товаров с территории Респ.Белар.")]
		BelarusImport = 1 << 10,

		/// <remarks/>
		[XmlEnum("Алкогольная отчетность (розничная продажа алкогольной продукции и пива, оптовая продажа и хранения алкогольной продукции и пива, производство этилового спирта и алкогольной продукции, производство пива и пивных напитков, перевозка продукции)")]
		AlcoholReports = 1 << 11,

		/// <remarks/>
		[XmlEnum("Реестр застрахованных лиц (ДСВ-3)")]
		InsuredRegister = 1 << 12,

    /// <remarks/>
    [XmlEnum("Сбор за пользование объектами водных биологических ресурсов")]
    Biological = 1 << 13,

    /// <remarks/>
    [XmlEnum("Плата за негативное воздействие на окружающую среду")]
    NatureInfluence = 1 << 14,
  }
}
