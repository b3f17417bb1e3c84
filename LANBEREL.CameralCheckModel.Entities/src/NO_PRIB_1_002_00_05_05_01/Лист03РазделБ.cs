/*
 * Exposes one securities-income tax record as a type string and five integer rows, parsing each
 * row from the wrapped record on every get, with unparseable text read as 0.
 */
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	public class Лист03РазделБ
	{
		/// <summary>
		/// The record must not be null, because each getter dereferences it.
		/// </summary>
		private ФайлДокументПрибыльНалУдНАНалДохЦБ _dohCb;

		public Лист03РазделБ(ФайлДокументПрибыльНалУдНАНалДохЦБ dohCb)
		{
			_dohCb = dohCb;
		}
		[InCameralCheckName("ВидДохода")]
		public string ВидДохода { get { return _dohCb.ВидДоход ?? string.Empty; } }
		[InCameralCheckName("Строка010")]
		public int Строка010
		{
			get
			{
				var res = 0;
				int.TryParse(_dohCb.НалБаза, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка020")]
		public int Строка020
		{
			get
			{
				var res = 0;
				// The rate is parsed as a whole number too: "13" gives 13, while "9.5" fails to
				// parse and gives 0.
				int.TryParse(_dohCb.СтавНал, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка030")]
		public int Строка030
		{
			get
			{
				var res = 0;
				int.TryParse(_dohCb.НалИсчисл, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка040")]
		public int Строка040
		{
			get
			{
				var res = 0;
				int.TryParse(_dohCb.НалНачислПред, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка050")]
		public int Строка050
		{
			get
			{
				var res = 0;
				int.TryParse(_dohCb.НалНачислПосл, out res);
				return res;
			}
		}
	}
}
