/*
 * Holds three decimal totals that XmlSerializer writes and reads as attributes of one element;
 * each property only stores and returns its backing field, with no checks.
 */
using System.Xml.Serialization;
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_09_01
{
	/// <remarks/>
	public class ФайлДокументНДФЛ3ДохИвестТовИтогСовОпер
	{

		/// <summary>
		/// Decimal fields default to zero, so an attribute missing from the XML leaves its property
		/// at 0.
		/// </summary>
		private decimal общДохСовОперField;

		private decimal общДоходОблField;

		private decimal общРасхПрмВычField;

		/// <remarks/>
		[XmlAttribute()]
		public decimal ОбщДохСовОпер {
			get {
				return this.общДохСовОперField;
			}
			set {
				this.общДохСовОперField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute()]
		public decimal ОбщДоходОбл {
			get {
				return this.общДоходОблField;
			}
			set {
				this.общДоходОблField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute()]
		public decimal ОбщРасхПрмВыч {
			get {
				return this.общРасхПрмВычField;
			}
			set {
				this.общРасхПрмВычField = value;
			}
		}
	}
}
