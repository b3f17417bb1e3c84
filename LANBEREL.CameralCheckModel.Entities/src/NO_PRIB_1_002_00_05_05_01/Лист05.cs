/*
 * Exposes one special-operations tax base record as an operation-type string and twelve integer
 * rows, each parsed from the wrapped record when read. The rows are independent: nothing here sums
 * them or checks them against each other, so a row 100 that disagrees with rows 040 to 091 passes
 * through unchanged. Text that is empty, fractional or beyond int range reads as 0.
 */
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	//Расчет налоговой базы по операциям с ценными бумагами и финансовыми инструментами срочных сделок
	public class Лист05
	{
		/// <summary>
		/// The record is held for the object's lifetime, and a null record makes every getter
		/// throw.
		/// </summary>
		private ФайлДокументПрибыльНалБазОпОсоб _opOsob;

		public Лист05(ФайлДокументПрибыльНалБазОпОсоб opOsob)
		{
			_opOsob = opOsob;
		}
		[InCameralCheckName("ВидОперации")]
		public string ВидОперации { get { return _opOsob.ВидОпер ?? string.Empty; } }
		[InCameralCheckName("Строка010")]
		public int Строка010
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.ДохВыбытПогаш, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка020")]
		public int Строка020
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.СумОтклМинЦ, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка030")]
		public int Строка030
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.РасхПриобРеал, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка031")]
		public int Строка031
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.СумОтклМаксЦ, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка040")]
		public int Строка040
		{
			get
			{
				var sum = 0;
				// A leading minus sign parses, so "-250" gives -250, but a trailing sign does not,
				// so "250-" gives 0.
				int.TryParse(_opOsob.Прибыль, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка050")]
		public int Строка050
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.КорПриб, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка060")]
		public int Строка060
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.НалБазаБезУбПред, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка070")]
		public int Строка070
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.СумУбытПред, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка080")]
		public int Строка080
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.СумУбытУменНБ, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка090")]
		public int Строка090
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.СумНеучУбытПер, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка091")]
		public int Строка091
		{
			get
			{
				var sum = 0;
				int.TryParse(_opOsob.СумУбытЗСДо2010, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка100")]
		public int Строка100
		{
			get
			{
				var sum = 0;
				// The final base is taken as stored and is not recomputed from the rows above.
				int.TryParse(_opOsob.НалБаза, out sum);
				return sum;
			}
		}
	}
}
