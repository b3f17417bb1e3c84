/*
 * Runs a fixed sequence of numbered consistency checks, 1.2 through 1.44, over one VAT declaration
 * of type NO_NDS_1_003_00_05_05_02 and up to five kinds of related documents, and returns one list
 * of results. Execute first takes the declaration from env. It then deserializes each related
 * document whose Knd code it knows into one of five locals (f8, f81, f9, f91, f1735), and copies
 * the declaration blocks it needs into further locals. Each check tests that its inputs are
 * non-null, computes totals from them, and appends a success, error or not-performed entry to the
 * shared results list through AddSuccessResult, AddErrorResult or AddNotExecuteResult. Checks read
 * only those locals and never each other's results, so their order only sets the order of the
 * results. Declaration amounts are text, read either through GetDoubleFromString, which turns bad
 * text into 0, or through decimal.Parse, which throws; related-document amounts are already
 * decimal.
 */
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_05_02;
using NO_NDS_81_1_003_02_05_05_02 = LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_05_02;
using NO_NDS_8_1_003_01_05_05_02 = LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_05_02;
using NO_NDS_91_1_003_04_05_05_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_05_01;
using NO_NDS_9_1_003_03_05_05_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_05_01;
using NO_NDS_12_1_003_07_05_05_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_12_1_003_07_05_05_01;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
	/// <summary>
	/// Holds no fields of its own, so each call to Execute works only on its arguments and the
	/// locals it builds, and two calls share no state through this class.
	/// </summary>
	public class NO_NDS_1_003_00_05_05_02_Check : BaseDeclarationCheck
	{
		/// <summary>
		/// The declaration is read through env, and relatedDocuments supplies the documents the
		/// later checks compare it against. A null relatedDocuments is accepted and leaves all five
		/// related-document locals null.
		/// </summary>
		public override IEnumerable<ICameralCheckResult> Execute(
			IEnviroment env,
			IDocument document,
			IEnumerable<IDocument> relatedDocuments)
		{
			// The predicate accepts any declaration. The cast throws if what comes back is not
			// this format.
			var doc = (NO_NDS_1_003_00_05_05_02)env.GetDeclaration(d => true).DeserializedRepresentation;

            // These five locals are the only link between the deserializing loop and the checks.
            // Each starts null and is set only when a related document with the matching Knd code
            // is read. Every check that uses one of them tests it for null first and records
            // not-performed otherwise.
            NO_NDS_8_1_003_01_05_05_02.ФайлДокументКнигаПокуп f8 = null;
            NO_NDS_81_1_003_02_05_05_02.ФайлДокументКнигаПокупДЛ f81 = null;
            NO_NDS_9_1_003_03_05_05_01.ФайлДокументКнигаПрод f9 = null;
            NO_NDS_91_1_003_04_05_05_01.ФайлДокументКнигаПродДЛ f91 = null;
            NO_NDS_12_1_003_07_05_05_01.ФайлДокументВыстСчФ_1735[] f1735 = null;

			// When several related documents share a code, each later one replaces the earlier, so
			// the last one read is used. A code that is missing leaves its field null, and every
			// check that needs it records not-performed.
			if (relatedDocuments != null)
			{
				// The five code tests below are separate if statements rather than an else-if
				// chain. Each compares the same Knd value against a different literal, so a single
				// document matches at most one of them. Documents with any other code are passed
				// over without being read.
				foreach (var d in relatedDocuments) 
				{
                    // The match is an exact, case-sensitive string comparison, so the code must
                    // carry all seven characters including its leading zeros; "80" would not
                    // match.
                    if (d.Knd == "0000080")
                    {
                        // Assumes every related document with this code also has Content. The
                        // as-cast gives null otherwise, and reading Content then throws.
                        var cont8 = (d as IContentEntity).Content;
                        // A new serializer is built for the root type each time a matching
                        // document is found. The result is cast back to that same type, so a
                        // document whose XML root differs makes Deserialize throw and aborts the
                        // whole run.
                        var xmlSerializer8 = new XmlSerializer(typeof(NO_NDS_8_1_003_01_05_05_02.NO_NDS_8_1_003_01_05_05_02));
                        // DTD processing is prohibited, so a file containing a DTD fails to parse
                        // instead of having its entities expanded.
                        var doc8 = (NO_NDS_8_1_003_01_05_05_02.NO_NDS_8_1_003_01_05_05_02)xmlSerializer8.Deserialize(XmlReader.Create(cont8, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
                        // Only the КнигаПокуп block is kept in f8, and the rest of the
                        // deserialized root is dropped. If Документ is null, this access throws.
                        // f8 is read by 1.22, 1.25 and 1.28 to 1.32.
                        f8 = doc8.Документ.КнигаПокуп;
                    }
                    // Same pattern as the block above, for code 0000081. The document is
                    // deserialized into its own root type and only КнигаПокупДЛ is kept in f81,
                    // which 1.22, 1.25, 1.28 to 1.31 and 1.33 read.
                    if (d.Knd == "0000081")
                    {
                        var cont81 = (d as IContentEntity).Content;
                        var xmlSerializer81 = new XmlSerializer(typeof(NO_NDS_81_1_003_02_05_05_02.NO_NDS_81_1_003_02_05_05_02));
                        var doc81 = (NO_NDS_81_1_003_02_05_05_02.NO_NDS_81_1_003_02_05_05_02)xmlSerializer81.Deserialize(XmlReader.Create(cont81, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
                        f81 = doc81.Документ.КнигаПокупДЛ;
                    }
                    // Code 0000090 fills f9 with the КнигаПрод block. f9 feeds 1.23, 1.25 to 1.27
                    // and 1.34 to 1.38.
                    if (d.Knd == "0000090")
                    {
                        var cont9 = (d as IContentEntity).Content;
                        var xmlSerializer9 = new XmlSerializer(typeof(NO_NDS_9_1_003_03_05_05_01.NO_NDS_9_1_003_03_05_05_01));
                        var doc9 = (NO_NDS_9_1_003_03_05_05_01.NO_NDS_9_1_003_03_05_05_01)xmlSerializer9.Deserialize(XmlReader.Create(cont9, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
                        f9 = doc9.Документ.КнигаПрод;
                    }
                    // Code 0000091 fills f91 with КнигаПродДЛ, which is read by 1.23, 1.25 to 1.27
                    // and 1.39 to 1.43.
                    if (d.Knd == "0000091")
                    {
                        var cont91 = (d as IContentEntity).Content;
                        var xmlSerializer91 = new XmlSerializer(typeof(NO_NDS_91_1_003_04_05_05_01.NO_NDS_91_1_003_04_05_05_01));
                        var doc91 = (NO_NDS_91_1_003_04_05_05_01.NO_NDS_91_1_003_04_05_05_01)xmlSerializer91.Deserialize(XmlReader.Create(cont91, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
                        f91 = doc91.Документ.КнигаПродДЛ;
                    }

                    // Code 0000120 fills f1735 with the ВыстСчФ_1735 array. If that property comes
                    // back null, 1.24 and 1.44 treat it as missing.
                    if (d.Knd == "0000120")
                    {
                        var cont120 = (d as IContentEntity).Content;
                        var xmlSerializer120 = new XmlSerializer(typeof(NO_NDS_12_1_003_07_05_05_01.NO_NDS_12_1_003_07_05_05_01));
                        var doc120 = (NO_NDS_12_1_003_07_05_05_01.NO_NDS_12_1_003_07_05_05_01)xmlSerializer120.Deserialize(XmlReader.Create(cont120, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
                        f1735 = doc120.Документ.ВыстСчФ_1735;

                    }
                }
            }
           

            // Every check appends to this one list, and the list is returned as is at the end.
            // Nothing is removed or reordered, so a check number can appear more than once; 1.3
            // does, once per tax-agent entry.
            IList<ICameralCheckResult> results = new List<ICameralCheckResult>();

			if (!String.IsNullOrEmpty(doc.Документ.НомКорр))
			{
				var valnk = int.Parse(doc.Документ.НомКорр);

			}

            //3 раздел Вычеты

            var ndssumupl = doc.Документ.НДС.СумУплНП;
            // Null when the declaration has no tax-agent block. Checks 1.2, 1.3, 1.26 and 1.27
            // then record not-performed.
            var ndssusumupla = doc.Документ.НДС.СумУплНА!=null? doc.Документ.НДС.СумУплНА.OfType<ФайлДокументНДССумУплНА>(): null;

            // The reporting year is kept as text and compared by string equality with ГодОтч in
            // 1.5 and 1.6, so both must be written the same way. A year that differs only in
            // formatting does not count.
            string otchgod = doc.Документ.ОтчетГод;

            // Read by 1.15, 1.20, 1.21, 1.27 and 1.28, each of which records not-performed when it
            // is null.
            var ndsnalpodtv0 = doc.Документ.НДС.НалПодтв0;

            // Read by 1.16, 1.17, 1.20 and 1.21, which need it. 1.28 also reads it but treats a
            // null block as zeros.
            var ndsnalvychpred0 = doc.Документ.НДС.НалВычПред0;

            // Needed by 1.18 to 1.21, 1.27 and 1.28.
            var ndsnalneptv0 = doc.Документ.НДС.НалНеПодтв0;

            // Only 1.4 reads this block, for the operations listed in СумОпер7.
            var ndsoperneal = doc.Документ.НДС.ОперНеНал;

            // 1.9 and 1.10 read НалПУ164 straight from this block. Their guards on the two derived
            // locals below imply that it is non-null, because those locals come from it through ?.
            // and are null whenever it is. 1.20 and 1.21 test it directly.
            var ndssumupl164 = doc.Документ.НДС.СумУпл164;

            // Used by 1.4 to 1.7, 1.9 to 1.13 and 1.27.
            var ndssumupl164sumnaob = ndssumupl164?.СумНалОб;

            // Used by 1.2, where its absence reads as 0, and by 1.4, 1.8 to 1.12, 1.14 and 1.28 to
            // 1.31.
            var ndssumupl164sumvychet = ndssumupl164?.СумНалВыч;

            // The null-conditional returns null when СумУпл164 is absent, so the repeated full
            // path is read only when the block exists.
            var ndssumupl164sumvosupl = ndssumupl164?.СумВосУпл !=null? doc.Документ.НДС.СумУпл164.СумВосУпл: null;

            // Same pattern for СумВычИн, whose entries 1.13 and 1.14 sum.
            var ndssumupl164sumvychin = ndssumupl164?.СумВычИн != null ? doc.Документ.НДС.СумУпл164.СумВычИн : null;

            //Проверка НДС1.2

            if (ndssusumupla != null)
            {
                // Becomes true once any tax-agent entry has a code outside the three listed ones.
                // 1.2 is judged only when every entry uses one of those codes.
                var bn = false;
                // The loop runs to the end even after bn becomes true. An empty collection leaves
                // bn false, so 1.2 is still judged.
                foreach (var sa in ndssusumupla)
                {
                    if (sa.КодОпер != "1011705" &&
                        sa.КодОпер != "1011707" &&
                        sa.КодОпер != "1011714")
                    {
                        bn = true;
                    }
                }
                // When sumvychet is absent, ss2 is 0 and 1.2 records success. It also does so when
                // НалУплПокНА is missing or unreadable. For example, a value of "250.00" gives 250
                // and an error.
                double ss2 = ndssumupl164sumvychet != null ? GetDoubleFromString(ndssumupl164sumvychet.НалУплПокНА) : 0;
                // When some other code is present, 1.2 records no result at all, not even
                // not-performed. A negative line 180 value also records nothing.
                if (bn == false)
                {
                    if (ss2 == 0)
                    {
                        AddSuccessResult(results, "1.2", " р. 3 ст. 180 гр. 3 = 0");
                    }
                    if (ss2 > 0)
                    {
                        AddErrorResult(results, "1.2", "р. 3 ст. 180 гр. 3 > 0, вычет необоснован");
                    }
                }
            }
            else { AddNotExecuteResult(results, "1.2"); }

            //Проверка НДС1.3        

            if (ndssusumupla != null)
            {
                // 1.3 adds one result per tax-agent entry. Several entries give several 1.3
                // results, and an empty collection gives none.
                foreach (var sa in ndssusumupla)
                {
                    // 1011714 passes the 1.2 code filter but is not among the codes here, so an
                    // entry with it records not-performed for 1.3. For example, entries with codes
                    // 1011705, 1011714 and 1011707 give a judged result, a not-performed and
                    // another judged result, in that order.
                    if (sa.КодОпер == "1011705" ||
                    sa.КодОпер == "1011707")
                    {
                        // All four lines go through GetDoubleFromString, so a missing line counts
                        // as 0. An entry with none of them filled gives 0 = 0 + 0 − 0 and passes.
                        var s060 = GetDoubleFromString(sa.СумИсчисл);
                        var s080 = GetDoubleFromString(sa.СумИсчислОтгр);
                        var s090 = GetDoubleFromString(sa.СумИсчислОпл);
                        var s100 = GetDoubleFromString(sa.СумИсчислНА);
                        // Line 060 must equal 080 + 090 − 100. For example, 080 = 500, 090 = 300
                        // and 100 = 100 require 060 = 700. The comparison is exact on doubles.
                        if (s060 == (s080 + s090 - s100))
                        {
                            AddSuccessResult(results, "1.3", " р. 2 ст. 060 = р. 2 (ст. 080 + ст. 090 - ст. 100)");
                        }
                        else
                        {
                            AddErrorResult(results, "1.3", "р. 2 ст. 060 != р. 2 (ст. 080 + ст. 090 - ст. 100)");
                        }
                    }
                    else { AddNotExecuteResult(results, "1.3"); }
                }
            }
            else { AddNotExecuteResult(results, "1.3"); }
            //Проверка НДС1.4

            if (ndssumupl164sumnaob != null && ndssumupl164sumvychet != null && ndsoperneal != null)
            {
                // A rate line that is absent adds 0 to the base rather than skipping the check.
                var s010hd5 = ndssumupl164sumnaob.РеалТов18 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов18.НалБаза) : 0;
                var s020hd5 = ndssumupl164sumnaob.РеалТов10 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов10.НалБаза) : 0;
                var s030hd5 = ndssumupl164sumnaob.РеалТов118 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов118.НалБаза) : 0;
                var s040hd5 = ndssumupl164sumnaob.РеалТов110 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов110.НалБаза) : 0;
                // These three deduction lines are read without a null test on the field.
                // GetDoubleFromString turns a missing value into 0, so only the parent blocks need
                // the guard above.
                var s210hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалПредНППриоб);
                var s170hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалУплТамож);
                var s180hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалУплНОТовТС);
                // Accumulators for the СумОпер7 entries in the code range: one for СтРеалТов, one
                // for НалНеВыч. Both stay 0 when no entry falls in the range.
                double s100hd5 = 0;
                double s170whd6 = 0;

                // When СумОпер7 is absent, both accumulators stay 0. The first ratio is then 1
                // whenever the bases are non-zero, and 1.4 passes only if the second ratio is also
                // exactly 1, which it is for any non-zero sum of deductions.
                if (ndsoperneal.СумОпер7 != null)
                {
                    foreach (var s100hd5b in ndsoperneal.СумОпер7)
                    {
                        // The operation code is text but is compared as a number. That makes the
                        // range test inclusive at both ends, and any code that fails to parse
                        // reads as 0 and is left out.
                        var s100hd5bv = GetDoubleFromString(s100hd5b.КодОпер);
                        if (s100hd5bv >= 1010800 && s100hd5bv <= 1010821)
                        {
                            // Both amounts come from the same entry, so an operation counts on
                            // both sides of the comparison or on neither.
                            var s100hd5v = GetDoubleFromString(s100hd5b.СтРеалТов);
                            var s170whd6v = GetDoubleFromString(s100hd5b.НалНеВыч);
                            s100hd5 = s100hd5 + s100hd5v;
                            s170whd6 = s170whd6 + s170whd6v;
                        }
                    }
                }
                
                // Share of taxable sales in all sales (taxable bases of the four rate lines plus
                // exempt sales for codes 1010800–1010821). For example, bases of 800 and exempt
                // sales of 200 give 800 / 1000 = 0.8. When both the numerator and the denominator
                // are zero, the result is NaN.
                var s1hd5 = (s010hd5 + s020hd5 + s030hd5 + s040hd5)/(s010hd5 + s020hd5 + s030hd5 + s040hd5 + s100hd5);
                // Share of deductible input tax in all input tax (deductions plus the
                // non-deductible tax of the same exempt codes). For example, deductions of 80 and
                // non-deductible tax of 20 give 80 / 100 = 0.8, which matches the 0.8 above, so
                // 1.4 passes.
                var s2hd5 = (s210hd5 + s170hd5 + s180hd5) / (s210hd5 + s170hd5 + s180hd5 + s170whd6);

                // The two ratios must be exactly equal as doubles. A NaN on either side is never
                // equal, so that case is reported as a possible violation and not as
                // not-performed.
                if(s1hd5 == s2hd5)
                {
                    AddSuccessResult(results, "1.4", " НК РФ ст. 149, 170 п. 4");
                }
                else
                {
                    AddErrorResult(results, "1.4", "Возможно нарушение: НК РФ ст. 149, 170 п. 4 ");
                }
            }
            else { AddNotExecuteResult(results, "1.4"); }
            //Проверка НДС1.5

            if (ndssumupl164sumnaob != null && ndssumupl164sumvosupl !=null)
            {
                // The three amounts share one parent. When it is absent, all three are 0 and the
                // check reduces to 0 >= the sum of the annex.
                var s080hd5 = ndssumupl164sumnaob.СумНалВосст != null? GetDoubleFromString(ndssumupl164sumnaob.СумНалВосст.СумНалВс) : 0;
                var s090hd5 = ndssumupl164sumnaob.СумНалВосст != null ? GetDoubleFromString(ndssumupl164sumnaob.СумНалВосст.СумНал17033) : 0;
                var s100hd5 = ndssumupl164sumnaob.СумНалВосст != null ? GetDoubleFromString(ndssumupl164sumnaob.СумНалВосст.СумНалОперСт0) : 0;
                // Sum of the annex entries for the reporting year under the listed codes. It stays
                // 0 when none match.
                double s060hd5 = 0;
                

                // The collection is non-null by the guard above. Its entries are read directly, so
                // they must not be null.
                foreach (var s05a in ndssumupl164sumvosupl)
                {
                    var s06 = s05a.КодОпООС;
                    // Only these restoration codes feed the annex sum, and 1011804 is not among
                    // them. The same list is repeated in 1.6 and must stay in step with it.
                    if (s06 == "1011801" || s06 == "1011802" || s06 == "1011803" ||
                        s06 == "1011805" || s06 == "1011806" || s06 == "1011807" ||
                        s06 == "1011808")
                    {
                        // An entry with a listed code but no yearly detail adds nothing rather
                        // than failing.
                        if (s05a.СведНалГод != null)
                        {
                            foreach (var s05b in s05a.СведНалГод)
                            {
                                // Each yearly amount is parsed before the year test and used only
                                // when the year matches. For example, an entry of 300 for the
                                // reporting year and one of 500 for another year add 300.
                                var s060s005 = GetDoubleFromString(s05b.НалГод);
                                // Only yearly entries for the reporting year are added. Other
                                // years are ignored and do not stop the check.
                                if (s05b.ГодОтч == otchgod)
                                {
                                    s060hd5 += s060s005;
                                }
                            }
                        }
                    }
                }

                // Line 080 must cover lines 090 and 100 plus the annex. For example, 1000 >= 300 +
                // 200 + 400 passes.
                if(s080hd5 >= s090hd5 + s100hd5 + s060hd5)
                {
                    AddSuccessResult(results, "1.5", "р. 3 ст. 080 гр. 5 >= р. 3 (ст. 090 гр. 5 + ст. 100 гр. 5) + Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                }
                else
                {
                    AddErrorResult(results, "1.5", "р. 3 ст. 080 гр. 5 НЕ(>=) р. 3 (ст. 090 гр. 5 + ст. 100 гр. 5) + Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                }
            }
            else { AddNotExecuteResult(results, "1.5");  }

            //Проверка НДС1.6

            if (ndssumupl164sumnaob != null && ndssumupl164sumvosupl !=null)
            {
                // All three lines and the annex sum are recomputed here from the same fields as
                // 1.5. The two checks share no variables.
                var s080whd5 = ndssumupl164sumnaob.СумНалВосст != null ? GetDoubleFromString(ndssumupl164sumnaob.СумНалВосст.СумНалВс) : 0;
                var s090whd5 = ndssumupl164sumnaob.СумНалВосст != null ? GetDoubleFromString(ndssumupl164sumnaob.СумНалВосст.СумНал17033) : 0;
                var s100whd5 = ndssumupl164sumnaob.СумНалВосст != null ? GetDoubleFromString(ndssumupl164sumnaob.СумНалВосст.СумНалОперСт0) : 0;
                double s060whd5 = 0;
                foreach (var s05awhd5 in ndssumupl164sumvosupl)
                {
                    var s06whd5 = s05awhd5.КодОпООС;
                    if (s06whd5 == "1011801" || s06whd5 == "1011802" || s06whd5 == "1011803" ||
                        s06whd5 == "1011805" || s06whd5 == "1011806" || s06whd5 == "1011807" ||
                        s06whd5 == "1011808")
                    {
                        if (s05awhd5.СведНалГод != null)
                        {
                            foreach (var s05bwhd5 in s05awhd5.СведНалГод)
                            {
                                var s060s005whd5 = GetDoubleFromString(s05bwhd5.НалГод);
                                if (s05bwhd5.ГодОтч == otchgod)
                                {
                                    s060whd5 += s060s005whd5;
                                }
                            }
                        }
                    }
                }
                // The same inputs as 1.5, rearranged with 090 and 100 subtracted on the left.
                if(s080whd5 - s090whd5 - s100whd5 >= s060whd5)
                {
                    AddSuccessResult(results, "1.6", "р. 3 ст. (080 - 090 - 100) гр. 5 >= Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                }
                else
                {
                    AddErrorResult(results, "1.6", "р. 3 ст. (080 - 090 - 100) гр. 5 НЕ(>=) Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                }
            }
            else { AddNotExecuteResult(results, "1.6"); }
            //Проверка НДС1.7

            if (ndssumupl164sumnaob !=null)
            {
                // Declared total against which the sum of the lines below is compared.
                var s1b1hd5 = GetDoubleFromString(ndssumupl164sumnaob.НалВосстОбщ);
                // Each line takes СумНал of one block and falls back to 0 when the block is
                // absent. The amounts go through GetDoubleFromString, so unreadable text also
                // counts as 0.
                var s010b1hd5 = ndssumupl164sumnaob.РеалТов18 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов18.СумНал) : 0;
                var s020b1hd5 = ndssumupl164sumnaob.РеалТов10 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов10.СумНал) : 0;
                var s030b1hd5 = ndssumupl164sumnaob.РеалТов118 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов118.СумНал) : 0;
                var s040b1hd5 = ndssumupl164sumnaob.РеалТов110 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов110.СумНал) : 0;
                var s050b1hd5 = ndssumupl164sumnaob.РеалСрок1511_118 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалСрок1511_118.СумНал) : 0;
                var s060b1hd5 = ndssumupl164sumnaob.РеалСрок1511_110 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалСрок1511_110.СумНал) : 0;
                var s070b1hd5 = ndssumupl164sumnaob.РеалПредИК != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалПредИК.СумНал) : 0;
                var s080b1hd5 = ndssumupl164sumnaob.ВыпСМРСоб != null ? GetDoubleFromString(ndssumupl164sumnaob.ВыпСМРСоб.СумНал) : 0;
                var s085b1hd5 = ndssumupl164sumnaob.ОплПредПост != null ? GetDoubleFromString(ndssumupl164sumnaob.ОплПредПост.СумНал) : 0;
                // This reads СумНалВс from СумНалВосст, the same field that 1.5 and 1.6 read as
                // s080hd5.
                var s090b1hd5 = ndssumupl164sumnaob.СумНалВосст != null ? GetDoubleFromString(ndssumupl164sumnaob.СумНалВосст.СумНалВс) : 0;
                var s105b1hd5 = ndssumupl164sumnaob.КорРеалТов18 != null ? GetDoubleFromString(ndssumupl164sumnaob.КорРеалТов18.СумНал) : 0;
                var s106b1hd5 = ndssumupl164sumnaob.КорРеалТов10 != null ? GetDoubleFromString(ndssumupl164sumnaob.КорРеалТов10.СумНал) : 0;
                var s107b1hd5 = ndssumupl164sumnaob.КорРеалТов118 != null ? GetDoubleFromString(ndssumupl164sumnaob.КорРеалТов118.СумНал) : 0;
                var s108b1hd5 = ndssumupl164sumnaob.КорРеалТов110 != null ? GetDoubleFromString(ndssumupl164sumnaob.КорРеалТов110.СумНал) : 0;
                var s109b1hd5 = ndssumupl164sumnaob.КорРеалПредИК != null ? GetDoubleFromString(ndssumupl164sumnaob.КорРеалПредИК.СумНал) : 0;
                var s115b1hd5 = ndssumupl164sumnaob.УплДеклар1511 != null ? GetDoubleFromString(ndssumupl164sumnaob.УплДеклар1511.СумНал) : 0;
                // Adds up the tax of every accrual line of section 3 listed here. Lines that are
                // absent count as zero.
                var s118b1hd5 = s010b1hd5 + s020b1hd5 + s030b1hd5 + s040b1hd5 + s050b1hd5 + s060b1hd5 + s070b1hd5 + s080b1hd5 + s085b1hd5 + s090b1hd5
                    + s105b1hd5 + s106b1hd5 + s107b1hd5 + s108b1hd5 + s109b1hd5 + s115b1hd5;

                // Each of these checks follows a three-way pattern. Equality records success, one
                // direction records an error, and the other direction records not-performed. The
                // direction that counts as an error differs from check to check, so read each pair
                // of conditions before changing one.
                if (s1b1hd5 == s118b1hd5)
                {
                    AddSuccessResult(results, "1.7", "р. 3. ст. 118 гр. 5 = р. 3 ст. (010 + 020 + 030 + 040 + 041 + 042 + 050 + 060 + 070 + 080 + 105 + 106 + 107 + 108 + 109 + 110 + 115) гр. 5 ");
                }
                // For example, a declared total of 900 against lines summing to 1000 records an
                // error, while 1000 against 1000 records success.
                if (s1b1hd5 < s118b1hd5)
                {
                    AddErrorResult(results, "1.7", "Ошибка! р. 3. ст. 118 гр. 5 > р. 3 ст. (010 + 020 + 030 + 040 + 041 + 042 + 050 + 060 + 070 + 080 + 105 + 106 + 107 + 108 + 109 + 110 + 115) гр. 5 ");
                }
                // A declared total above the sum of the lines is not treated as an error in 1.7.
                // It is recorded as not-performed.
                if(s1b1hd5 > s118b1hd5)
                {
                    AddNotExecuteResult(results,"1.7");
                }
            }
            else{AddNotExecuteResult(results, "1.7"); }
            //Проверка НДС1.8
            if (ndssumupl164sumvychet != null)
            {
                // Declared total of deductions, compared with the sum of the eight deduction lines
                // below. Missing lines count as 0.
                var s190hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалВычОбщ);
                var s120hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалПредНППриоб);
                var s130hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалПредНППок);
                var s140hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалИсчСМР);
                var s150hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалУплТамож);
                var s160hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалУплНОТовТС);
                var s170hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалИсчПрод);
                var s180hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалУплПокНА);
                var s185hd5 = GetDoubleFromString(ndssumupl164sumvychet.НалВыч17114);
                // For example, lines of 300, 100 and 50 with the rest absent give 450. A declared
                // total of 500 then records an error, and 400 records not-performed.
                var s190d3hd5 = s120hd5 + s130hd5 + s140hd5 + s150hd5 + s160hd5 + s170hd5 + s180hd5 + s185hd5;

                if (s190hd5 == s190d3hd5)
                {
                    AddSuccessResult(results, "1.8", "р. 3. ст. 190 гр. 3 = р. 3. ст. (120 + 130 + 140 + 150 + 160 + 170 + 180 + 185) гр. 3");
                }
                // In 1.8 the error direction is the reverse of 1.7: a declared total of deductions
                // above the sum of its lines is flagged, and a total below it is not-performed.
                if (s190hd5 > s190d3hd5)
                {
                    AddErrorResult(results, "1.8", "Ошибка! р. 3. ст. 190 гр. 3 > р. 3. ст. (120 + 130 + 140 + 150 + 160 + 170 + 180 + 185) гр. 3 ");
                }
                if (s190hd5 < s190d3hd5)
                {
                    AddNotExecuteResult(results, "1.8");
                }
            }
            else { AddNotExecuteResult(results, "1.8"); }

            //Проверка НДС1.9
            if (ndssumupl164sumvychet != null
                && ndssumupl164sumnaob !=null)
            {
                // Only a positive line-200 amount is kept; a negative or zero amount becomes 0.
                // That makes 1.9 test tax payable, while 1.10 tests the negative side of the same
                // field.
                var s200whd5 = GetDoubleFromString(ndssumupl164.НалПУ164)>0 ? GetDoubleFromString(ndssumupl164.НалПУ164):0;
                // The accrual and deduction totals are the same fields that 1.7 and 1.8 check
                // against their lines.
                var s1130whd5 = GetDoubleFromString(ndssumupl164sumnaob.НалВосстОбщ);
                var s190whd5 = GetDoubleFromString(ndssumupl164sumvychet.НалВычОбщ);
                if (s200whd5 == s1130whd5 - s190whd5)
                {
                    AddSuccessResult(results, "1.9", "р. 3. ст. 200 гр. 3 = р. 3. ст. 118 гр. 5 - ст. 190 гр. 3");
                }
                if (s200whd5 < s1130whd5 - s190whd5)
                {
                    AddErrorResult(results, "1.9", "Ошибка! р. 3. ст. 200 гр. 3 < р. 3. ст. 118 гр. 5 - ст. 190 гр. 3 ");
                }
                if (s200whd5 > s1130whd5 - s190whd5)
                {
                    AddNotExecuteResult(results, "1.9");
                }
            }
            else { AddNotExecuteResult(results, "1.9"); }

            //Проверка НДС1.10
            if (ndssumupl164sumvychet != null
                && ndssumupl164sumnaob != null)
            {
                // Only a negative amount is kept, with its sign. It is compared with deductions
                // minus accruals, so a refund of 100 appears as −100 against a positive
                // difference.
                var s310ha10 = GetDoubleFromString(ndssumupl164.НалПУ164) < 0 ? GetDoubleFromString(ndssumupl164.НалПУ164) : 0;
                var s1130ha10 = GetDoubleFromString(ndssumupl164sumnaob.НалВосстОбщ);
                var s190ha10 = GetDoubleFromString(ndssumupl164sumvychet.НалВычОбщ);
                // For example, НалПУ164 = −100 with accruals 800 and deductions 700 gives −100 =
                // −100 and success. НалПУ164 = 0 with accruals 1000 and deductions 700 gives 0 >
                // −300 and an error. Any non-negative НалПУ164 with deductions above accruals puts
                // 0 below a positive difference and records not-performed.
                if (s310ha10 == s190ha10 - s1130ha10)
                {
                    AddSuccessResult(results, "1.10", "р. 3. ст. 210 гр. 3 = р. 3. ст. 190 гр. 5 - ст. 118 гр. 3");
                }
                if (s310ha10 > s190ha10 - s1130ha10)
                {
                    AddErrorResult(results, "1.10", "Ошибка! р. 3. ст. 210 гр. 3 > р. 3. ст. 190 гр. 5 - ст. 118 гр. 3 ");
                }
                if (s310ha10 < s190ha10 - s1130ha10)
                {
                    AddNotExecuteResult(results, "1.10");
                }
            }
            else { AddNotExecuteResult(results, "1.10"); }
            //Проверка НДС1.11
            if(ndssumupl164sumvychet != null
                && ndssumupl164sumnaob != null)
            {
                // НалИсчПрод is read from the deduction block and compared with the tax of the
                // four sales lines from the accrual block.
                var d170h6v011 = GetDoubleFromString(ndssumupl164sumvychet.НалИсчПрод);
                var d0x0 = (ndssumupl164sumnaob.РеалТов18 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов18.СумНал) : 0)
                    + (ndssumupl164sumnaob.РеалТов10 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов10.СумНал) : 0)
                    + (ndssumupl164sumnaob.РеалТов118 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов118.СумНал) : 0)
                    + (ndssumupl164sumnaob.РеалТов110 != null ? GetDoubleFromString(ndssumupl164sumnaob.РеалТов110.СумНал) : 0);
                // Line 170 may not exceed the tax on the four sales lines. Absent lines count as
                // 0.
                if (d170h6v011 <= d0x0)
                {
                    AddSuccessResult(results, "1.11", "р. 3 ст. 170 гр. 3 <= р. 3 ст. (010 + 020 + 030 + 040) гр. 5");
                }
                else
                {
                    AddErrorResult(results, "1.11", "Ошибка! р. 3 ст. 170 гр. 3 НЕ (<=) р. 3 ст. (010 + 020 + 030 + 040) гр. 5");
                }
            }
            else { AddNotExecuteResult(results, "1.11"); }
            //Проверка НДС1.12
            if(ndssumupl164sumvychet != null 
                && ndssumupl164sumnaob !=null)
            {
                // When ВыпСМРСоб is absent the left side is 0, so any positive НалИсчСМР records
                // an error and a zero one records success. For example, 120 against 100 passes.
                var s80x5v012 = ndssumupl164sumnaob.ВыпСМРСоб != null ? GetDoubleFromString(ndssumupl164sumnaob.ВыпСМРСоб.СумНал) : 0;
                var s140h3v012 = GetDoubleFromString(ndssumupl164sumvychet.НалИсчСМР);
                if (s80x5v012 >= s140h3v012)
                {
                    AddSuccessResult(results, "1.12", "р. 3 ст. 060 гр. 5 онп >= р. 3 ст. 140 гр. 3 онп");
                }
                else
                {
                    AddErrorResult(results, "1.12", "Ошибка! р. 3 ст. 060 гр. 5 онп  НЕ (>=) р. 3 ст. 140 гр. 3 онп");
                }
            }
            else { AddNotExecuteResult(results, "1.12"); }
            //Проверка НДС1.13
            if(ndssumupl164sumvychin != null && ndssumupl164sumnaob !=null)
            {
                var s3s5 = GetDoubleFromString(ndssumupl164sumnaob.НалВосстОбщ);
                // Sum of СумНалИсч over every entry of СумВычИн. An empty collection gives 0,
                // which passes against any non-negative total.
                double sg2s10 = 0;
                // Entries are read directly, so the collection must hold no null items.
                foreach (var sg2n in ndssumupl164sumvychin)
                {
                    sg2s10 = sg2s10 + GetDoubleFromString(sg2n.СумНалИсч);
                }
                // The sum of column 2 of annex 2 may not exceed the total of restored tax.
                if (sg2s10 <= s3s5)
                {
                    AddSuccessResult(results, "1.13", "гр. 2 прил. N 2 к р. 3 дНДС онп <= р. 3 ст. 118 гр. 5");
                }
                else
                {
                    AddErrorResult(results, "1.13", "Ошибка! гр. 2 прил. N 2 к р. 3 дНДС онп  НЕ(<=) р. 3 ст. 118 гр. 5");
                }
            }
            else { AddNotExecuteResult(results,"1.13"); }
            //Проверка НДС1.14
            if (ndssumupl164sumvychin != null
                && ndssumupl164sumvychet != null)
            {
                // Same shape as 1.13, but СумНалВыч is summed and compared with the deduction
                // total НалВычОбщ instead of the accrual total. For example, entries of 40 and 60
                // against a total of 90 record an error.
                var s3s3 = GetDoubleFromString(ndssumupl164sumvychet.НалВычОбщ);
                double sg3s10 = 0;
                foreach (var sg3n in ndssumupl164sumvychin)
                {
                    sg3s10 = sg3s10 + GetDoubleFromString(sg3n.СумНалВыч);
                }
                if (sg3s10 <= s3s3)
                {
                    AddSuccessResult(results, "1.14", "гр. 3 прил. N 2 к р. 3 дНДС онп <= р. 3 стр. 190 гр. 3");
                }
                else
                {
                    AddErrorResult(results, "1.14", "Ошибка! гр. 3 прил. N 2 к р. 3 дНДС онп НЕ (<=) р. 3 стр. 190 гр. 3");
                }
            }
            else { AddNotExecuteResult(results,"1.14"); }

            //Проверка НДС1.15

            if (ndsnalpodtv0 != null)
            {
                // Declared section 4 result. The sums below are built from the operation entries
                // and the return corrections.
                var r4s3 = GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог);
                double r4s3030 = 0;
                double r4s3040 = 0;
                double s050 = 0;
                double s080 = 0;
                // A collection that is absent adds 0 to its sums.
                if (ndsnalpodtv0.СумОпер4 != null)
                {
                    foreach (var r4df in ndsnalpodtv0.СумОпер4)
                    {
                        // Three columns are summed in one pass over СумОпер4. A null entry adds 0
                        // to each of them instead of stopping the loop.
                        r4s3030 = r4s3030 + (r4df != null ? GetDoubleFromString(r4df.НалВычПод) : 0);
                        r4s3040 = r4s3040 + (r4df != null ? GetDoubleFromString(r4df.НалНеПод) : 0);
                        s050 = s050 + (r4df != null ? GetDoubleFromString(r4df.НалВосст) : 0);
                    }
                }
                if (ndsnalpodtv0.КорНБВозврТов != null)
                {
                    foreach (var klk0920 in ndsnalpodtv0.КорНБВозврТов)
                    {
                        s080 = s080 + (klk0920 != null ? GetDoubleFromString(klk0920.НалВосст) : 0);
                    }
                }
                // Line 120 must equal (030 + 040) − (050 + 080). For example, (600 + 200) − (100 +
                // 50) = 650.
                if (r4s3 == (r4s3030 + r4s3040) - (s050 + s080))
                {
                    AddSuccessResult(results, "1.15", "р. 4 ст. 120 = сумма величин ст. 030 и 040 р. 4 - сумма величин ст. 050 - ст. 080 р. 4");
                }
                // A declared result above the computed one records an error, and one below it
                // records not-performed. For example, 700 against 650 is an error and 600 is
                // not-performed.
                if (r4s3 > (r4s3030 + r4s3040) - (s050 + s080))
                {
                    AddErrorResult(results, "1.15", "Ошибка! р. 4 ст. 120 > сумма величин ст. 030 и 040 р. 4 - сумма величин ст. 050 - ст. 080 р. 4");
                }
                if (r4s3 < (r4s3030 + r4s3040) - (s050 + s080))
                {
                    AddNotExecuteResult(results, "1.15");
                }
            }
            else { AddNotExecuteResult(results, "1.15"); }
            //Проверка НДС1.16

            if (ndsnalvychpred0 != null)
            {
                var r5s080 = GetDoubleFromString(ndsnalvychpred0.СумВозмПдтв);
                double r5s050 = 0;
                
                // Sums line 050 over every period and every operation. Null periods are skipped,
                // and null operations count as 0.
                if (ndsnalvychpred0.СумПер != null)
                {
                    foreach (var r5s5 in ndsnalvychpred0.СумПер)
                    {
                        if (r5s5.СумОпер5 != null)
                        {
                            foreach (var r5s5b in r5s5.СумОпер5)
                            {
                                var r5s050b = r5s5b != null ? GetDoubleFromString(r5s5b.НалВычПод) : 0;

                                r5s050 = r5s050 + r5s050b;
                            }
                        }
                    }
                }
                if (r5s080 == r5s050)
                {
                    AddSuccessResult(results, "1.16", "ст. 080 р. 5 = сумма величин ст. 050 р. 5");
                }
                if (r5s080 > r5s050)
                {
                    AddErrorResult(results, "1.16", "Ошибка! ст. 080 р. 5 > сумма величин ст. 050 р. 5");
                }
                if (r5s080 < r5s050)
                {
                    AddNotExecuteResult(results, "1.16");
                }
            }
            else { AddNotExecuteResult(results, "1.16"); }
            //Проверка НДС1.17

            if (ndsnalvychpred0 != null)
            {
                // Same structure as 1.16 for the second column: НалВычНеПод per operation against
                // the declared СумВозмНеПдтв.
                var r5s090 = GetDoubleFromString(ndsnalvychpred0.СумВозмНеПдтв);
                double r5s070 = 0;

                if (ndsnalvychpred0.СумПер != null)
                {
                    foreach (var r5s5 in ndsnalvychpred0.СумПер)
                    {
                        if (r5s5.СумОпер5 != null)
                        {
                            foreach (var r5s5b in r5s5.СумОпер5)
                            {
                                var r5s070b = r5s5b != null ? GetDoubleFromString(r5s5b.НалВычНеПод) : 0;

                                r5s070 = r5s070 + r5s070b;
                            }
                        }
                    }
                }
                if (r5s090 == r5s070)
                {
                    AddSuccessResult(results, "1.17", "ст. 090 р. 5 = сумма величин ст. 070 р. 5");
                }
                if (r5s090 > r5s070)
                {
                    AddErrorResult(results, "1.17", "Ошибка! ст. 090 р. 5 > сумма величин ст. 070 р. 5");
                }
                if (r5s090 < r5s070)
                {
                    AddNotExecuteResult(results, "1.17");
                }
            }
            else { AddNotExecuteResult(results, "1.17"); }
            //Проверка НДС1.18

            if (ndsnalneptv0 != null)
            {
                var r6s050 = GetDoubleFromString(ndsnalneptv0.СумНал164Ит);
                double r6s030 = 0;

                if (ndsnalneptv0.СумОпер6 != null)
                {
                    foreach (var r6s3 in ndsnalneptv0.СумОпер6)
                    {
                        var r6s030b = r6s3 != null ? GetDoubleFromString(r6s3.СумНал164) : 0;

                        r6s030 = r6s030 + r6s030b;
                    }
                }
                // For example, entries of 100 and 200 against a declared 250 record an error, and
                // against 350 they record not-performed.
                if (r6s050 == r6s030)
                {
                    AddSuccessResult(results, "1.18", "ст. 050 р. 6 = сумма строк ст. 030 р. 6");
                }
                // For 1.18 the error is a total smaller than its lines, which is the opposite
                // direction from 1.19.
                if (r6s050 < r6s030)
                {
                    AddErrorResult(results, "1.18", "Ошибка! ст. 050 р. 6 < сумма строк ст. 030 р. 6");
                }
                if (r6s050 > r6s030)
                {
                    AddNotExecuteResult(results, "1.18");
                }
            }
            else { AddNotExecuteResult(results, "1.18"); }
            //Проверка НДС1.19

            if (ndsnalneptv0 != null)
            {
                // Same collection as 1.18, with НалВычНеПод summed and compared with
                // НалВычНеПодИт. For example, entries of 40 and 60 against a declared 120 record
                // an error.
                var r6s060 = GetDoubleFromString(ndsnalneptv0.НалВычНеПодИт);
                double r6s040 = 0;

                if (ndsnalneptv0.СумОпер6 != null)
                {
                    foreach (var r6s60 in ndsnalneptv0.СумОпер6)
                    {
                        var r6s040b = r6s60 != null ? GetDoubleFromString(r6s60.НалВычНеПод) : 0;

                        r6s040 = r6s040 + r6s040b;
                    }
                }
                if (r6s060 == r6s040)
                {
                    AddSuccessResult(results, "1.19", "ст. 060 р. 6 = сумма строк ст. 040 р. 6");
                }
                if (r6s060 > r6s040)
                {
                    AddErrorResult(results, "1.19", "Ошибка! ст. 060 р. 6 > сумма строк ст. 040 р. 6");
                }
                if (r6s060 < r6s040)
                {
                    AddNotExecuteResult(results, "1.19");
                }
            }
            else { AddNotExecuteResult(results, "1.19"); }
            //Проверка НДС1.20

            if (ndssumupl != null
                && ndssumupl164 != null
                && ndsnalpodtv0 != null
                && ndsnalvychpred0 != null
                && ndsnalneptv0 != null)
            {
                // Each signed total is split into a positive part and the absolute value of its
                // negative part. For example, a line 200 value of −50 gives P = 0 and M = 50, so
                // it enters the balance as a subtraction.
                var s200P018 = GetDoubleFromString(ndssumupl164.НалПУ164) > 0 ? GetDoubleFromString(ndssumupl164.НалПУ164) : 0;
                var s200M018 = GetDoubleFromString(ndssumupl164.НалПУ164) < 0 ? Math.Abs(GetDoubleFromString(ndssumupl164.НалПУ164)) : 0;
                // The sign roles swap for this total: a positive СумИсчислИтог goes on the
                // subtracted side, and the absolute value of a negative one goes on the added
                // side. For example, −40 adds 40 to the payable parts.
                var s130P04 = GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог) > 0 ? GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог) : 0;
                var s130M04 = GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог) < 0 ? Math.Abs(GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог)) : 0;
                // These two section 5 totals are taken as they are, with no sign split, and always
                // enter the refundable side.
                var s120M05 = GetDoubleFromString(ndsnalvychpred0.СумВозмПдтв);
                var s080M05 = GetDoubleFromString(ndsnalvychpred0.СумВозмНеПдтв);
                // НалИсчислИт is split the same way as НалПУ164: a positive value is added and the
                // absolute value of a negative one is subtracted.
                var s120M06 = GetDoubleFromString(ndsnalneptv0.НалИсчислИт) > 0 ? GetDoubleFromString(ndsnalneptv0.НалИсчислИт) : 0;
                var s170M06 = GetDoubleFromString(ndsnalneptv0.НалИсчислИт) < 0 ? Math.Abs(GetDoubleFromString(ndsnalneptv0.НалИсчислИт)) : 0;
                // 1.20 and 1.21 split on the sign of the overall balance. When the payable parts
                // are at least the refundable parts, 1.20 runs and 1.21 is not-performed;
                // otherwise the reverse happens. Each of the two checks always records exactly one
                // result.
                if (s200P018 + s130M04 + s120M06 >= s200M018 + s130P04 + s120M05 + s080M05 + s170M06)
                {
                    // СумПУ_1731 goes through GetDoubleFromString, so a missing or unreadable
                    // value is compared as 0.
                    var s040k1med = GetDoubleFromString(ndssumupl.СумПУ_1731);
                    // The expected amount is the payable parts minus the refundable parts. For
                    // example, 200P = 1000, 130M = 0, 120M06 = 0, 200M = 0, 130P = 300, 120M05 =
                    // 100, 080M05 = 0 and 170M06 = 0 give 600.
                    if (s040k1med == s200P018 + s130M04 + s120M06 - s200M018 - s130P04 - s120M05 - s080M05 - s170M06)
                    {
                        AddSuccessResult(results, "1.20", "Стр.040 = стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                    // A declared amount below the computed one records an error, and one above it
                    // records not-performed. For the example above, 550 is an error and 650 is
                    // not-performed.
                    if (s040k1med < s200P018 + s130M04 + s120M06 - s200M018 - s130P04 - s120M05 - s080M05 - s170M06)
                    {
                        AddErrorResult(results, "1.20", "Ошибка! Стр.040 < стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                    if (s040k1med > s200P018 + s130M04 + s120M06 - s200M018 - s130P04 - s120M05 - s080M05 - s170M06)
                    {
                        AddNotExecuteResult(results, "1.20");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.20");
                }
            }
            else { AddNotExecuteResult(results, "1.20"); }

            //Проверка НДС1.21
            if (ndssumupl != null
                && ndssumupl164 != null
                && ndsnalpodtv0 != null
                && ndsnalvychpred0 != null
                && ndsnalneptv0 != null)
            {
                // 1.21 recomputes all eight parts from the same fields instead of reusing those of
                // 1.20.
                var s200P018 = GetDoubleFromString(ndssumupl164.НалПУ164) > 0 ? GetDoubleFromString(ndssumupl164.НалПУ164) : 0;
                var s200M018 = GetDoubleFromString(ndssumupl164.НалПУ164) < 0 ? Math.Abs(GetDoubleFromString(ndssumupl164.НалПУ164)) : 0;
                var s130P04 = GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог) > 0 ? GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог) : 0;
                var s130M04 = GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог) < 0 ? Math.Abs(GetDoubleFromString(ndsnalpodtv0.СумИсчислИтог)) : 0;
                var s120M05 = GetDoubleFromString(ndsnalvychpred0.СумВозмПдтв);
                var s080M05 = GetDoubleFromString(ndsnalvychpred0.СумВозмНеПдтв);
                var s120M06 = GetDoubleFromString(ndsnalneptv0.НалИсчислИт) > 0 ? GetDoubleFromString(ndsnalneptv0.НалИсчислИт) : 0;
                var s170M06 = GetDoubleFromString(ndsnalneptv0.НалИсчислИт) < 0 ? Math.Abs(GetDoubleFromString(ndsnalneptv0.НалИсчислИт)) : 0;
                // Same parts as 1.20, but only the branch where the refundable side is larger. The
                // compared amount is then negative.
                if (s200P018 + s130M04 + s120M06 < s200M018 + s130P04 + s120M05 + s080M05 + s170M06)
                {
                    // This compares the same СумПУ_1731 field as 1.20. Because the computed amount
                    // is negative in this branch, a match needs the stored value to carry a minus
                    // sign. For example, payable parts of 100 and refundable parts of 300 give
                    // −200, which a stored −200 matches.
                    var s040k1med = GetDoubleFromString(ndssumupl.СумПУ_1731);
                    if (s040k1med == s200P018 + s130M04 + s120M06 - s200M018 - s130P04 - s120M05 - s080M05 - s170M06)
                    {
                        AddSuccessResult(results, "1.21", "Стр.050 = стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                    // Both unequal directions record an error, so inside this branch 1.21 never
                    // records not-performed.
                    if (s040k1med > s200P018 + s130M04 + s120M06 - s200M018 - s130P04 - s120M05 - s080M05 - s170M06)
                    {
                        AddErrorResult(results, "1.21", "Ошибка! Стр.050 > стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                    if (s040k1med < s200P018 + s130M04 + s120M06 - s200M018 - s130P04 - s120M05 - s080M05 - s170M06)
                    {
                        AddErrorResult(results, "1.21", "Ошибка! Стр.050 > стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.21");
                }
            }
            else { AddNotExecuteResult(results, "1.21"); }

            //Проверка НДС1.22

            if (f81 != null
                && f8 != null)
            {
                // Both totals come straight from the deserialized related documents, so no text
                // parsing happens here.
                var l2c031h3h1h8 = f81.СумНДСИтКПк;
                var l1pr8 = f8.СумНДСВсКПк;

                // The supplement total and the book total are decimals, so they are compared
                // exactly.
                if (l2c031h3h1h8 == l1pr8)
                {
                    AddSuccessResult(results, "1.22", "ст. 005 прил. 1 к р. 8 дНДС = ст. 190 р. 8");
                }
                // For example, 1050 in f81 against 1000 in f8 records an error, while 950 records
                // not-performed.
                if (l2c031h3h1h8 > l1pr8)
                {
                    AddErrorResult(results, "1.22", "Ошибка! ст. 005 прил. 1 к р. 8 дНДС > ст. 190 р. 8 ");
                }
                if (l2c031h3h1h8 < l1pr8)
                {

                    AddNotExecuteResult(results, "1.22");
                }
            }
            else { AddNotExecuteResult(results,"1.22"); }

            //Проверка НДС1.23
            if (f91 != null
                && f9 != null)
            {
                // Goes through the pairs of purchase-ledger supplement totals and main-ledger
                // totals in a fixed order: sales value at 18, 10 and 0 percent, VAT at 18 and 10
                // percent, then exempt sales. The first pair where the supplement total is smaller
                // than the book total marks 1.23, and the later pairs are not looked at.
                bool sz3hd9v1 = false;
                // The first pair compares the values of sales at 18 percent. Decimal comparison is
                // exact, and equal or larger supplement values leave the flag false.
                decimal os1 = f91.ИтСтПродКПр18;
                decimal os2 = f9.СтПродБезНДС18;

                if (os1 < os2)
                {
                    // Inside the if the comparison is always true, so this sets the flag to true.
                    sz3hd9v1 = (os1 < os2);
                }

                if (sz3hd9v1 == false)
                {
                    decimal s330d18br450_020 = f91.ИтСтПродКПр10;
                    decimal s331d20br450_010 = f9.СтПродБезНДС10;

                    if (s330d18br450_020 < s331d20br450_010)
                    {
                        sz3hd9v1 = (s330d18br450_020 < s331d20br450_010);

                    }
                }

                if (sz3hd9v1 == false)
                {
                    decimal s330d18br450_030 = f91.ИтСтПродКПр0;
                    decimal s331d20br450_020 = f9.СтПродБезНДС0;

                    if (s330d18br450_030 < s331d20br450_020)
                    {
                        sz3hd9v1 = (s330d18br450_030 < s331d20br450_020);

                    }
                }

                if (sz3hd9v1 == false)
                {
                    decimal s330d18br450_040 = f91.СумНДСИтКПр18;
                    decimal s371br390_020 = f9.СумНДСВсКПр18;
                    if (s330d18br450_040 < s371br390_020)
                    {
                        sz3hd9v1 = (s330d18br450_040 < s371br390_020);
                    }
                }

                if (sz3hd9v1 == false)
                {
                    decimal s330d18br450_050 = f91.СумНДСИтКПр10;
                    decimal s371br390_010 = f9.СумНДСВсКПр10;
                    if (s330d18br450_050 < s371br390_010)
                    {
                        sz3hd9v1 = (s330d18br450_050 < s371br390_010);
                    }
                }

                if (sz3hd9v1 == false)
                {
                    // The last pair compares the totals of exempt sales.
                    decimal s_bl3_RSt = f91.ИтСтПродОсвКПр;
                    decimal s11_bl3_RSt = f9.СтПродОсвВсКПр;
                    if (s_bl3_RSt < s11_bl3_RSt)
                    {
                        sz3hd9v1 = (s_bl3_RSt < s11_bl3_RSt);
                    }
                }

                // For example, an 18 percent pair of 100 against 120 sets the flag and records an
                // error without the remaining pairs being read. If every pair is equal, 1.23
                // records success.
                if (sz3hd9v1 == false)
                {
                    AddSuccessResult(results, "1.23", "НК РФ ст. 173");
                }
                else
                {
                    AddErrorResult(results, "1.23", "Ошибка! Возможно нарушение:НК РФ ст. 173 ");
                }
            }
            else { AddNotExecuteResult(results,"1.23"); }

            //Проверка НДС1.24
            if (ndssumupl!=null
                && f1735 != null)
            {
                // decimal.Parse here uses the invariant culture and throws on text it cannot read.
                // Amounts read this way therefore behave differently from those read through
                // GetDoubleFromString, which falls back to 0.
                decimal s_040kf1med = ndssumupl.СумПУ_1735 != null ? decimal.Parse(ndssumupl.СумПУ_1735, CultureInfo.InvariantCulture) : 0;
                // Sum of СумНалПокуп over all f1735 entries. Entries are read directly, so none
                // may be null.
                decimal bl7_s_bl8 = 0;

                foreach (var b17 in f1735)
                {
                    bl7_s_bl8 += b17.СумНалПокуп;
                }
                // 1.24 is judged only for a positive amount on line 040. Zero or a negative amount
                // records not-performed.
                if (s_040kf1med > 0)
                {
                    if (s_040kf1med == bl7_s_bl8)
                    {
                        AddSuccessResult(results, "1.24", "НК РФ п. 5 ст. 173");
                    }
                    if (s_040kf1med < bl7_s_bl8)
                    {
                        AddErrorResult(results, "1.24", "Ошибка! Возможно нарушение: НК РФ п. 5 ст. 173");
                    }
                    if (s_040kf1med > bl7_s_bl8)
                    {
                        AddNotExecuteResult(results, "1.24");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.24");
                }
            }
            else { AddNotExecuteResult(results,"1.24"); }

            //Проверка НДС1.25

            if (ndssumupl != null
                && f8 != null
                && f81 != null
                && f9 != null
                && f91 != null)
            {
                // 1.25 runs only when the amount payable under article 173 p.1 is positive.
                if (GetDoubleFromString(ndssumupl.СумПУ_1731) > 0)
                {
                    // Purchase side: the f8 total plus the change in f81 between its result total
                    // and its carried-over total, as in 1.28.
                    decimal s050 = f8.СумНДСВсКПк;
                    decimal s065 = f81.СумНДСИтП1Р8;
                    decimal s075 = f81.СумНДСИтКПк;

                    // Purchase-book VAT adjusted by the supplement: the supplement total minus its
                    // carried-over total. For example, 1000 + (150 − 100) = 1050.
                    decimal blg7 = s050 + (s065 - s075);

                    // The sales side starts from the f9 VAT totals at 18 and 10 percent, and the
                    // VAT of the Значение2 lines is then taken out.
                    decimal bly7_s020b8 = f9.СумНДСВсКПр18;
                    decimal s030b8 = f9.СумНДСВсКПр10;
                    decimal s050b8;
                    s050b8 = 0;

                    // A null line list leaves s050b8 at 0, so nothing is taken out.
                    if (f9.КнПродСтр != null)
                    {
                        foreach (var b_pro_b_str in f9.КнПродСтр)
                        {

                            // A sales line counts when any of its operation codes equals
                            // Значение2. The break stops the scan after the first match, so a code
                            // listed twice is counted once.
                            bool bl_cod2 = false;

                            if (b_pro_b_str.КодВидОпер != null)
                            {
                                foreach (var b_pro_b_cod in b_pro_b_str.КодВидОпер)
                                {
                                    if (b_pro_b_cod == NO_NDS_9_1_003_03_05_05_01.ФайлДокументКнигаПродКнПродСтрКодВидОпер.Значение2 )
                                    {
                                        bl_cod2 = true;
                                        break;
                                    }
                                }
                            }
                            if (bl_cod2)
                            {
                                // Both rate columns of a matching line are added, whichever of
                                // them is filled.
                                decimal s040_4b8 = b_pro_b_str.СумНДССФ18;

                                decimal s060_4b8 = b_pro_b_str.СумНДССФ10;

                                s050b8 += s040_4b8 + s060_4b8;
                            }
                        }
                    }

                    // Sales-book VAT at 18 and 10 percent, less the VAT of the Значение2 lines
                    // picked out above.
                    decimal b_pro_b_u_c = bly7_s020b8 + s030b8 - s050b8;

                    // The f91 result totals add to s470, and its carried-over totals subtract from
                    // it. For example, a purchase side of 1050, a sales side of 900 and an s470 of
                    // 0 give 150, which is positive and records success; a sales side of 1050
                    // gives 0 and an error.
                    decimal b_pro_b_d20 = f91.СумНДСВсП1Р9_18;

                    decimal b_pro_b_d10 = f91.СумНДСВсП1Р9_10;

                    decimal s470d18b9 = f91.СумНДСИтКПр18;

                    decimal s470d10b9 = f91.СумНДСИтКПр10;

                    // Accumulates the Значение2 VAT of f91 lines, using the same per-line rule as
                    // the f9 loop above.
                    decimal b_pro_e_ddl;
                    b_pro_e_ddl = 0;

                    if (f91.КнПродДЛСтр != null)
                    {
                        foreach (var b_pro_e_str in f91.КнПродДЛСтр)
                        {
                            bool bl_pro_e_cod = false;
                            if (b_pro_e_str.КодВидОпер != null)
                            {
                                foreach (var e_pro_e_nn in b_pro_e_str.КодВидОпер)
                                {
                                    if (e_pro_e_nn == NO_NDS_91_1_003_04_05_05_01.ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер.Значение2)
                                    {
                                        bl_pro_e_cod = true;
                                        break;
                                    }
                                }
                            }
                            if (bl_pro_e_cod)
                            {
                                decimal b_pr_e_18 = b_pro_e_str.СумНДССФ18;

                                decimal s06014 = b_pro_e_str.СумНДССФ10;

                                // b_pro_e_ddl is subtracted in s470, just as s050b8 is taken out
                                // of the f9 side.
                                b_pro_e_ddl += b_pr_e_18 + s06014;
                            }
                        }
                    }

                    // Net change of the sales supplement: its totals minus its carried-over
                    // totals, minus its own Значение2 VAT.
                    decimal s470 = b_pro_b_d20 + b_pro_b_d10 - s470d18b9 - s470d10b9 - b_pro_e_ddl;

                    // Passes only when the combined result is strictly positive. Zero records a
                    // possible violation.
                    if(blg7 - b_pro_b_u_c + s470 > 0)
                    {
                        AddSuccessResult(results, "1.25", "НК РФ п. 5 ст. 173");
                    }
                    else
                    {
                        AddErrorResult(results, "1.25", "Ошибка! Возможно нарушение: НК РФ п. 5 ст. 173");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.25");
                }
            }
            else { AddNotExecuteResult(results, "1.25"); }
            
            //Проверка НДС1.26

            if (ndssusumupla != null
                && f9 != null
                && f91 != null)
            {

                // Total tax of the tax-agent entries, built the same way as sf3_303 in 1.27.
                decimal bl_m040;

                decimal bl_m040sum;

                bl_m040 = 0;

                // Sums the tax calculated on every tax-agent entry. A null amount counts as 0,
                // while unreadable text throws.
                foreach (var sum in ndssusumupla)
                {

                    bl_m040sum =  sum.СумИсчисл != null ? decimal.Parse(sum.СумИсчисл, CultureInfo.InvariantCulture) : 0;

                    bl_m040 += bl_m040sum;

                }

                // VAT of f9 lines that carry Значение2, found with the same per-line rule as in
                // 1.25. A null line list leaves it at 0.
                decimal bl_cod2;

                bl_cod2 = 0;

                if (f9.КнПродСтр != null)
                {
                    foreach(var b_pro_b_str in f9.КнПродСтр)
                    {

                        bool bl_cod2khn = false;

                        if (b_pro_b_str.КодВидОпер != null)
                        {
                            foreach(var b_pro_b_khn in b_pro_b_str.КодВидОпер)
                            {
                                if (b_pro_b_khn == NO_NDS_9_1_003_03_05_05_01.ФайлДокументКнигаПродКнПродСтрКодВидОпер.Значение2)
                                {
                                    bl_cod2khn = true;
                                    break;
                                }
                            }
                        }

                        if (bl_cod2khn)
                        {
                            decimal b_pro_b_18 = b_pro_b_str.СумНДССФ18;

                            decimal s060 = b_pro_b_str.СумНДССФ10;

                            bl_cod2 += b_pro_b_18 + s060;
                        }
                    }
                }

                // The same sum for f91 lines. Both parts are added before the comparison.
                decimal bl_cod2nvda = 0;

                if (f91.КнПродДЛСтр != null)
                {
                    foreach (var nb_pro_e_str in f91.КнПродДЛСтр)
                    {

                        bool bl_pro_e_cod = false;

                        if (nb_pro_e_str.КодВидОпер != null)
                        {
                            foreach (var mpk_pro_e_nn in nb_pro_e_str.КодВидОпер)
                            {
                                if (mpk_pro_e_nn == NO_NDS_91_1_003_04_05_05_01.ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер.Значение2)
                                {
                                    bl_pro_e_cod = true;
                                    break;
                                }
                            }
                        }
                        if (bl_pro_e_cod)
                        {
                            decimal nb_pro_e_18 = nb_pro_e_str.СумНДССФ18;

                            decimal s060nbg = nb_pro_e_str.СумНДССФ10;

                            bl_cod2nvda += nb_pro_e_18 + s060nbg;
                        }
                    }
                }

                // Tax-agent tax must equal the VAT of Значение2 lines in the sales book plus those
                // in its supplement. A smaller tax-agent sum is flagged.
                if (bl_m040 == bl_cod2 + bl_cod2nvda)
                {
                    AddSuccessResult(results, "1.26", "НК РФ ст. 161, п. 4 ст. 173");
                }
                // For example, tax-agent tax of 300 against 200 plus 150 records an error, and 400
                // records not-performed.
                if (bl_m040 < bl_cod2 + bl_cod2nvda)
                {
                    AddErrorResult(results, "1.26", "Ошибка! Возможно нарушение: НК РФ ст. 161, п. 4 ст. 173");
                }
                if (bl_m040 > bl_cod2 + bl_cod2nvda)
                {
                    AddNotExecuteResult(results, "1.26");
                }
            }
            else { AddNotExecuteResult(results, "1.26"); }

            //Проверка НДС1.27
            if (ndssumupl164sumnaob != null
                && ndsnalneptv0 != null
                && ndssusumupla != null
                && ndsnalpodtv0 != null
                && f9 != null
                && f91 != null)
            {
                // 1.7 reads НалВосстОбщ through GetDoubleFromString, but here it goes through
                // decimal.Parse, so unreadable text in this field throws instead of counting as 0.
                decimal sf3_1 = ndssumupl164sumnaob.НалВосстОбщ != null ? decimal.Parse(ndssumupl164sumnaob.НалВосстОбщ, CultureInfo.InvariantCulture) : 0;
                decimal sf3_2 = ndsnalneptv0.СумНал164Ит != null ? decimal.Parse(ndsnalneptv0.СумНал164Ит, CultureInfo.InvariantCulture) : 0;

                decimal sf3_301;
                sf3_301 = 0;
                // Only the increases КорИсч16423Ув of the price corrections are added; 1.28 takes
                // the decreases КорИсч16423Ум.
                if (ndsnalneptv0.КорНалИзмЦен != null)
                {
                    foreach (var ds3 in ndsnalneptv0.КорНалИзмЦен)
                    {
                        decimal sf3_301sum = ds3.КорИсч16423Ув != null ? decimal.Parse(ds3.КорИсч16423Ув, CultureInfo.InvariantCulture) : 0;
                        sf3_301 += sf3_301sum;
                    }
                }

                decimal sf3_303;
                sf3_303 = 0;
                // The collection is non-null by the guard above, and the sum equals bl_m040 of
                // 1.26.
                foreach (var sfs303 in ndssusumupla)
                {
                    decimal sf3301s040 = sfs303.СумИсчисл != null ? decimal.Parse(sfs303.СумИсчисл, CultureInfo.InvariantCulture) : 0;
                    sf3_303 += sf3301s040;
                }
                decimal sf3_304;
                sf3_304 = 0;
                // НалВосст is summed across СумОпер4 and КорНБВозврТов, the same fields that 1.15
                // subtracts. Entries are read directly and must not be null.
                if (ndsnalpodtv0.СумОпер4 != null)
                {
                    foreach (var sf304 in ndsnalpodtv0.СумОпер4)
                    {
                        decimal sf3304n = sf304.НалВосст != null ? decimal.Parse(sf304.НалВосст, CultureInfo.InvariantCulture) : 0;
                        sf3_304 += sf3304n;
                    }
                }
                decimal sf3_305;
                sf3_305 = 0;
                if (ndsnalpodtv0.КорНБВозврТов != null)
                {
                    foreach (var sf305 in ndsnalpodtv0.КорНБВозврТов)
                    {
                        decimal sf3305n = sf305.НалВосст != null ? decimal.Parse(sf305.НалВосст, CultureInfo.InvariantCulture) : 0;
                        sf3_305 += sf3305n;
                    }
                }

                decimal sf3_6056;

                decimal sf3_6056d18 = f9.СумНДСВсКПр18;

                decimal sf3_6056d10 = f9.СумНДСВсКПр10;

                decimal sf3_6047 = f91.СумНДСИтКПр18;

                decimal sf3_6048 = f91.СумНДСИтКПр10;

                decimal sf3_6048d18 = f91.СумНДСВсП1Р9_18;

                decimal sf3_6048d10 = f91.СумНДСВсП1Р9_10;

                // f9 VAT at 18 and 10 percent, plus the f91 result totals, minus the f91
                // carried-over totals.
                sf3_6056 = sf3_6056d18 + sf3_6056d10 + sf3_6048d18 + sf3_6048d10 - sf3_6047 - sf3_6048;

                // All of section 3, section 6, the price corrections, tax-agent tax and the
                // section 4 restorations together must equal the sales-book VAT plus the net
                // change of the sales supplement. For example, 700 + 100 + 0 + 200 + 0 + 0 = 1000
                // must meet 1000.
                if (sf3_1 + sf3_2 + sf3_301 + sf3_303 + sf3_304 + sf3_305 == sf3_6056)
                {
                    AddSuccessResult(results, "1.27", "НК РФ ст. 153, 161, 164, 165, 166, 167, 173");
                }
                // A declaration side below the books records an error, and one above it records
                // not-performed.
                if (sf3_1 + sf3_2 + sf3_301 + sf3_303 + sf3_304 + sf3_305 < sf3_6056)
                {
                    AddErrorResult(results, "1.27", "Ошибка! Возможно нарушение: НК РФ ст. 153, 161, 164, 165, 166, 167, 173");
                }
                if (sf3_1 + sf3_2 + sf3_301 + sf3_303 + sf3_304 + sf3_305 > sf3_6056)
                {
                    AddNotExecuteResult(results, "1.27");
                }
            }
            else { AddNotExecuteResult(results, "1.27"); }
            //Проверка НДС1.28
            if (ndssumupl164sumvychet!=null
                && ndsnalpodtv0 !=null
                && f8 != null
                && f81 != null
                && ndsnalneptv0 != null)
            {
                // Every amount here is parsed with decimal.Parse, so a field with unreadable text
                // throws, while a null field counts as 0.
                decimal sn4s080 = ndssumupl164sumvychet.НалВычОбщ != null ? decimal.Parse(ndssumupl164sumvychet.НалВычОбщ, CultureInfo.InvariantCulture) : 0;
                decimal sn4s050;
                sn4s050 = 0;
                // Each СумОпер4 entry contributes both its deductible and its non-deductible
                // column.
                if (ndsnalpodtv0.СумОпер4 != null)
                {
                    foreach (var sn4 in ndsnalpodtv0.СумОпер4)
                    {
                        decimal sn4s040_301 = sn4.НалВычПод != null ? decimal.Parse(sn4.НалВычПод, CultureInfo.InvariantCulture) : 0;
                        decimal sn4s040_325 = sn4.НалНеПод != null ? decimal.Parse(sn4.НалНеПод, CultureInfo.InvariantCulture) : 0;
                        sn4s050 += sn4s040_301 + sn4s040_325;
                    }
                }
                // Section 5 is optional for 1.28 and counts as 0 when absent, unlike the other
                // sections in the condition above.
                decimal sn4s290 = ndsnalvychpred0 != null && ndsnalvychpred0.СумВозмПдтв != null ? decimal.Parse(ndsnalvychpred0.СумВозмПдтв, CultureInfo.InvariantCulture) : 0;
                decimal sn4s300 = ndsnalvychpred0 != null && ndsnalvychpred0.СумВозмНеПдтв != null ? decimal.Parse(ndsnalvychpred0.СумВозмНеПдтв, CultureInfo.InvariantCulture) : 0;
                decimal sn4s410 = ndsnalneptv0.НалВычНеПодИт != null ? decimal.Parse(ndsnalneptv0.НалВычНеПодИт, CultureInfo.InvariantCulture) : 0;
                decimal sn4s4158;
                sn4s4158 = 0;
                // Return corrections of section 6 add their КорИсч16423 amounts.
                if (ndsnalneptv0.КорНалВозврТов != null)
                {
                    foreach (var sn4fn in ndsnalneptv0.КорНалВозврТов)
                    {
                        decimal sn4s4158fn = sn4fn.КорИсч16423 != null ? decimal.Parse(sn4fn.КорИсч16423, CultureInfo.InvariantCulture) : 0;
                        sn4s4158 += sn4s4158fn;
                    }
                }
                decimal sn4s415u;
                sn4s415u = 0;
                if (ndsnalneptv0.КорНалИзмЦен != null)
                {
                    foreach (var sn4fnk in ndsnalneptv0.КорНалИзмЦен)
                    {
                        decimal sn4s415u1 = sn4fnk.КорИсч16423Ум != null ? decimal.Parse(sn4fnk.КорИсч16423Ум, CultureInfo.InvariantCulture) : 0;
                        sn4s415u += sn4s415u1;
                    }
                }

                // Every deduction the declaration reports. It is compared with the purchase-book
                // VAT adjusted by its supplement, the same way as in 1.25.
                decimal sn4stolsr = sn4s080 + sn4s050 + sn4s290 + sn4s300 + sn4s410 + sn4s4158 + sn4s415u;
                // Same purchase-side figure as blg7 in 1.25, built from the same three decimal
                // totals.
                decimal sn4s050b8 = f8.СумНДСВсКПк;

                decimal sn4s050k2med = f81.СумНДСИтКПк;

                decimal sn4s050k2medop1 = f81.СумНДСИтП1Р8;

                if (sn4stolsr == sn4s050b8 + (sn4s050k2medop1 - sn4s050k2med))
                {
                    AddSuccessResult(results, "1.28", "НК РФ ст. 171, 172");
                }
                // For example, deductions of 1200 against 1000 + (150 − 100) = 1050 record an
                // error, and 1000 records not-performed.
                if (sn4stolsr > sn4s050b8 + (sn4s050k2medop1 - sn4s050k2med))
                {
                    AddErrorResult(results, "1.28", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                }
                if (sn4stolsr < sn4s050b8 + (sn4s050k2medop1 - sn4s050k2med))
                {
                    AddNotExecuteResult(results, "1.28");
                }

            }
            else { AddNotExecuteResult(results, "1.28"); }

            //Проверка НДС1.29

            if (ndssumupl164sumvychet != null
                && f8 != null
                && f81 != null)
            {
                // Declared customs VAT, compared with the deductible VAT of f8 lines and the VAT
                // of f81 lines that carry Значение9.
                decimal ras290tb = ndssumupl164sumvychet.НалУплТамож != null ? decimal.Parse(ndssumupl164sumvychet.НалУплТамож, CultureInfo.InvariantCulture) : 0;
                decimal s307tb9;
                s307tb9 = 0;

                if (f8.КнПокСтр != null)
                {
                    foreach (var sb9f8 in f8.КнПокСтр)
                    {
                        bool s307tb9chkv = false;
                        if (sb9f8.КодВидОпер != null)
                        {
                            foreach (var sb9f8k in sb9f8.КодВидОпер)
                            {
                                // Only purchase lines carrying code Значение9 are summed for
                                // customs VAT (1.29); 1.30 uses Значение8 and 1.31 uses Значение2.
                                if (sb9f8k == NO_NDS_8_1_003_01_05_05_02.ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Значение9)
                                {
                                    s307tb9chkv = true;
                                    break;
                                }
                            }
                        }
                        if (s307tb9chkv)
                        {
                            // f8 lines contribute СумНДСВыч, while f81 lines below contribute
                            // СумНДС.
                            decimal s310tb9 = sb9f8.СумНДСВыч;
                            s307tb9 += s310tb9;
                        }
                    }
                }
                decimal s307tb9d100;
                s307tb9d100 = 0;

                if (f81.КнПокДЛСтр != null)
                {
                    foreach (var s307tb9_1 in f81.КнПокДЛСтр)
                    {
                        bool s307tb9d1001chk = false;
                        if (s307tb9_1.КодВидОпер != null)
                        {
                            foreach (var s307tb9d1001 in s307tb9_1.КодВидОпер)
                            {
                                if (s307tb9d1001 == NO_NDS_81_1_003_02_05_05_02.ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Значение9)
                                {
                                    s307tb9d1001chk = true;
                                    break;
                                }
                            }
                        }
                        if (s307tb9d1001chk)
                        {
                            decimal s307tb9b100 = s307tb9_1.СумНДС;
                            s307tb9d100 += s307tb9b100;
                        }
                    }
                }

                // For example, a declared 500 against lines of 300 in f8 and 150 in f81 records an
                // error, and 450 records success.
                if (ras290tb == s307tb9 + s307tb9d100)
                {
                    AddSuccessResult(results, "1.29", "НК РФ ст. 171, 172");
                }
                if (ras290tb > s307tb9 + s307tb9d100)
                {
                    AddErrorResult(results, "1.29", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                }
                if (ras290tb < s307tb9 + s307tb9d100)
                {
                    AddNotExecuteResult(results, "1.29");
                }
            }
            else { AddNotExecuteResult(results, "1.29"); }

            //Проверка НДС1.30

            if (ndssumupl164sumvychet != null
                && f8 != null
                && f81 != null)
            {
                // Same pattern as 1.29, for НалУплНОТовТС and code Значение8.
                decimal r3k3 = ndssumupl164sumvychet.НалУплНОТовТС != null ? decimal.Parse(ndssumupl164sumvychet.НалУплНОТовТС, CultureInfo.InvariantCulture) : 0;
                decimal r340xbkh8;
                r340xbkh8 = 0;

                if (f8.КнПокСтр != null)
                {
                    foreach (var rf8 in f8.КнПокСтр)
                    {
                        bool flagr8 = false;
                        if (rf8.КодВидОпер != null)
                        {
                            foreach (var rf8cod in rf8.КодВидОпер)
                            {
                                if (rf8cod == NO_NDS_8_1_003_01_05_05_02.ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Значение8)
                                {
                                    flagr8 = true;
                                    break;
                                }
                            }
                        }
                        if (flagr8)
                        {
                            decimal r310xab8kh = rf8.СумНДСВыч;
                            r340xbkh8 = r340xbkh8 + r310xab8kh;
                        }
                    }
                }

                decimal r340xbh8;
                r340xbh8 = 0;

                if (f81.КнПокДЛСтр != null)
                {
                    foreach (var rf81 in f81.КнПокДЛСтр)
                    {
                        bool flagr81 = false;
                        if (rf81.КодВидОпер != null)
                        {
                            foreach (var rf81cod in rf81.КодВидОпер)
                            {
                                if (rf81cod == NO_NDS_81_1_003_02_05_05_02.ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Значение8)
                                {
                                    flagr81 = true;
                                    break;
                                }
                            }
                        }
                        if (flagr81)
                        {
                            decimal rf81kod8 = rf81.СумНДС;
                            r340xbh8 = r340xbh8 + rf81kod8;
                        }
                    }
                }
                if (r3k3 == r340xbkh8 + r340xbh8)
                {
                    AddSuccessResult(results, "1.30", "НК РФ п. 1 ст. 153, ст. 171, 172, Протокол р. III");
                }
                if (r3k3 > r340xbkh8 + r340xbh8)
                {
                    AddErrorResult(results, "1.30", "Ошибка! Возможно нарушение: НК РФ п. 1 ст. 153, ст. 171, 172, Протокол р. III");
                }
                if (r3k3 < r340xbkh8 + r340xbh8)
                {
                    AddNotExecuteResult(results, "1.30");
                }
            }
            else { AddNotExecuteResult(results, "1.30"); }

            //Проверка НДС1.31

            if (ndssumupl164sumvychet != null
                && f8 != null
                && f81 != null)
            {
                // Same pattern again, for НалУплПокНА. 1.2 also reads this field, but through
                // GetDoubleFromString; here decimal.Parse throws on unreadable text.
                decimal u20j2 = ndssumupl164sumvychet.НалУплПокНА != null ? decimal.Parse(ndssumupl164sumvychet.НалУплПокНА, CultureInfo.InvariantCulture) : 0;
                decimal utf8;
                utf8 = 0;
                if (f8.КнПокСтр != null)
                {
                    foreach (var tf8 in f8.КнПокСтр)
                    {
                        bool flagtf8 = false;

                        // These code loops skip a missing code list, like those in 1.29 and 1.30.
                        if (tf8.КодВидОпер != null)
                        foreach (var tf8cod in tf8.КодВидОпер)
                        {
                            if (tf8cod == NO_NDS_8_1_003_01_05_05_02.ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Значение2)
                            {
                                flagtf8 = true;
                                break;
                            }
                        }
                        if (flagtf8)
                        {
                            decimal tf8fy = tf8.СумНДСВыч;
                            utf8 = utf8 + tf8fy;
                        }
                    }
                }

                decimal kel81;
                kel81 = 0;

                if (f81.КнПокДЛСтр != null)
                {
                    foreach (var k8 in f81.КнПокДЛСтр)
                    {
                        bool k81 = false;

                        if (k8.КодВидОпер != null)
                        foreach (var cod81 in k8.КодВидОпер)
                        {
                            if (cod81 == NO_NDS_81_1_003_02_05_05_02.ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Значение2)
                            {
                                k81 = true;
                                break;
                            }
                        }
                        if (k81)
                        {
                            decimal cod81cr = k8.СумНДС;
                            kel81 += cod81cr;
                        }
                    }
                }
                // A declared amount above the matching lines records an error, and one below them
                // records not-performed.
                if (u20j2 == utf8 + kel81)
                {
                    AddSuccessResult(results, "1.31", "НК РФ ст. 161, 171, 172");
                }
                if (u20j2 > utf8 + kel81)
                {
                    AddErrorResult(results, "1.31", "Ошибка! Возможно нарушение: НК РФ ст. 161, 171, 172");
                }
                if (u20j2 < utf8 + kel81)
                {
                    AddNotExecuteResult(results, "1.31");
                }
            }
            else { AddNotExecuteResult(results, "1.31"); }

            //Проверка НДС1.32

            if (f8 != null)
            {
                // The total must equal the sum of deductible VAT over all book lines. A total
                // above that sum is flagged.
                decimal f8vtr1 = f8.СумНДСВсКПк;

                decimal f8vtr2;

                f8vtr2 = 0;

                if (f8.КнПокСтр != null)
                {
                    foreach (var f8vtr3 in f8.КнПокСтр)
                    {
                        // Every line counts, whatever its operation codes. Lines are read directly
                        // and must not be null.
                        f8vtr2 += f8vtr3.СумНДСВыч;
                    }
                }

                if (f8vtr2 == f8vtr1)
                {
                    AddSuccessResult(results, "1.32", "НК РФ ст. 171, 172, п. 7 Раздела II Приложения 4 к Постановлению N 1137");
                }
                if (f8vtr2 < f8vtr1)
                {
                    AddErrorResult(results, "1.32", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172, п. 7 Раздела II Приложения 4 к Постановлению N 1137");
                }
                if (f8vtr2 > f8vtr1)
                {
                    AddNotExecuteResult(results, "1.32");
                }
            }
            else { AddNotExecuteResult(results, "1.32"); }

            //Проверка НДС1.33

            if (f81 != null)
            {
                // Carried-over total and result total of f81, compared with the sum of СумНДС over
                // its lines.
                decimal druz15 = f81.СумНДСИтКПк;
                decimal druz15rez = f81.СумНДСИтП1Р8;
                decimal druz17;
                druz17 = 0;

                if (f81.КнПокДЛСтр != null)
                {
                    foreach (var f81r in f81.КнПокДЛСтр)
                    {
                        druz17 += f81r.СумНДС;
                    }
                }

                // The supplement's carried-over total plus its own lines must give its result
                // total. For example, 100 + 50 = 150.
                if (druz15 + druz17 == druz15rez)
                {
                    AddSuccessResult(results, "1.33", "НК РФ ст. 171, 172");
                }
                // For example, 100 carried over and lines of 50 against a result of 160 record an
                // error, and against 140 they record not-performed.
                if (druz15 + druz17 < druz15rez)
                {
                    AddErrorResult(results, "1.33", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                }
                if (druz15 + druz17 > druz15rez)
                {
                    AddNotExecuteResult(results, "1.33");
                }
            }
            else { AddNotExecuteResult(results, "1.33"); }

            //Проверка НДС1.34
            if (f9 != null)
            {
                // Declared f9 value of sales at 18 percent, compared with СтоимПродСФ18 summed
                // over every line.
                decimal nahd8s020 = f9.СтПродБезНДС18;

                decimal nahd8s101;
                nahd8s101 = 0;

                if (f9.КнПродСтр != null)
                {
                    foreach (var nahd8str in f9.КнПродСтр)
                    {
                        // This sum covers every line regardless of operation code. Lines are
                        // assumed non-null here.
                        nahd8s101 = nahd8s101 + nahd8str.СтоимПродСФ18;
                    }
                }

                if (nahd8s101 == nahd8s020)
                {
                    AddSuccessResult(results, "1.34", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                // For 1.34 to 1.38, a line sum above the total records an error and one below it
                // records not-performed. For example, lines of 700 and 500 against a total of 1000
                // record an error.
                if (nahd8s101 > nahd8s020)
                {
                    AddErrorResult(results, "1.34", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (nahd8s101 < nahd8s020)
                {
                    AddNotExecuteResult(results, "1.34");
                }
            }
            else { AddNotExecuteResult(results, "1.34"); }

            //Проверка НДС1.35

            if (f9 != null)
            {
                // Same as 1.34, for the 10 percent column СтоимПродСФ10.
                decimal shd8s505 = f9.СтПродБезНДС10;
                decimal shd8c505;
                shd8c505 = 0;

                if (f9.КнПродСтр != null)
                {
                    foreach (var shd8cs505 in f9.КнПродСтр)
                    {
                        shd8c505 += shd8cs505.СтоимПродСФ10;
                    }
                }

                if (shd8c505 == shd8s505)
                {
                    AddSuccessResult(results, "1.35", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (shd8c505 > shd8s505)
                {
                    AddErrorResult(results, "1.35", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (shd8c505 < shd8s505)
                {
                    AddNotExecuteResult(results, "1.35");
                }
            }
            else { AddNotExecuteResult(results, "1.35"); }

            //Проверка НДС1.36

            if (f9 != null)
            {
                // Same again, for the 0 percent column СтоимПродСФ0.
                decimal cd8s768 = f9.СтПродБезНДС0;

                decimal cd8s811;
                cd8s811 = 0;

                if (f9.КнПродСтр != null)
                {
                    foreach (var cd8s445 in f9.КнПродСтр)
                    {
                        cd8s811 = cd8s811 + cd8s445.СтоимПродСФ0;
                    }
                }

                if (cd8s811 == cd8s768)
                {
                    AddSuccessResult(results, "1.36", "НК РФ ст. 164, 165, 167, 173");
                }
                if (cd8s811 > cd8s768)
                {
                    AddErrorResult(results, "1.36", "Ошибка! Возможно нарушение: НК РФ ст. 164, 165, 167, 173");
                }
                if (cd8s811 < cd8s768)
                {
                    AddNotExecuteResult(results, "1.36");
                }
            }
            else { AddNotExecuteResult(results, "1.36"); }

            //Проверка НДС1.37

            if (f9 != null)
            {
                // Same for VAT at 18 percent: СумНДССФ18 over all lines against СумНДСВсКПр18.
                decimal vn8s376 = f9.СумНДСВсКПр18;
                decimal vn8c376;
                vn8c376 = 0;

                if (f9.КнПродСтр != null)
                {
                    foreach (var vn8s578 in f9.КнПродСтр)
                    {
                        vn8c376 += vn8s578.СумНДССФ18;
                    }
                }

                if (vn8c376 == vn8s376)
                {
                    AddSuccessResult(results, "1.37", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (vn8c376 > vn8s376)
                {
                    AddErrorResult(results, "1.37", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (vn8c376 < vn8s376)
                {
                    AddNotExecuteResult(results, "1.37");
                }
            }
            else { AddNotExecuteResult(results, "1.37"); }

            //Проверка НДС1.38
            if (f9 != null)
            {
                // Same for VAT at 10 percent: СумНДССФ10 against СумНДСВсКПр10.
                decimal bnmhd9b030 = f9.СумНДСВсКПр10;
                decimal bnmhd9c160;
                bnmhd9c160 = 0;

                if (f9.КнПродСтр != null)
                {
                    foreach (var bnmhd9c080 in f9.КнПродСтр)
                    {
                        bnmhd9c160 += bnmhd9c080.СумНДССФ10;
                    }
                }

                if (bnmhd9c160 == bnmhd9b030)
                {
                    AddSuccessResult(results, "1.38", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (bnmhd9c160 > bnmhd9b030)
                {
                    AddErrorResult(results, "1.38", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (bnmhd9c160 < bnmhd9b030)
                {
                    AddNotExecuteResult(results, "1.38");
                }
            }
            else { AddNotExecuteResult(results, "1.38"); }

            //Проверка НДС1.39
            if (f91 != null)
            {
                // The value at 18 percent carried over, plus the f91 lines, must give
                // СтПродВсП1Р9_18.
                decimal vns20h10 = f91.ИтСтПродКПр18;
                decimal vnsb10n100 = f91.СтПродВсП1Р9_18;
                decimal vnsbn280v0;
                vnsbn280v0 = 0;

                if (f91.КнПродДЛСтр != null)
                {
                    foreach (var vnsbn100 in f91.КнПродДЛСтр)
                    {
                        vnsbn280v0 = vnsbn280v0 + vnsbn100.СтоимПродСФ18;
                    }
                }

                // The same shape holds for the sales supplement lines at each rate: the
                // carried-over total plus the new lines must equal the supplement total.
                if (vns20h10 + vnsbn280v0 == vnsb10n100)
                {
                    AddSuccessResult(results, "1.39", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                // A left side above the result total records an error. For example, 100 carried
                // over and lines of 60 against 150 record an error, and against 170 they record
                // not-performed.
                if (vns20h10 + vnsbn280v0 > vnsb10n100)
                {
                    AddErrorResult(results, "1.39", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (vns20h10 + vnsbn280v0 < vnsb10n100)
                {
                    AddNotExecuteResult(results, "1.39");
                }
            }
            else { AddNotExecuteResult(results, "1.39"); }

            //Проверка НДС1.40

            if (f91 != null)
            {
                // Same as 1.39, for the 10 percent value columns.
                decimal vnsb10 = f91.ИтСтПродКПр10;
                decimal vnsbb10561 = f91.СтПродВсП1Р9_10;

                decimal vnsb1056;
                vnsb1056 = 0;

                if (f91.КнПродДЛСтр != null)
                {
                    foreach (var vnsbb105_1 in f91.КнПродДЛСтр)
                    {
                        vnsb1056 += vnsbb105_1.СтоимПродСФ10;
                    }
                }
                if (vnsb10 + vnsb1056 == vnsbb10561)
                {
                    AddSuccessResult(results, "1.40", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (vnsb10 + vnsb1056 > vnsbb10561)
                {
                    AddErrorResult(results, "1.40", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (vnsb10 + vnsb1056 < vnsbb10561)
                {
                    AddNotExecuteResult(results, "1.40");
                }
            }
            else { AddNotExecuteResult(results,"1.40"); }

            //Проверка НДС1.41

            if (f91 != null)
            {
                // Same shape, for the 0 percent value columns.
                decimal vnsb0 = f91.ИтСтПродКПр0;
                decimal vnsb0281 = f91.СтПродВсП1Р9_0;
                decimal vnsbb0280;
                vnsbb0280 = 0;

                if (f91.КнПродДЛСтр != null)
                {
                    foreach (var vnsb0281m in f91.КнПродДЛСтр)
                    {
                        vnsbb0280 += vnsb0281m.СтоимПродСФ0;
                    }
                }

                if (vnsb0 + vnsbb0280 == vnsb0281)
                {
                    AddSuccessResult(results, "1.41", "НК РФ ст. 164, 165, 167, 173");
                }
                // For 0 percent the error direction is the reverse of 1.39 and 1.40: a supplement
                // total larger than the carried-over amount plus the lines is flagged.
                if (vnsb0 + vnsbb0280 < vnsb0281)
                {
                    AddErrorResult(results, "1.41", "Ошибка! Возможно нарушение: НК РФ ст. 164, 165, 167, 173");
                }
                if (vnsb0 + vnsbb0280 > vnsb0281)
                {
                    AddNotExecuteResult(results, "1.41");
                }
            }
            else { AddNotExecuteResult(results,"1.41"); }
            //Проверка НДС1.42

            if (f91 != null)
            {
                // Same shape, for VAT at 18 percent, with СумНДССФ18 summed over the f91 lines.
                decimal qv14a = f91.СумНДСИтКПр18;
                decimal qv14d10sum = f91.СумНДСВсП1Р9_18;

                decimal qv14a1;
                qv14a1 = 0;

                if (f91.КнПродДЛСтр != null)
                {
                    foreach (var qv14s450 in f91.КнПродДЛСтр)
                    {
                        qv14a1 += qv14s450.СумНДССФ18;
                    }
                }

                if (qv14a + qv14a1 == qv14d10sum)
                {
                    AddSuccessResult(results, "1.42", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                // The error direction is the same as in 1.41: a result total above the
                // carried-over amount plus the lines is flagged.
                if (qv14a + qv14a1 < qv14d10sum)
                {
                    AddErrorResult(results, "1.42", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (qv14a + qv14a1 > qv14d10sum)
                {
                    AddNotExecuteResult(results, "1.42");
                }
            }
            else { AddNotExecuteResult(results, "1.42"); }

            //Проверка НДС1.43
           
            if (f91 != null)
            {
                // Same shape, for VAT at 10 percent. Here the error direction is again that of
                // 1.39 and 1.40.
                decimal cvn210d10 = f91.СумНДСИтКПр10;
                decimal cvn210s10 = f91.СумНДСВсП1Р9_10;
                decimal cvn210d10_1;
                cvn210d10_1 = 0;

                if (f91.КнПродДЛСтр != null)
                {
                    foreach (var cvn210_1 in f91.КнПродДЛСтр)
                    {
                        cvn210d10_1 += cvn210_1.СумНДССФ10;
                    }
                }

                if (cvn210d10 + cvn210d10_1 == cvn210s10)
                {
                    AddSuccessResult(results, "1.43", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (cvn210d10 + cvn210d10_1 > cvn210s10)
                {
                    AddErrorResult(results, "1.43", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (cvn210d10 + cvn210d10_1 < cvn210s10)
                {
                    AddNotExecuteResult(results, "1.43");
                }
            }
            else { AddNotExecuteResult(results, "1.43"); }

            //Проверка НДС1.44
            if (f1735 != null)
            {
                // Three sums are built in one pass over f1735. An empty array leaves all of them
                // at 0, so 1.44 records success.
                decimal bhn44_d7 = 0;
                decimal bhn44k5 = 0;
                decimal bhn44d6 = 0;
                foreach (var n44_0 in f1735)
                {
                    bhn44_d7 += n44_0.СтоимТовБНалВс;
                    bhn44k5 += n44_0.СумНалПокуп;
                    bhn44d6 += n44_0.СтоимТовСНалВс;
                }
                // The buyer's tax on each issued invoice is checked as the value with tax minus
                // the value without tax, summed over all invoices. For example, 1180 − 1000 = 180.
                if (bhn44k5 == bhn44d6 - bhn44_d7)
                {
                    AddSuccessResult(results, "1.44", "НК РФ ст. 173");
                }
                // A tax sum below the difference records an error, and one above it records
                // not-performed.
                if (bhn44k5 < bhn44d6 - bhn44_d7)
                {
                    AddErrorResult(results, "1.44", "Ошибка! Возможно нарушение: НК РФ ст. 173");
                }
                if (bhn44k5 > bhn44d6 - bhn44_d7)
                {
                    AddNotExecuteResult(results, "1.44");
                }
            }
            else { AddNotExecuteResult(results, "1.44"); }
            // Results come back in check order. Every check adds at least one entry, except 1.2
            // when other codes are present and 1.3 when the collection is empty.
            return results;
		}
		/// <summary>
		/// Turns a numeric field into a double. Missing text and text that does not parse both give
		/// 0, so a malformed amount is counted as zero and never aborts the run. Parsing uses the
		/// invariant culture with NumberStyles.Number, so the decimal separator is a point and a
		/// leading sign is accepted.
		/// </summary>
		private double GetDoubleFromString(string value)
		{
			// A null field is treated the same as an empty or unreadable one: all give 0.
			if (value == null)
				return 0;

			// NumberStyles.Number allows surrounding white space, a leading or trailing sign, the
			// invariant group separator and a decimal point, but no exponent. For example,
			// "1,000.50" gives 1000.5, while "1e3" fails and gives 0.
			if (double.TryParse(value,
				System.Globalization.NumberStyles.Number,
				System.Globalization.CultureInfo.InvariantCulture,
				out var result))
				return result;

			// Reached when parsing fails, for example for an empty string or text containing
			// letters.
			return 0;
		}
	}
}
