using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace LANBEREL.Tax.Transport.Processing
{
	/// <summary>
	/// Обмен документами: набор транзакций.
	/// </summary>
	internal sealed class Exchange
	{
		/// <summary>
		/// Список транзакций обмена.
		/// </summary>
		[XmlElement("Transaction")]
		public List<TransactionRule> Transactions { get; set; }

		/// <summary>
		/// Числовой код типа обмена.
		/// </summary>
		[XmlAttribute("code")]
		public int TypeCode { get; set; }

		/// <summary>
		/// Строковое представление типа обмена.
		/// </summary>
		[XmlAttribute("type")]
		public string TypeString { get; set; }

		/// <summary>
		/// Код типа транзакции, которая открывает обмен.
		/// </summary>
		[XmlAttribute("firstTransactionCode")]
		public int FirstTransactionCode { get; set; }
	}
}
