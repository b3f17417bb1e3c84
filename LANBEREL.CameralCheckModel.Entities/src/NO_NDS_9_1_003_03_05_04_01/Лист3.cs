/*
 * Exposes the sales-book totals as read-only strings tagged with InCameralCheckName, reading the
 * wrapped object on every get.
 */
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
	public class Лист3
	{
		private ФайлДокументКнигаПрод _data;

		public Лист3(ФайлДокументКнигаПрод data)
		{
			_data = data;
		}

		[InCameralCheckName("Строка230")]
		public string Строка230
		{
			// Each getter in this class maps a null total to "0", so none of them returns null.
			get { return _data.СтПродБезНДС18 ?? "0"; }
		}

		[InCameralCheckName("Строка240")]
		public string Строка240
		{
			get { return _data.СтПродБезНДС10 ?? "0"; }
		}

		[InCameralCheckName("Строка250")]
		public string Строка250
		{
			get { return _data.СтПродБезНДС0 ?? "0"; }
		}

		[InCameralCheckName("Строка260")]
		public string Строка260
		{
			get { return _data.СумНДСВсКПр18 ?? "0"; }
		}

		[InCameralCheckName("Строка270")]
		public string Строка270
		{
			get { return _data.СумНДСВсКПр10 ?? "0"; }
		}

		[InCameralCheckName("Строка280")]
		public string Строка280
		{
			// The exempt-sales total follows the same null-to-"0" rule.
			get { return _data.СтПродОсвВсКПр ?? "0"; }
		}
	}
}
