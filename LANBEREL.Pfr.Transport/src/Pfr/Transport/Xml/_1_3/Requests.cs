using System.Xml.Serialization;
using LANBEREL.Pfr.Repository.Xml;

namespace Pfr.Transport.Xml._1_3
{
	/// <summary>
	/// Serialized root element of the payment query; MiscUtil.XmlToByteArray writes it in
	/// Windows-1251 with no namespace declarations.
	/// </summary>
	[XmlRoot("запрос")]
	public class PaymentsQueryXml : XmlMapperBase
	{
		#region Constructors

		public PaymentsQueryXml()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Код отделения ПФР
		/// </summary>
		[XmlElement("кодУПФР")]
		public string PfrCode { get; set; }

		/// <summary>
		/// Регистрационный номер плателшика страховых взносов
		/// </summary>
		[XmlElement("регистрационныйНомерПлательщика")]
		public string AbonentRegNumber { get; set; }

		/// <summary>
		/// Код ответа
		/// </summary>
		[XmlElement("кодОтвета")]
		public string ResponseCode { get; set; }

		/// <summary>
		/// Дата выполнения запроса
		/// </summary>
		[XmlElement("наДату")]
		public string ForDate { get; set; }

		/// <summary>
		/// Period bounds are plain strings, so the caller formats them, for example with ToXmlDate.
		/// </summary>
		[XmlElement("период")]
		public QueryPeriodXml Period { get; set; }
		#endregion


	}

	/// <summary>
	/// Has no XmlRoot; it is only written as the nested "период" element of PaymentsQueryXml.
	/// </summary>
	public class QueryPeriodXml
	{
		/// <summary>
		/// Период, начало
		/// </summary>
		[XmlElement("с")]
		public string From { get; set; }

		/// <summary>
		/// Период, окончание
		/// </summary>
		[XmlElement("по")]
		public string To { get; set; }
	}
}
