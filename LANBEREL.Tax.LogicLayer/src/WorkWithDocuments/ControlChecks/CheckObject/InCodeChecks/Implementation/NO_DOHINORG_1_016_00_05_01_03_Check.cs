/*
 * Runs a fixed series of control checks, numbered 1.1 to 1.15 with no 1.4, over one
 * NO_DOHINORG_1_016_00_05_01_03 declaration taken from the environment, and returns one result
 * list. Execute first works out values that later checks share: the correction number, the total
 * of the НалПУ amounts, and one flat list of every ДохРасчНал row. Each check then adds success,
 * error or not-executed entries through AddSuccessResult, AddErrorResult and AddNotExecuteResult.
 * Total-based checks add one entry each, while row-by-row checks add one entry per row, so the
 * length of the list depends on the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_DOHINORG;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
	public class NO_DOHINORG_1_016_00_05_01_03_Check : BaseDeclarationCheck
	{
		/// <summary>
		/// Entries are added in check order, from 1.1 to 1.15. Numeric text is read with int.Parse
		/// and long.Parse, which throw on text that is not a number, and nothing here catches that,
		/// so one bad value ends the whole run and no partial list is returned.
		/// </summary>
		public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
		{
			// The predicate accepts any declaration info, so whatever declaration the environment
			// returns is used; a different deserialized type makes the cast throw.
			NO_DOHINORG_1_016_00_05_01_03 декларация = (NO_DOHINORG_1_016_00_05_01_03)env.GetDeclaration((IDeclarationInfo d) => true).DeserializedRepresentation;
			IList<ICameralCheckResult> результат = new List<ICameralCheckResult>();

			// An empty НомКорр becomes null, and a lifted comparison of null with 0 is false, so
			// checks 1.1 and 1.5 are then reported as not executed.
			int? НомерКорректировки = string.IsNullOrEmpty(декларация.Документ.НомКорр) ? (int?)null : int.Parse(декларация.Документ.НомКорр);
			// Empty НалПУ strings count as 0: "100", "" and "50" give 150. If ДохИнОрг or СумНалПУ
			// is missing, the total is 0 rather than null.
			long Стр010 = декларация.Документ.ДохИнОрг != null && декларация.Документ.ДохИнОрг.СумНалПУ != null ? декларация.Документ.ДохИнОрг.СумНалПУ.СумНалПУКод.Sum(СумНалПУКод => !string.IsNullOrEmpty(СумНалПУКод.НалПУ) ? long.Parse(СумНалПУКод.НалПУ) : 0) : 0;
			// Flattens the ДохРасчНал rows of every РасчВыплДох into one list. Null (a missing
			// parent) and an empty list behave differently below: null gives a not-executed entry
			// for checks 1.6 to 1.15, while an empty list gives no entry at all for those checks.
			List<ФайлДокументДохИнОргРасчВыплДохДохРасчНал> ДохРасчНалы = декларация.Документ.ДохИнОрг != null && декларация.Документ.ДохИнОрг.РасчВыплДох != null ? декларация.Документ.ДохИнОрг.РасчВыплДох.SelectMany(РасчВыплДох => РасчВыплДох.ДохРасчНал).ToList() : null;
			if (НомерКорректировки == 0 && ДохРасчНалы != null)
			{
				// An empty row list sums to 0, so check 1.1 still runs and passes only when Стр010
				// is also 0.
				long Стр330 = ДохРасчНалы.Sum(ДохРасчНал => !string.IsNullOrEmpty(ДохРасчНал.СумНалогР) ? long.Parse(ДохРасчНал.СумНалогР) : 0);
				if (Стр010 == Стр330)
					AddSuccessResult(результат, "1.1", "Сумма ст. 040 Р. 1 = сумме ст. 140 Р. 3.2");
				else
					AddErrorResult(результат, "1.1", "Сумма ст. 040 Р. 1 <> сумме ст. 140 Р. 3.2");
			}
			else
				AddNotExecuteResult(результат, "1.1");

			if (декларация.Документ.ДохИнОрг != null)
			{
				// A null НалВыплДох under an existing ДохИнОрг counts as a failed 1.2, not as a
				// skipped one.
				if (декларация.Документ.ДохИнОрг.НалВыплДох != null)
				{
					// For each entry, СумУплКв and СумУплНеПер are added, and the entry totals are
					// then summed. For example, (30 + 10) + (60 + 0) = 100.
					long Стр010_1 = декларация.Документ.ДохИнОрг.НалВыплДох.Sum(НалВыплДох => (!string.IsNullOrEmpty(НалВыплДох.СумУплКв) ? long.Parse(НалВыплДох.СумУплКв) : 0) + (!string.IsNullOrEmpty(НалВыплДох.СумУплНеПер) ? long.Parse(НалВыплДох.СумУплНеПер) : 0));
					if (Стр010 == Стр010_1)
						AddSuccessResult(результат, "1.2", "Сумма ст. 040 Р. 1 = сумме ст. 040 и 050 Р. 2");
					else
						AddErrorResult(результат, "1.2", "Сумма ст. 040 Р. 1 <> сумме ст. 040 и 050 Р. 2");
				}
				else
					AddErrorResult(результат, "1.2", "Сумма ст. 040 Р. 1 <> сумме ст. 040 и 050 Р. 2");
			}
			else
				AddNotExecuteResult(результат, "1.2");

			if (декларация.Документ.ДохИнОрг != null && декларация.Документ.ДохИнОрг.НалВыплДох != null)
			{
				// One 1.3 entry per НалВыплДох; an empty collection adds nothing for 1.3.
				foreach (var НалВыплДох in декларация.Документ.ДохИнОрг.НалВыплДох)
				{
					long СтрПостарт = !string.IsNullOrEmpty(НалВыплДох.СумНачПер) ? long.Parse(НалВыплДох.СумНачПер) : 0;
					long СтрПредыд = !string.IsNullOrEmpty(НалВыплДох.СумУплПред) ? long.Parse(НалВыплДох.СумУплПред) : 0;
					long СтрТекущ = !string.IsNullOrEmpty(НалВыплДох.СумУплКв) ? long.Parse(НалВыплДох.СумУплКв) : 0;
					long Стр050 = !string.IsNullOrEmpty(НалВыплДох.СумУплНеПер) ? long.Parse(НалВыплДох.СумУплНеПер) : 0;
					if (СтрПостарт == СтрПредыд + СтрТекущ + Стр050)
						AddSuccessResult(результат, "1.3", "ст. 020 Р. 2 = сумме ст. 030, 040 и 050 Р. 2");
					else
						AddErrorResult(результат, "1.3", "ст. 020 Р. 2 <> сумме ст. 030, 040 и 050 Р. 2");
				}
			}
			else
				AddNotExecuteResult(результат, "1.3");

			if (НомерКорректировки == 0 && декларация.Документ.ДохИнОрг != null && декларация.Документ.ДохИнОрг.НалВыплДох != null && ДохРасчНалы != null)
			{
				foreach (var НалВыплДох in декларация.Документ.ДохИнОрг.НалВыплДох)
				{
					long Стр040 = !string.IsNullOrEmpty(НалВыплДох.СумУплКв) ? long.Parse(НалВыплДох.СумУплКв) : 0;
					long Стр050 = !string.IsNullOrEmpty(НалВыплДох.СумУплНеПер) ? long.Parse(НалВыплДох.СумУплНеПер) : 0;
					// КодДох values are matched as plain strings, so "1" and "01" do not match.
					// Example: СумУплКв "100" and СумУплНеПер "20" against two rows with the same
					// code carrying "70" and "50" gives 120 = 120, which is a success.
					if (ДохРасчНалы.Where(ДохРасчНал => ДохРасчНал.КодДох == НалВыплДох.КодДох).Sum(ДохРасчНал => !string.IsNullOrEmpty(ДохРасчНал.СумНалогР) ? long.Parse(ДохРасчНал.СумНалогР) : 0) == Стр040 + Стр050)
						AddSuccessResult(результат, "1.5", "ст. 040 + ст. 050 Р. 2 (с одним из КД по ст. 010) = сумме ст. 140 Р. 2 (с соответствующим КД по ст. 020)");
					else
						AddErrorResult(результат, "1.5", "ст. 040 + ст. 050 Р. 2 (с одним из КД по ст. 010) <> сумме ст. 140 Р. 2 (с соответствующим КД по ст. 020)");
				}
			}
			else
				AddNotExecuteResult(результат, "1.5");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр070 = ДохРасчНал.СтавкаНал;
					decimal Стр160 = ДохРасчНал.СумНалРЕПО;
					int Стр020;
					// If parsing fails, Стр020 stays 0, which is outside every listed range, so
					// the row is not executed. Because the code is parsed as a number, "01" and
					// "1" both count as 1 here.
					int.TryParse(ДохРасчНал.КодДох, out Стр020);
					// A row is checked only if its rate is positive and not 99.99, СумНалРЕПО is
					// zero or below, and the code falls in 1–13, 15, 18–23 or 26–28.
					if (Стр070 > 0 && Стр070 != 99.99M && Стр160 <= 0 && ((Стр020 >= 1 && Стр020 <= 13) || Стр020 == 15 || (Стр020 >= 18 && Стр020 <= 23) || (Стр020 >= 26 && Стр020 <= 28)))
					{
						decimal Стр100 = Math.Round(ДохРасчНал.СумНалог, 2);
						decimal Стр040 = ДохРасчНал.СумДохДоНал;
						// Both sides are rounded to two decimals, with ties going to the even
						// number. For example, 1000 * 15 / 100 = 150, and 1001 * 15 / 100 =
						// 150.15.
						if (Стр100 == Math.Round((Стр040 * Стр070) / 100, 2))
							AddSuccessResult(результат, "1.6", "ст. 100 Р. 3.2 = ст. 040 * ст. 070 / 100");
						else
							AddErrorResult(результат, "1.6", "ст. 100 Р. 3.2 <> ст. 040 * ст. 070 / 100");
					}
					else
						AddNotExecuteResult(результат, "1.6");
				}
			}
			else
				AddNotExecuteResult(результат, "1.6");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр100 = ДохРасчНал.СумНалог;
					string Стр090 = ДохРасчНал.Валюта;
					decimal Стр140;
					// If parsing fails, Стр140 stays 0, so a positive Стр100 can then only fail.
					decimal.TryParse(ДохРасчНал.СумНалогР, out Стр140);
					// Runs only when Валюта is exactly the string "643"; any other value,
					// including null, is not executed.
					if (Стр100 > 0 && Стр090 == "643")
					{
						// The amount is rounded to a whole number with ties to even: 150.5 becomes
						// 150 and 151.5 becomes 152, so "150" passes in the first case.
						if (Math.Round(Стр100) == Стр140)
							AddSuccessResult(результат, "1.7", "ст. 140 Р. 3.2 = ст. 100");
						else
							AddErrorResult(результат, "1.7", "ст. 140 Р. 3.2 <> ст. 100");
					}
					else
						AddNotExecuteResult(результат, "1.7");
				}
			}
			else
				AddNotExecuteResult(результат, "1.7");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр100 = ДохРасчНал.СумНалог;
					decimal Стр120 = ДохРасчНал.КурсПрчислБюдж;
					decimal Стр140;
					decimal.TryParse(ДохРасчНал.СумНалогР, out Стр140);
					if (Стр100 > 0 && Стр120 > 0)
					{
						// Example: Стр100 10.5 times Стр120 2.5 is 26.25, which rounds to 26, so
						// СумНалогР "26" passes.
						if (Стр140 == Math.Round(Стр100 * Стр120))
							AddSuccessResult(результат, "1.8", "ст. 140 Р. 3.2 = ст. 100 * ст. 120");
						else
							AddErrorResult(результат, "1.8", "ст. 140 Р. 3.2 <> ст. 100 * ст. 120");
					}
					else
						AddNotExecuteResult(результат, "1.8");
				}
			}
			else
				AddNotExecuteResult(результат, "1.8");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр070 = ДохРасчНал.СтавкаНал;
					string Стр020 = ДохРасчНал.КодДох;
					// From here to 1.15, codes are compared as exact strings, so "1" does not
					// match "01". Every row adds exactly one entry to each of these checks, and
					// most of them are not-executed.
					if (Стр020 == "01" || Стр020 == "02")
					{
						if (Стр070 == 15)
							AddSuccessResult(результат, "1.9", "ст. 070 Р. 3.2 = 15%, если с. 020 = КД 01, 02");
						else
							AddErrorResult(результат, "1.9", "ст. 070 Р. 3.2 <> 15%, если с. 020 = КД 01, 02");
					}
					else
						AddNotExecuteResult(результат, "1.9");
				}
			}
			else
				AddNotExecuteResult(результат, "1.9");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр070 = ДохРасчНал.СтавкаНал;
					string Стр020 = ДохРасчНал.КодДох;
					if (Стр020 == "03" || Стр020 == "04" || Стр020 == "05")
					{
						if (Стр070 == 15)
							AddSuccessResult(результат, "1.10", "ст. 070 Р. 3.2 = 15%, если с. 020 = КД 03-05");
						else
							AddErrorResult(результат, "1.10", "ст. 070 Р. 3.2 <> 15%, если с. 020 = КД 03-05");
					}
					else
						AddNotExecuteResult(результат, "1.10");
				}
			}
			else
				AddNotExecuteResult(результат, "1.10");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр070 = ДохРасчНал.СтавкаНал;
					string Стр020 = ДохРасчНал.КодДох;
					if (Стр020 == "06" || Стр020 == "07" || Стр020 == "08")
					{
						if (Стр070 == 30)
							AddSuccessResult(результат, "1.11", "ст. 070 Р. 3.2 = 30%, если с. 020 = КД 06-08");
						else
							AddErrorResult(результат, "1.11", "ст. 070 Р. 3.2 <> 30%, если с. 020 = КД 06-08");
					}
					else
						AddNotExecuteResult(результат, "1.11");
				}
			}
			else
				AddNotExecuteResult(результат, "1.11");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр070 = ДохРасчНал.СтавкаНал;
					string Стр020 = ДохРасчНал.КодДох;
					if (Стр020 == "09" || Стр020 == "11" || Стр020 == "12" || Стр020 == "26" || Стр020 == "27" || Стр020 == "28")
					{
						if (Стр070 == 20)
							AddSuccessResult(результат, "1.12", "ст. 070 Р. 3.2 = 20%, если с. 020 = КД 09, 11, 12, 26-28");
						else
							AddErrorResult(результат, "1.12", "ст. 070 Р. 3.2 <> 20%, если с. 020 = КД 09, 11, 12, 26-28");
					}
					else
						AddNotExecuteResult(результат, "1.12");
				}
			}
			else
				AddNotExecuteResult(результат, "1.12");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр070 = ДохРасчНал.СтавкаНал;
					string Стр020 = ДохРасчНал.КодДох;
					if (Стр020 == "13" || Стр020 == "18")
					{
						if (Стр070 == 20)
							AddSuccessResult(результат, "1.13", "ст. 070 Р. 3.2 = 20%, если с. 020 = КД 13, 18");
						else
							AddErrorResult(результат, "1.13", "ст. 070 Р. 3.2 <> 20%, если с. 020 = КД 13, 18");
					}
					else
						AddNotExecuteResult(результат, "1.13");
				}
			}
			else
				AddNotExecuteResult(результат, "1.13");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр070 = ДохРасчНал.СтавкаНал;
					string Стр020 = ДохРасчНал.КодДох;
					if (Стр020 == "19" || Стр020 == "20" || Стр020 == "21")
					{
						// Either of the two rates is accepted for codes 19, 20 and 21.
						if (Стр070 == 20 || Стр070 == 10)
							AddSuccessResult(результат, "1.14", "ст. 070 Р. 3.2 = 20% или 10%, если с. 020 = КД 19, 20, 21");
						else
							AddErrorResult(результат, "1.14", "ст. 070 Р. 3.2 <> 20% или 10%, если с. 020 = КД 19, 20, 21");
					}
					else
						AddNotExecuteResult(результат, "1.14");
				}
			}
			else
				AddNotExecuteResult(результат, "1.14");

			if (ДохРасчНалы != null)
			{
				foreach (var ДохРасчНал in ДохРасчНалы)
				{
					decimal Стр070 = ДохРасчНал.СтавкаНал;
					string Стр020 = ДохРасчНал.КодДох;
					if (Стр020 == "22")
					{
						if (Стр070 == 10)
							AddSuccessResult(результат, "1.15", "ст. 070 Р. 3.2 = 10%, если с. 020 = КД 22");
						else
							AddErrorResult(результат, "1.15", "ст. 070 Р. 3.2 <> 10%, если с. 020 = КД 22");
					}
					else
						AddNotExecuteResult(результат, "1.15");
				}
			}
			else
				AddNotExecuteResult(результат, "1.15");

			// Several entries can share one check number, one per row or entry checked.
			return результат;
		}
	}
}
