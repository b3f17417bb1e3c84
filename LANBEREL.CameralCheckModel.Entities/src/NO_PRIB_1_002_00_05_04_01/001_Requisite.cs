/*
 * Wraps parsed sections of a return and exposes each reported row as a typed property tagged with
 * a row name through InCameralCheckName. Each wrapper holds only the section object passed to its
 * constructor and converts that object's string fields on every property read. Integer rows go
 * through Int32.TryParse, so absent, malformed or out-of-range text reads as 0. Shares, rates and
 * ОКАТО codes go through XmlConvert, which uses invariant formats and throws on malformed text.
 * List properties build new child wrappers on each read: Лист02Приложение4 yields
 * Лист02Приложение4ДинамическаяСтрока items and Лист02Приложение6 yields Лист02Приложение6a items.
 */
using System;
using System.Linq;
using System.Xml;
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
	/// <summary>
	/// Read-only view over one parsed return section; every getter re-reads the wrapped object on
	/// each access, so values always track the current state of that object.
	/// </summary>
	public class Лист02Приложение3
	{
		/// <summary>
		/// The wrapped section is never null-checked here; a null passed to the constructor
		/// surfaces as a NullReferenceException on first property read.
		/// </summary>
		ФайлДокументПрибыльРасчНалРасчРасхОпер _rOper;

		public Лист02Приложение3(ФайлДокументПрибыльРасчНалРасчРасхОпер rOper)
		{
			_rOper = rOper;
		}

		/// <summary>
		/// The null-coalescing fallback means this getter returns an empty string rather than null,
		/// so callers need no null check, but an absent type and an empty one look the same.
		/// </summary>
		[Attributes.InCameralCheckName("ТипНалогоплательщика")]
		public string ТипНалогоплательщика { get { return _rOper.ТипНП ?? String.Empty; } }

		/// <summary>
		/// TryParse leaves result at 0 whenever parsing fails, so absent text, "12.5" and
		/// "3000000000" all read as 0, exactly like an explicit "0". A leading minus sign is
		/// accepted, so "-40" reads as -40.
		/// </summary>
		[Attributes.InCameralCheckName("Строка010")]
		public int Строка010 { get { var result = 0; Int32.TryParse(_rOper.КолОбРеалАИ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка020")]
		public int Строка020 { get { var result = 0; Int32.TryParse(_rOper.КолОбРеалАИУб, out result); return result; } }

		/// <summary>
		/// Revenue is held as int, so a figure above 2147483647 in the source text reads as 0
		/// rather than as a truncated value.
		/// </summary>
		[Attributes.InCameralCheckName("Строка030")]
		public int Строка030 { get { var result = 0; Int32.TryParse(_rOper.ВыручРеалАИ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка040")]
		public int Строка040 { get { var result = 0; Int32.TryParse(_rOper.ОстСтРеалАИ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка050")]
		public int Строка050 { get { var result = 0; Int32.TryParse(_rOper.ПрибРеалАИ, out result); return result; } }

		/// <summary>
		/// Profit in row 050 and loss in row 060 come from separate fields, so nothing here stops
		/// both from being nonzero at once.
		/// </summary>
		[Attributes.InCameralCheckName("Строка060")]
		public int Строка060 { get { var result = 0; Int32.TryParse(_rOper.УбытРеалАИ, out result); return result; } }

		/// <summary>
		/// With is the null-propagating extension from LANBEREL.Utility.Extensions; an absent
		/// revenue block reaches TryParse as null and therefore reads as 0.
		/// </summary>
		[Attributes.InCameralCheckName("Строка100")]
		public int Строка100 { get { var result = 0; Int32.TryParse(_rOper.ВыручРеалПТ.With(s => s.ВыручРеалПТДоСр), out result); return result; } }

		/// <summary>
		/// Reads through the same revenue block as row 100, so rows 100 and 110 are both 0 when
		/// that block is absent.
		/// </summary>
		[Attributes.InCameralCheckName("Строка110")]
		public int Строка110 { get { var result = 0; Int32.TryParse(_rOper.ВыручРеалПТ.With(s => s.ВыручРеалПТПосСр), out result); return result; } }

		/// <summary>
		/// Cost rows 120 and 130 share one block in the same way; a present block with one empty
		/// field zeroes only that row.
		/// </summary>
		[Attributes.InCameralCheckName("Строка120")]
		public int Строка120 { get { var result = 0; Int32.TryParse(_rOper.СтоимРеалПТ.With(s => s.СтоимРеалПТДоСр), out result); return result; } }

		[Attributes.InCameralCheckName("Строка130")]
		public int Строка130 { get { var result = 0; Int32.TryParse(_rOper.СтоимРеалПТ.With(s => s.СтоимРеалПТПосСр), out result); return result; } }

		/// <summary>
		/// Rows 140 to 170 all come from the same loss block, so one absent block zeroes all four
		/// rows together.
		/// </summary>
		[Attributes.InCameralCheckName("Строка140")]
		public int Строка140 { get { var result = 0; Int32.TryParse(_rOper.УбытРеалПТ.With(s=>s.Убыт1Соот269), out result); return result; } }

		[Attributes.InCameralCheckName("Строка150")]
		public int Строка150 { get { var result = 0; Int32.TryParse(_rOper.УбытРеалПТ.With(s => s.Убыт1Прев269), out result); return result; } }

		[Attributes.InCameralCheckName("Строка160")]
		public int Строка160 { get { var result = 0; Int32.TryParse(_rOper.УбытРеалПТ.With(s => s.Убыт2РеалПТ), out result); return result; } }

		[Attributes.InCameralCheckName("Строка170")]
		public int Строка170 { get { var result = 0; Int32.TryParse(_rOper.УбытРеалПТ.With(s => s.Убыт2ВнРасх), out result); return result; } }

		/// <summary>
		/// From here on each row parses its own top-level field directly, so one absent field
		/// affects only its own row.
		/// </summary>
		[Attributes.InCameralCheckName("Строка180")]
		public int Строка180 { get { var result = 0; Int32.TryParse(_rOper.ВыручРеалТов, out result); return result; } }

		[Attributes.InCameralCheckName("Строка190")]
		public int Строка190 { get { var result = 0; Int32.TryParse(_rOper.РасхРеалТов, out result); return result; } }

		[Attributes.InCameralCheckName("Строка200")]
		public int Строка200 { get { var result = 0; Int32.TryParse(_rOper.УбытОбОбсл, out result); return result; } }

		/// <summary>
		/// Parsed independently of row 200; no sum or subset relation between the two is checked
		/// here.
		/// </summary>
		[Attributes.InCameralCheckName("Строка201")]
		public int Строка201 { get { var result = 0; Int32.TryParse(_rOper.УбытОбОбслНеобл, out result); return result; } }

		[Attributes.InCameralCheckName("Строка210")]
		public int Строка210 { get { var result = 0; Int32.TryParse(_rOper.ДохДоговДУИ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка211")]
		public int Строка211 { get { var result = 0; Int32.TryParse(_rOper.ДохДоговДУИ_ВнР, out result); return result; } }

		[Attributes.InCameralCheckName("Строка220")]
		public int Строка220 { get { var result = 0; Int32.TryParse(_rOper.РасхДоговДУИ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка221")]
		public int Строка221 { get { var result = 0; Int32.TryParse(_rOper.РасхДоговДУИ_ВнР, out result); return result; } }

		[Attributes.InCameralCheckName("Строка230")]
		public int Строка230 { get { var result = 0; Int32.TryParse(_rOper.УбытДоговДУИ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка240")]
		public int Строка240 { get { var result = 0; Int32.TryParse(_rOper.ЦенаРеалПравЗУ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка250")]
		public int Строка250 { get { var result = 0; Int32.TryParse(_rOper.СумНевозмЗатрЗУ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка260")]
		public int Строка260 { get { var result = 0; Int32.TryParse(_rOper.УбытРеалЗУ, out result); return result; } }

		/// <summary>
		/// The row set jumps from 260 to 340; this class exposes no rows between them.
		/// </summary>
		[Attributes.InCameralCheckName("Строка340")]
		public int Строка340 { get { var result = 0; Int32.TryParse(_rOper.ВыручОп302Ит, out result); return result; } }

		[Attributes.InCameralCheckName("Строка350")]
		public int Строка350 { get { var result = 0; Int32.TryParse(_rOper.РасхОп302Ит, out result); return result; } }

		/// <summary>
		/// Like every row, this is recomputed from the wrapped object on each read, so repeated
		/// reads parse the text again each time.
		/// </summary>
		[Attributes.InCameralCheckName("Строка360")]
		public int Строка360 { get { var result = 0; Int32.TryParse(_rOper.УбытОп302, out result); return result; } }
	}

	/// <summary>
	/// Carried-forward loss section; fixed rows plus a variable list of per-year remaining losses.
	/// </summary>
	public class Лист02Приложение4
	{
		ФайлДокументПрибыльРасчНалУбытУменНБ _umen;

		public Лист02Приложение4(ФайлДокументПрибыльРасчНалУбытУменНБ umen)
		{
			_umen = umen;
		}

		[Attributes.InCameralCheckName("ТипНалогоплательщика")]
		public string ТипНалогоплательщика { get { return _umen.ТипНП ?? String.Empty; } }

		/// <summary>
		/// Rows 010 and 140 to 160 are fixed properties; rows 040 to 130 come from the list
		/// property below instead.
		/// </summary>
		[Attributes.InCameralCheckName("Строка010")]
		public int Строка010 { get { var result = 0; Int32.TryParse(_umen.ОстУбытНачВс, out result); return result; } }

		[Attributes.InCameralCheckName("Строка140")]
		public int Строка140 { get { var result = 0; Int32.TryParse(_umen.НалБаза, out result); return result; } }

		[Attributes.InCameralCheckName("Строка150")]
		public int Строка150 { get { var result = 0; Int32.TryParse(_umen.УбытУмНалБаза, out result); return result; } }

		[Attributes.InCameralCheckName("Строка160")]
		public int Строка160 { get { var result = 0; Int32.TryParse(_umen.ОстУбытКонВс, out result); return result; } }

		/// <summary>
		/// The attribute names a row range rather than one row, matching a list whose items each
		/// stand for one row.
		/// </summary>
		[Attributes.InCameralCheckName("Строки040_130")]
		public List<Лист02Приложение4ДинамическаяСтрока> Строки040_130 
		{ 
			get 
			{ 
				// Builds a new List and a new wrapper for each source item on every read, keeping
				// source order. Changing the returned list leaves the section untouched. An empty
				// ОстУбытНачПерГод yields an empty list, and a null one makes Select throw
				// ArgumentNullException.
				return _umen.ОстУбытНачПерГод.Select(s => new Лист02Приложение4ДинамическаяСтрока(s)).ToList(); 
			} 
		}
	}

	/// <summary>
	/// One year of carried-forward loss; both year and amount fall back to 0 when unparsable.
	/// </summary>
	public class Лист02Приложение4ДинамическаяСтрока 
	{
		/// <summary>
		/// Two items with the same Год are both kept, because the list above does no grouping or
		/// deduplication.
		/// </summary>
		ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод _nPer;

		public Лист02Приложение4ДинамическаяСтрока(ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод nPer) 
		{
			_nPer = nPer;
		}

		/// <summary>
		/// A plain four-digit year string parses to that number; a year with extra characters fails
		/// and reads as 0, which a consumer cannot tell apart from an absent year.
		/// </summary>
		[Attributes.InCameralCheckName("Год")]
		public int Год { get { var result = 0; Int32.TryParse(_nPer.Год, out result); return result; } }

		[Attributes.InCameralCheckName("Сумма")]
		public int Сумма { get { var result = 0; Int32.TryParse(_nPer.ОстУбыт, out result); return result; } }
	}

	/// <summary>
	/// Regional distribution section: amounts parse leniently to 0, but shares and rates use
	/// XmlConvert and throw on malformed text.
	/// </summary>
	public class Лист02Приложение5
	{
		РаспрНалСубРФТип _subRf;

		public Лист02Приложение5(РаспрНалСубРФТип subRf)
		{
			_subRf = subRf;
		}

		[Attributes.InCameralCheckName("ТипНалогоплательщика")]
		public string ТипНалогоплательщика { get{ return _subRf.ТипНП ?? String.Empty; } }

		/// <summary>
		/// ОбРасч is passed through as text with the same empty-string fallback; its value is not
		/// checked here.
		/// </summary>
		[Attributes.InCameralCheckName("РасчетСоставлен")]
		public string РасчетСоставлен { get { return _subRf.ОбРасч ?? String.Empty; } }

		[Attributes.InCameralCheckName("Строка030")]
		public int Строка030 { get { var result = 0; Int32.TryParse(_subRf.НалБазаОрг, out result); return result; } }

		[Attributes.InCameralCheckName("Строка031")]
		public int Строка031 { get { var result = 0; Int32.TryParse(_subRf.НалБазаБезЛиквОП, out result); return result; } }

		/// <summary>
		/// Only a null share becomes "0". Any text that is present must be a valid XML double, so
		/// "0.5" gives 0.5, while "0,5" throws FormatException whatever the machine's culture.
		/// </summary>
		[Attributes.InCameralCheckName("Строка040")]
		public double Строка040 { get { return XmlConvert.ToDouble(_subRf.ДоляНалБаз ?? "0"); } }

		[Attributes.InCameralCheckName("Строка050")]
		public int Строка050 { get { var result = 0; Int32.TryParse(_subRf.НалБазаДоля, out result); return result; } }

		/// <summary>
		/// The rate takes the same strict path as the share in row 040, so a malformed rate throws
		/// from the getter instead of reading as 0.
		/// </summary>
		[Attributes.InCameralCheckName("Строка060")]
		public double Строка060 { get { return XmlConvert.ToDouble(_subRf.СтавНалСубРФ ?? "0"); } }

		[Attributes.InCameralCheckName("Строка070")]
		public int Строка070 { get { var result = 0; Int32.TryParse(_subRf.СумНал, out result); return result; } }

		[Attributes.InCameralCheckName("Строка080")]
		public int Строка080 { get { var result = 0; Int32.TryParse(_subRf.НалНачислСубРФ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка090")]
		public int Строка090 { get { var result = 0; Int32.TryParse(_subRf.НалВыплВнеРФ, out result); return result; } }

		/// <summary>
		/// Rows 100 and 110 split one signed amount: 1500 gives 1500 here and 0 in row 110; -300
		/// gives 0 here and -300 in row 110; an unparsable value gives 0 in both.
		/// </summary>
		[Attributes.InCameralCheckName("Строка100")]
		public int Строка100 { get { var result = 0; Int32.TryParse(_subRf.СумНалП, out result); return result < 0 ? 0 : result; } }

		/// <summary>
		/// Keeps the sign, so a shortfall is reported as a negative number, not its magnitude.
		/// </summary>
		[Attributes.InCameralCheckName("Строка110")]
		public int Строка110 { get { var result = 0; Int32.TryParse(_subRf.СумНалП, out result); return result >= 0 ? 0 : result; } }

		/// <summary>
		/// Rows 120 and 130 read two separate fields; they are not split from one value the way
		/// rows 100 and 110 are.
		/// </summary>
		[Attributes.InCameralCheckName("Строка120")]
		public int Строка120 { get { var result = 0; Int32.TryParse(_subRf.МесАвПлат, out result); return result; } }

		[Attributes.InCameralCheckName("Строка130")]
		public int Строка130 { get { var result = 0; Int32.TryParse(_subRf.МесАвПлат1КвСлед, out result); return result; } }
	}

	/// <summary>
	/// Consolidated group section; mirrors the regional layout, adding a stated-rate base row and a
	/// list of per-participant calculations.
	/// </summary>
	public class Лист02Приложение6
	{
		ФайлДокументПрибыльРасчНалРасчНалГруп _rnGroup;

		public Лист02Приложение6(ФайлДокументПрибыльРасчНалРасчНалГруп rnGroup)
		{
			_rnGroup = rnGroup;
		}

		/// <summary>
		/// Parsed as a 64-bit integer by XmlConvert.ToInt64. Null reads as 0 and digits parse
		/// exactly, but non-numeric text throws FormatException and text beyond Int64 range throws
		/// OverflowException.
		/// </summary>
		[Attributes.InCameralCheckName("ОКАТО")]
		public long ОКАТО { get { return XmlConvert.ToInt64(_rnGroup.ОКАТО ?? "0"); } }

		[Attributes.InCameralCheckName("Строка030")]
		public int Строка030 { get { var result = 0; Int32.TryParse(_rnGroup.НалБазаГр, out result); return result; } }

		[Attributes.InCameralCheckName("Строка031")]
		public int Строка031 { get { var result = 0; Int32.TryParse(_rnGroup.НалБазаБезОП, out result); return result; } }

		[Attributes.InCameralCheckName("Строка040")]
		public double Строка040 { get { return XmlConvert.ToDouble(_rnGroup.ДоляНалБаз ?? "0"); } }

		[Attributes.InCameralCheckName("Строка050")]
		public int Строка050 { get { var result = 0; Int32.TryParse(_rnGroup.НалБазаДоля, out result); return result; } }

		/// <summary>
		/// Row 051 has no counterpart in the regional section; it reads its own field of the group
		/// object.
		/// </summary>
		[Attributes.InCameralCheckName("Строка051")]
		public int Строка051 { get { var result = 0; Int32.TryParse(_rnGroup.НалБазаДоляСтН, out result); return result; } }

		/// <summary>
		/// Unlike the regional section, no rate row 060 is exposed here, so row 070 follows row 051
		/// directly.
		/// </summary>
		[Attributes.InCameralCheckName("Строка070")]
		public int Строка070 { get { var result = 0; Int32.TryParse(_rnGroup.СумНал, out result); return result; } }

		[Attributes.InCameralCheckName("Строка080")]
		public int Строка080 { get { var result = 0; Int32.TryParse(_rnGroup.НалНачислСубРФ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка090")]
		public int Строка090 { get { var result = 0; Int32.TryParse(_rnGroup.НалВыплВнеРФ, out result); return result; } }

		[Attributes.InCameralCheckName("Строка100")]
		public int Строка100 { get { var result = 0; Int32.TryParse(_rnGroup.СумНалП, out result); return result < 0 ? 0 : result; } }

		/// <summary>
		/// Same sign split as rows 100 and 110 of the regional section, applied to the group total.
		/// </summary>
		[Attributes.InCameralCheckName("Строка110")]
		public int Строка110 { get { var result = 0; Int32.TryParse(_rnGroup.СумНалП, out result); return result >=0 ? 0 : result; } }

		[Attributes.InCameralCheckName("Строка120")]
		public int Строка120 { get { var result = 0; Int32.TryParse(_rnGroup.МесАвПлат, out result); return result; } }

		/// <summary>
		/// Named 121 here, while the regional section exposes the same МесАвПлат1КвСлед field as
		/// row 130.
		/// </summary>
		[Attributes.InCameralCheckName("Строка121")]
		public int Строка121 { get { var result = 0; Int32.TryParse(_rnGroup.МесАвПлат1КвСлед, out result); return result; } }

		[Attributes.InCameralCheckName("Приложения6a")]
		public List<Лист02Приложение6a> Приложения6a 
		{ 
			get 
			{ 
				// Each read returns a new list of new participant wrappers in source order; a null
				// РасчНалУчГруп makes Select throw ArgumentNullException.
				return _rnGroup.РасчНалУчГруп.Select(s => new Лист02Приложение6a(s)).ToList(); 
			} 
		}
	}

	/// <summary>
	/// One group participant's regional calculation, using the same parsing rules as the group
	/// rows.
	/// </summary>
	public class Лист02Приложение6a 
	{
		ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп _rGroup;

		public Лист02Приложение6a(ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп rGroup) 
		{
			_rGroup = rGroup;
		}

		/// <summary>
		/// Because the constructor parses nothing, one participant's malformed code throws only
		/// when this property is read on that item, not when the list is built.
		/// </summary>
		[Attributes.InCameralCheckName("ОКАТО")]
		public long ОКАТО { get { return XmlConvert.ToInt64(_rGroup.ОКАТО ?? "0"); } }

		/// <summary>
		/// Exposes ОбРасч under a different attribute name from the one the regional section uses
		/// for the same field.
		/// </summary>
		[Attributes.InCameralCheckName("ОбъектРасчета")]
		public string ОбъектРасчета { get { return _rGroup.ОбРасч ?? String.Empty; } }

		/// <summary>
		/// Reuses the group field names НалБазаГр and НалБазаБезОП, but reads them from the
		/// participant object, not from the group total.
		/// </summary>
		[Attributes.InCameralCheckName("Строка030")]
		public int Строка030 { get { var result = 0; Int32.TryParse(_rGroup.НалБазаГр, out result); return result; } }

		[Attributes.InCameralCheckName("Строка031")]
		public int Строка031 { get { var result = 0; Int32.TryParse(_rGroup.НалБазаБезОП, out result); return result; } }

		[Attributes.InCameralCheckName("Строка040")]
		public double Строка040 { get { return XmlConvert.ToDouble(_rGroup.ДоляНалБаз ?? "0"); } }

		[Attributes.InCameralCheckName("Строка050")]
		public int Строка050 { get { var result = 0; Int32.TryParse(_rGroup.НалБазаДоля, out result); return result; } }

		/// <summary>
		/// The participant rate is strict like the share in row 040, while the tax amount in row
		/// 070 falls back to 0 on bad text.
		/// </summary>
		[Attributes.InCameralCheckName("Строка060")]
		public double Строка060 { get { return XmlConvert.ToDouble(_rGroup.СтавНалСубРФ ?? "0"); } }

		[Attributes.InCameralCheckName("Строка070")]
		public int Строка070 { get { var result = 0; Int32.TryParse(_rGroup.СумНал, out result); return result; } }
	}
}
