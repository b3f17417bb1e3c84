/*
 * Exposes one income-by-rate record as a type string and eight integer rows, re-parsing the
 * record's text fields on each get and giving 0 for anything that is not a whole int.
 */
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	public class Лист04
	{
		/// <summary>
		/// This field is public and not readonly, so outside code can replace the record after
		/// construction, and later gets then read the new object.
		/// </summary>
		public ФайлДокументПрибыльНалДохСтав _nStav;

		public Лист04(ФайлДокументПрибыльНалДохСтав nStav)
		{
			_nStav = nStav;
		}
		[InCameralCheckName("ВидДохода")]
		public string ВидДохода { get { return _nStav.ВидДоход ?? string.Empty; } }
		[InCameralCheckName("Строка010")]
		public int Строка010
		{
			get
			{
				var res = 0;
				int.TryParse(_nStav.НалБаза, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка020")]
		public int Строка020
		{
			get
			{
				var res = 0;
				int.TryParse(_nStav.ДохУмНалБаз, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка030")]
		public int Строка030
		{
			get
			{
				var res = 0;
				// A rate with a fractional part, such as "15.5", fails to parse and reads as 0,
				// the same as an empty rate.
				int.TryParse(_nStav.СтавНал, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка040")]
		public int Строка040
		{
			get
			{
				var res = 0;
				int.TryParse(_nStav.НалИсчисл, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка050")]
		public int Строка050
		{
			get
			{
				var res = 0;
				int.TryParse(_nStav.НалДивНеРФПред, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка060")]
		public int Строка060
		{
			get
			{
				var res = 0;
				int.TryParse(_nStav.НалДивНеРФ, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка070")]
		public int Строка070
		{
			get
			{
				var res = 0;
				int.TryParse(_nStav.НалНачислПред, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка080")]
		public int Строка080
		{
			get
			{
				var res = 0;
				int.TryParse(_nStav.НалНачислПосл, out res);
				return res;
			}
		}
	}
}
