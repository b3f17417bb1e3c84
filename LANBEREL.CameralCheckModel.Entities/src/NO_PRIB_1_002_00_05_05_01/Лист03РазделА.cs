/*
 * Turns one dividend-tax record into a flat set of named values: two strings and many integer
 * rows, each read from the wrapped record on every get. The reporting year and rows 010, 100, 110
 * and 120 are parsed straight from the record's own fields. Rows 020 to 092 first reach into one
 * of four nested groups through With. Nothing is cached, and text that does not parse as an int
 * reads as 0 instead of raising an error.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	public class Лист03РазделА
	{
		/// <summary>
		/// The record must not be null, because every getter dereferences it and none checks it.
		/// </summary>
		private ФайлДокументПрибыльНалУдНАНалДохДив _dohDiv;
		public Лист03РазделА(ФайлДокументПрибыльНалУдНАНалДохДив dohDiv)
		{
			_dohDiv = dohDiv;
		}
		
		/// <summary>
		/// The ?? fallback means callers always get a string, which is empty when the source value
		/// is absent.
		/// </summary>
		[InCameralCheckName("ВидДивидентов")]
		public string ВидДивидентов { get { return _dohDiv.ВидДив ?? string.Empty; } }
		[InCameralCheckName("Период")]
		public string Период { get { return _dohDiv.НалПер ?? string.Empty; } }
		[InCameralCheckName("ОтчетныйГод")]
		public int ОтчетныйГод
		{
			get 
			{
				var res = 0;
				// TryParse yields 0 for null, empty, non-numeric or out-of-range text, so a
				// missing year reads as 0; its success flag is ignored.
				int.TryParse(_dohDiv.ОтчетГод, out res);
				return res;
			}
		}
		[InCameralCheckName("Строка010")]
		public int Строка010 
		{
			get
			{
				var sum = 0;
				// Only whole numbers under the current culture's integer rules parse: "1500" gives
				// 1500 and "-20" gives -20, while "1 500", "12.5" and "3000000000" (which
				// overflows int) all give 0.
				int.TryParse(_dohDiv.ДивВсего, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка020")]
		public int Строка020
		{
			get
			{
				var sum = 0;
				// The nested group is read through With before parsing, and TryParse turns any
				// null or non-integer text that comes back into 0, so rows 020 to 034 share that
				// one failure value.
				int.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИнОрг), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка030")]
		public int Строка030
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивФЛНеРез), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка031")]
		public int Строка031
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИсч0), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка032")]
		public int Строка032
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИсч5), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка033")]
		public int Строка033
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИсч10), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка034")]
		public int Строка034
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивИОФЛНеРез.With(s => s.ДивИсчСв10), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка040")]
		public int Строка040
		{
			get
			{
				var sum = 0;
				// Rows 040 to 044 read the ДивРА group the same way, so a 0 here cannot be told
				// apart from an absent group or bad text.
				int.TryParse(_dohDiv.ДивРА.With(s => s.ДивРАВс), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка041")]
		public int Строка041
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивРА.With(s => s.ДивРО9), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка042")]
		public int Строка042
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивРА.With(s => s.ДивРО0), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка043")]
		public int Строка043
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивРА.With(s => s.ДивФЛРез), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка044")]
		public int Строка044
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивРА.With(s => s.ДивНеНП), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка070")]
		public int Строка070
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивНА.With(s => s.ДивНАдоРас), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка071")]
		public int Строка071
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивНА.With(s => s.ДивНАдоРас0), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка090")]
		public int Строка090
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивНал.With(s => s.ДивНалВс), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка091")]
		public int Строка091
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивНал.With(s => s.ДивНал9), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка092")]
		public int Строка092
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.ДивНал.With(s => s.ДивНал0), out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка100")]
		public int Строка100
		{
			get
			{
				var sum = 0;
				// Rows 100 to 120 read fields of the record itself, with no nested group in
				// between.
				int.TryParse(_dohDiv.НалИсчисл, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка110")]
		public int Строка110
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.НалДивПред, out sum);
				return sum;
			}
		}
		[InCameralCheckName("Строка120")]
		public int Строка120
		{
			get
			{
				var sum = 0;
				int.TryParse(_dohDiv.НалДивПосл, out sum);
				return sum;
			}
		}
	}
}
