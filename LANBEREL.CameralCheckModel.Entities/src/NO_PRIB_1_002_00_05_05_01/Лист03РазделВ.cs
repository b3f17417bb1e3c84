/*
 * Exposes two amounts from one dividend-register entry as integers, parsing the entry's text on
 * each get; absent, fractional or out-of-range text yields 0.
 */
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	public class Лист03РазделВ
	{
		private ФайлДокументПрибыльНалУдНАРеестрСумДив _sumDiv;

		public Лист03РазделВ(ФайлДокументПрибыльНалУдНАРеестрСумДив sumDiv)
		{
			_sumDiv = sumDiv;
		}
		[InCameralCheckName("Строка060")]
		public int Строка060
		{
			get
			{
				var res = 0;
				int.TryParse(_sumDiv.СумДив, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка070")]
		public int Строка070
		{
			get
			{
				var res = 0;
				int.TryParse(_sumDiv.СумНал, out res);
				return res;
			}
		}
	}
}
