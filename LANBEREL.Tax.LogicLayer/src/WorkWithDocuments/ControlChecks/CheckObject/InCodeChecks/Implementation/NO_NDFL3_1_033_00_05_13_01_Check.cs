/*
 * Runs arithmetic cross-checks over one deserialized NO_NDFL3_1_033_00_05_13_01 declaration and
 * turns each check into a coded result. Execute gets a declaration from the environment, casts its
 * DeserializedRepresentation to the generated model and caches the НДФЛ3 sub-elements in locals.
 * It then walks the numbered check groups 1.x through 11.x in a fixed order, appending to one list
 * through the base-class helpers AddErrorResult, AddSuccessResult and AddNotExecuteResult. Most
 * checks compare a declared total with a sum rebuilt from other fields and report a lower/higher
 * code pair, or a success for both codes when the two are equal. Checks repeated per row carry an
 * "экземпляр N" suffix built from a 1-based counter, while absent optional sections mostly yield
 * not-executed entries. The two decimal accumulators and the counter i are scratch state shared by
 * all groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities;
using NO_NDFL3_1_033_00_05_13_01 = LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Declaration check for one declaration format. Its only member overrides Execute from
    /// BaseDeclarationCheck, and it keeps no state between calls because every working value is a
    /// local.
    /// </summary>
    class NO_NDFL3_1_033_00_05_13_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Returns a filled List rather than yielding, so every result is computed eagerly during
        /// the call. Any exception from a parse or a null member ends the whole run, and no partial
        /// list reaches the caller.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // The predicate accepts any declaration, so the check runs on whichever one
            // GetDeclaration returns under that condition.
            var decl = env.GetDeclaration(d => true);
            // The explicit cast throws InvalidCastException if the deserialized object is of a
            // different model type, so this check only runs against declarations deserialized into
            // this exact format class.
            var duCorrectedDataChain = (NO_NDFL3_1_033_00_05_13_01.NO_NDFL3_1_033_00_05_13_01)decl.DeserializedRepresentation;
            // Results are appended in the order the checks run below, so the list order follows
            // the group order 1.x, 2.x and so on up to 11.x.
            var resList = new List<ICameralCheckResult>();


            // 1.2
            // Проверка выполняется на основании "Сумма налога к уплате (доплате)" из ст.150 ПУ р.2
            var ФайлДокументНДФЛ3СумНалПу = duCorrectedDataChain.Документ.НДФЛ3.СумНалПу;
            // СумНалПу and НалБаза are enumerated below with no null test, so both must be
            // present. The other locals are optional sections, each tested for null before the
            // group that depends on it runs.
            var ФайлДокументНДФЛ3НалБаза = duCorrectedDataChain.Документ.НДФЛ3.НалБаза;
            var ФайлДокументНДФЛ3ДоходИстРФ = duCorrectedDataChain.Документ.НДФЛ3.ДоходИстРФ;
            var ФайлДокументНДФЛ3ДоходИстИно = duCorrectedDataChain.Документ.НДФЛ3.ДоходИстИно;
            var ФайлДокументНДФЛ3ДоходПредпр = duCorrectedDataChain.Документ.НДФЛ3.ДоходПредпр;
            var ФайлДокументНДФЛ3ДоходОсвПрев = duCorrectedDataChain.Документ.НДФЛ3.ДоходОсвПрев;
            var ФайлДокументНДФЛ3ВычСтандСоц = duCorrectedDataChain.Документ.НДФЛ3.ВычСтандСоц;
            var ФайлДокументНДФЛ3ИмущНалВычПр = duCorrectedDataChain.Документ.НДФЛ3.ИмущНалВычПр;
            var ФайлДокументНДФЛ3ИмущНалВычНов = duCorrectedDataChain.Документ.НДФЛ3.ИмущНалВычНов;
            var ФайлДокументНДФЛ3ДохОперЦБ = duCorrectedDataChain.Документ.НДФЛ3.ДохОперЦБ;
            var ФайлДокументНДФЛ3ВычСоцИнв219 = duCorrectedDataChain.Документ.НДФЛ3.ВычСоцИнв219;

            // i is the 1-based instance counter shared by the per-row checks. Most groups reset it
            // to 0 before their loop so that instance numbers restart at 1.
            int i = 0;
            // These two int totals compare the payable amounts stated in section 1 (ПодлУпл over
            // СумНалПу) with the payable amounts calculated per section-2 row (РасчНалПУ.ПодлУпл
            // over НалБаза).
            int januaryStringShouldBeEqual = 0;
            int februareStringShouldBeEqual = 0;
            foreach (var i1 in ФайлДокументНДФЛ3СумНалПу)
            {
                // Values for which IsNullEmptyOrWhiteSpace reports true add 0. Any other value
                // goes through Convert.ToInt32, which throws FormatException for text such as
                // "1500.50" and OverflowException above int.MaxValue, so these amounts must be
                // whole numbers. Example: rows "1000" and "500" give 1500.
                januaryStringShouldBeEqual += i1.ПодлУпл.IsNullEmptyOrWhiteSpace() ? 0 : Convert.ToInt32(i1.ПодлУпл);
            }
            foreach (var i1 in ФайлДокументНДФЛ3НалБаза)
            {
                // Rows without РасчНалПУ, or with a blank ПодлУпл, add 0, so section 2 can hold
                // rows that calculate no payable tax.
                februareStringShouldBeEqual += i1.РасчНалПУ != null && !(i1.РасчНалПУ.ПодлУпл.IsNullEmptyOrWhiteSpace()) ? Convert.ToInt32(i1.РасчНалПУ.ПодлУпл) : 0;
            }

            // Paired codes work by direction. A lower section-1 total records only an error for
            // 1.2, a higher one records only an error for 1.3, and equality records a success for
            // both. Most two-code checks below have this same shape. Example: 1500 against 1500
            // gives two successes.
            if (januaryStringShouldBeEqual < februareStringShouldBeEqual)
            {
                AddErrorResult(resList, "1.2", "сумма ст. 40 р. 1 < суммы ст. 150 р. 2, занижена сумма налога к уплате (доплате)");
            }
            else if (januaryStringShouldBeEqual > februareStringShouldBeEqual)
            {
                AddErrorResult(resList, "1.3", "сумма ст. 40 р. 1 > суммы ст. 150 р. 2, завышена сумма налога к уплате (доплате)");
            }
            else
            {
                AddSuccessResult(resList, "1.2", "сумма ст. 40 р. 1 = сумме ст. 150 р. 2");
                AddSuccessResult(resList, "1.3", "сумма ст. 40 р. 1 = сумме ст. 150 р. 2");
            }


            // 1.4
            // Проверка выполняется на основании "Подлежит возврату" из ст.160 ПУ р.2
            var marchStringShouldBeEqual = 0;
            // Same comparison as 1.2/1.3 but for the refund amount ПодлВозв. The first variable
            // holds the section-1 total and this one the section-2 total.
            var aprStringShouldBeEqual = 0;
            foreach (var i1 in ФайлДокументНДФЛ3СумНалПу)
            {
                // This sum tests ПодлВозв with IsNullEmpty, while the other three int sums use
                // IsNullEmptyOrWhiteSpace. Non-empty text is parsed by Convert.ToInt32 under the
                // same whole-number rule as above.
                marchStringShouldBeEqual += i1.ПодлВозв.IsNullEmpty() ? 0 : Convert.ToInt32(i1.ПодлВозв);
            }
            foreach (var i1 in ФайлДокументНДФЛ3НалБаза)
            {
                aprStringShouldBeEqual += i1.РасчНалПУ != null && !(i1.РасчНалПУ.ПодлВозв.IsNullEmptyOrWhiteSpace()) ? Convert.ToInt32(i1.РасчНалПУ.ПодлВозв) : 0;
            }

            // A smaller section-1 refund total records 1.4, a larger one records 1.5, and equality
            // gives successes for both.
            if (marchStringShouldBeEqual < aprStringShouldBeEqual)
            {
                AddErrorResult(resList, "1.4", "сумма ст. 50 р. 1 > суммы ст. 160 р. 2, завышена сумма налога к возврату");
            }
            else if (marchStringShouldBeEqual > aprStringShouldBeEqual)
            {
                AddErrorResult(resList, "1.5", "сумма ст. 50 р. 1 < суммы ст. 160 р. 2, занижена сумма налога к возврату");
            }
            else
            {
                AddSuccessResult(resList, "1.4", "сумма ст. 50 р. 1 = сумме ст. 160 р. 2");
                AddSuccessResult(resList, "1.5", "сумма ст. 50 р. 1 = сумме ст. 160 р. 2");
            }


            // 2.1, 2.2
            decimal sumOfChapter2String1Value1 = default(decimal);
            // These two decimals are scratch accumulators shared by every check from 2.1 onward.
            // The first usually holds the declared value and the second the value rebuilt from
            // other fields. Each check assigns them before comparing.
            decimal sumOfChapter3String51Value2 = default(decimal);

            // Only rows whose ВидДоход is Item1 or Item2 and that carry РасчНалБаза count toward
            // the declared side. Each such row adds ДоходОбщ plus СумДохДивКИК.
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                if (val.РасчНалБаза != null)
                {
                    if (val.ВидДоход == NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3НалБазаВидДоход.Item1 || val.ВидДоход == NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3НалБазаВидДоход.Item2)
                    {
                        decimal tmp1 = val.РасчНалБаза.ДоходОбщ;
                        decimal tmp2 = val.РасчНалБаза.СумДохДивКИК;
                        sumOfChapter2String1Value1 += tmp1 + tmp2;
                    }
                }
            }
            // A missing ДоходИстРФ section adds nothing instead of failing. The same holds for
            // ДоходИстИно, ДоходПредпр and РасчИнвВыч below.
            if (ФайлДокументНДФЛ3ДоходИстРФ != null)
                foreach (var val in ФайлДокументНДФЛ3ДоходИстРФ)
                {
                    // Rows with ВидДоход Item8 are left out here and counted instead in the
                    // 2.3/2.4 sum, so every ДоходИстРФ row lands in exactly one of the two checks.
                    decimal tmp = val.ВидДоход != NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходИстРФВидДоход.Item8 ? val.Доход : decimal.Zero;
                    sumOfChapter3String51Value2 += tmp;
                }

            if (ФайлДокументНДФЛ3ДоходИстИно != null)
                foreach (var val in ФайлДокументНДФЛ3ДоходИстИно)
                {
                    if (val.РасчДохНалИно != null)
                        foreach (var val2 in val.РасчДохНалИно)
                        {
                            // Likewise, foreign calculation rows with КодВидДох Item1 are excluded
                            // here and summed by 2.3/2.4.
                            decimal tmp = val2.КодВидДох != NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох.Item1 ? val2.ДоходИноРуб : decimal.Zero;
                            sumOfChapter3String51Value2 += tmp;
                        }
                }

            // ДоходИт joins the rebuilt total. On the next line, РасчИнвВыч is null-tested
            // separately because ВычСтандСоц may exist without it.
            sumOfChapter3String51Value2 += ФайлДокументНДФЛ3ДоходПредпр != null ? ФайлДокументНДФЛ3ДоходПредпр.ДоходИт : decimal.Zero;
            sumOfChapter3String51Value2 += ФайлДокументНДФЛ3ВычСтандСоц != null && ФайлДокументНДФЛ3ВычСтандСоц.РасчИнвВыч != null ? ФайлДокументНДФЛ3ВычСтандСоц.РасчИнвВыч.ИнвВычПредВосст : decimal.Zero;


            // Worked example: one НалБаза row with ВидДоход Item1, ДоходОбщ 500000 and
            // СумДохДивКИК 0 is compared with ДоходИстРФ rows of 450000 (not Item8) and 30000
            // (Item8) plus ДоходИт 50000. The rebuilt side is 500000, which equals the declared
            // 500000, so 2.1 and 2.2 both succeed.
            if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
            {
                AddErrorResult(resList, "2.1", "сумма ст.010+051 р.2 (при ст.002 р.2 = 2 или 3) < суммы ст.070 прил.1 (при ст.020 прил.1 НЕ(=) 09) + суммы ст.070 прил.2 (при ст.031 прил.2 НЕ(=) 22) + ст.050 прил.3 + ст.220 прил.5, занижена общая сумма доходов");
            }
            else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
            {
                AddErrorResult(resList, "2.2", "сумма ст.010+051 р.2 (при ст.002 р.2 = 2 или 3) > суммы ст.070 прил.1 (при ст.020 прил.1 НЕ(=) 09) + суммы ст.070 прил.2 (при ст.031 прил.2 НЕ(=) 22) + ст.050 прил.3 + ст.220 прил.5, завышена общая сумма доходов");
            }
            else
            {
                AddSuccessResult(resList, "2.1", "сумма ст.010+051 р.2 (при ст.002 р.2 = 2 или 3 ) = суммы ст.070 прил.1 (при ст.020 прил.1 НЕ(=) 09) + суммы ст.070 прил.2 (при ст.031 прил.2 НЕ(=) 22) + ст.050 прил.3 + ст.220 прил.5");
                AddSuccessResult(resList, "2.2", "сумма ст.010+051 р.2 (при ст.002 р.2 = 2 или 3 ) = суммы ст.070 прил.1 (при ст.020 прил.1 НЕ(=) 09) + суммы ст.070 прил.2 (при ст.031 прил.2 НЕ(=) 22) + ст.050 прил.3 + ст.220 прил.5");
            }

            // Both accumulators are reset because the 2.3/2.4 sums start from zero. Without this
            // reset they would carry the 2.1 totals forward.
            sumOfChapter2String1Value1 = default(decimal);
            sumOfChapter3String51Value2 = default(decimal);

            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                // Only ВидДоход Item0 rows contribute ДоходОбщ to the declared side. РасчНалБаза
                // is read directly on those rows, so an Item0 row must carry it.
                sumOfChapter2String1Value1 += val.ВидДоход == NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3НалБазаВидДоход.Item0 ? val.РасчНалБаза.ДоходОбщ : decimal.Zero;
            }
            if (ФайлДокументНДФЛ3ДоходИстРФ != null)
                foreach (var val in ФайлДокументНДФЛ3ДоходИстРФ)
                {
                    // This loop and the foreign loop below take exactly the rows that 2.1/2.2
                    // excluded: ДоходИстРФ rows with ВидДоход Item8 and foreign rows with
                    // КодВидДох Item1.
                    decimal tmp = val.ВидДоход == NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходИстРФВидДоход.Item8 ? val.Доход : decimal.Zero;
                    sumOfChapter3String51Value2 += tmp;
                }

            if (ФайлДокументНДФЛ3ДоходИстИно != null)
                foreach (var sourceOfIncomeForeign in ФайлДокументНДФЛ3ДоходИстИно)
                {
                    if (sourceOfIncomeForeign.РасчДохНалИно != null)
                        foreach (var calcInformationTaxRate in sourceOfIncomeForeign.РасчДохНалИно)
                        {
                            decimal tmp = calcInformationTaxRate.КодВидДох == NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох.Item1 ? calcInformationTaxRate.ДоходИноРуб : decimal.Zero;
                            sumOfChapter3String51Value2 += tmp;
                        }
                }

            // Example: an Item0 row with ДоходОбщ 40000, one Item8 row of 40000 and no foreign
            // section record successes for 2.3 and 2.4.
            if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
            {
                AddErrorResult(resList, "2.3", "сумма ст.010+051 р.2 (при ст.002 р.2 = 1) < суммы ст.070 прил.1 (при ст.020 прил.1 = 09) + суммы ст.070 прил.2 (при ст.031 прил.2 = 22), занижена общая сумма доходов в виде дивидендов");
            }
            else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
            {
                AddErrorResult(resList, "2.4", "сумма ст.010+051 р.2 (при ст.002 р.2 = 1) > суммы ст.070 прил.1 (при ст.020 прил.1 = 09) + суммы ст.070 прил.2 (при ст.031 прил.2 = 22), завышена общая сумма доходов в виде дивидендов");
            }
            else
            {
                AddSuccessResult(resList, "2.3", "сумма ст.010+051 р.2 (при ст.002 р.2 = 1) = суммы ст.070 прил.1 (при ст.020 прил.1 = 09) + суммы ст.070 прил.2 (при ст.031 прил.2 = 22)");
                AddSuccessResult(resList, "2.4", "сумма ст.010+051 р.2 (при ст.002 р.2 = 1) = суммы ст.070 прил.1 (при ст.020 прил.1 = 09) + суммы ст.070 прил.2 (при ст.031 прил.2 = 22)");
            }

            // The accumulators are reset again for the non-taxable income comparison 2.5/2.6.
            sumOfChapter2String1Value1 = default(decimal);
            sumOfChapter3String51Value2 = default(decimal);

            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                // The declared side is ДоходОбщНеНал summed over all rows. Rows without
                // РасчНалБаза add 0.
                sumOfChapter2String1Value1 += val.РасчНалБаза != null ? val.РасчНалБаза.ДоходОбщНеНал : decimal.Zero;
            }

            if (ФайлДокументНДФЛ3ДоходИстИно != null)
                foreach (var sourceOfIncomeForeign in ФайлДокументНДФЛ3ДоходИстИно)
                {
                    if (sourceOfIncomeForeign.РасчДохНалИно != null)
                    {
                        foreach (var calcInformationTaxRate in sourceOfIncomeForeign.РасчДохНалИно)
                        {
                            // Each foreign calculation row adds ДохЛиквИО and ДохКИКОсв whatever
                            // its КодВидДох.
                            decimal tmp1 = calcInformationTaxRate.ДохЛиквИО;
                            decimal tmp2 = calcInformationTaxRate.ДохКИКОсв;
                            sumOfChapter3String51Value2 += tmp1 + tmp2;
                        }
                    }
                }
            // ДохНеНалОбщ from ДоходОсвПрев completes the rebuilt side when that section exists.
            if (ФайлДокументНДФЛ3ДоходОсвПрев != null)
                sumOfChapter3String51Value2 += ФайлДокументНДФЛ3ДоходОсвПрев.ДохНеНалОбщ;

            // A declared total below the rebuilt one records 2.5, a total above it records 2.6,
            // and equality gives both successes. Example: ДоходОбщНеНал 10000 against ДохНеНалОбщ
            // 10000, with no foreign rows, passes.
            if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
            {
                AddErrorResult(resList, "2.5", "сумма ст.020 р.2 > суммы ст.071+072 прил.2 + ст.120 прил.4, завышена общая сумма доходов, не подлежащая налогообложению");
            }
            else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
            {
                AddErrorResult(resList, "2.6", "сумма ст.020 р.2 < суммы ст.071+072 прил.2 + ст.120 прил.4, то занижена общая сумма доходов, не подлежащая налогообложению");
            }
            else
            {
                AddSuccessResult(resList, "2.5", "сумма ст.020 р.2 = суммы ст.071+072 прил.2 + ст.120 прил.4");
                AddSuccessResult(resList, "2.6", "сумма ст.020 р.2 = суммы ст.071+072 прил.2 + ст.120 прил.4");
            }


            // 2.7, 2.8 
            i = 0;
            // Per-row check: each НалБаза row is compared on its own, and the suffix comes from i,
            // so the first row is reported as "2.7 - экземпляр 1".
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                sumOfChapter2String1Value1 = default(decimal);
                sumOfChapter3String51Value2 = default(decimal);
                i++;

                // РасчНалБаза is dereferenced with no null test, so every row reaching this loop
                // must carry it.
                sumOfChapter2String1Value1 = val.РасчНалБаза.ДоходОбщНал;
                // Example: ДоходОбщ 600000 and ДоходОбщНеНал 20000 give 580000, so ДоходОбщНал
                // must equal 580000 for both 2.7 and 2.8 to pass.
                sumOfChapter3String51Value2 = val.РасчНалБаза.ДоходОбщ - val.РасчНалБаза.ДоходОбщНеНал;


                if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "2.7 - экземпляр " + i, "ст.030 р.2 < ст.010-020 р.2, занижена сумма дохода, подлежащая налогообложению по соответствующей налоговой ставке");
                }
                else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "2.8 - экземпляр " + i, "ст.030 р.2 > ст.010-020 р.2, завышена сумма дохода, подлежащая налогообложению по соответствующей налоговой ставке");
                }
                else
                {
                    AddSuccessResult(resList, "2.7 - экземпляр " + i, "ст.030 р.2 = ст.010-020 р.2");
                    AddSuccessResult(resList, "2.8 - экземпляр " + i, "ст.030 р.2 = ст.010-020 р.2");
                }
            }

            // 2.9 
            i = 0;
            // 2.9 is one-sided. Only a ДоходОбщНал below СумНалВыч plus СумРасхУм is an error,
            // while equal or higher values pass.
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                sumOfChapter2String1Value1 = default(decimal);
                sumOfChapter3String51Value2 = default(decimal);
                i++;

                sumOfChapter2String1Value1 = val.РасчНалБаза.ДоходОбщНал;
                // Example: ДоходОбщНал 580000 with СумНалВыч 40000 and СумРасхУм 0 passes, while
                // deductions totalling 600000 fail.
                sumOfChapter3String51Value2 = val.РасчНалБаза.СумНалВыч + val.РасчНалБаза.СумРасхУм;


                if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "2.9 - экземпляр " + i, "ст.030 р.2 < ст.040+050 р.2, завышена общая сумма налоговых вычетов или общая сумма расходов, принимаемая в уменьшение полученных доходов");
                }
                else
                {
                    AddSuccessResult(resList, "2.9 - экземпляр " + i, "ст.030 р.2 >= ст.010-020 р.2");
                }
            }


            // 2.10, 2.11
            i = 0;
            // The rebuilt deduction total is built once for the whole declaration from
            // ДоходПредпр, ВычСтандСоц, ИмущНалВычПр, ИмущНалВычНов and ДохОперЦБ. Every НалБаза
            // row's СумНалВыч is then compared with that same total.
            sumOfChapter3String51Value2 = default(decimal);
            if (ФайлДокументНДФЛ3ДоходПредпр != null)
            {
                if (ФайлДокументНДФЛ3ДоходПредпр.ПрофНалВыч != null)
                {
                    foreach (var val in ФайлДокументНДФЛ3ДоходПредпр.ПрофНалВыч)
                    {
                        // Each ПрофНалВыч entry adds its ОбщРасхВыч. ВычПрофИт is added after the
                        // loop whether or not ПрофНалВыч is present.
                        sumOfChapter3String51Value2 += val.ОбщРасхВыч;
                    }
                }
                sumOfChapter3String51Value2 += ФайлДокументНДФЛ3ДоходПредпр.ВычПрофИт;
            }
            if (ФайлДокументНДФЛ3ВычСтандСоц != null)
            {
                // Whenever ВычСтандСоц exists, РасчВычСтанд is read directly and must be present.
                // РасчВычСоц2192 and РасчИнвВыч are optional and add 0 when absent.
                sumOfChapter3String51Value2 += ФайлДокументНДФЛ3ВычСтандСоц.РасчВычСтанд.ОбщВычСтандПер + (ФайлДокументНДФЛ3ВычСтандСоц.РасчВычСоц2192 != null ? ФайлДокументНДФЛ3ВычСтандСоц.РасчВычСоц2192.ОбщСНВОтчПерНА : decimal.Zero)
                    + ФайлДокументНДФЛ3ВычСтандСоц.ВычСтандСоц
                    + (ФайлДокументНДФЛ3ВычСтандСоц.РасчИнвВыч != null ? ФайлДокументНДФЛ3ВычСтандСоц.РасчИнвВыч.СумИнвВыч219 : decimal.Zero);
            }
            if (ФайлДокументНДФЛ3ИмущНалВычПр != null)
            {
                sumOfChapter3String51Value2 += ФайлДокументНДФЛ3ИмущНалВычПр.ОбщИмущВыч;
            }

            if (ФайлДокументНДФЛ3ИмущНалВычНов != null)
            {
                // РасчИмущВыч must be present whenever ИмущНалВычНов is, because its four members
                // are read directly.
                sumOfChapter3String51Value2 += ФайлДокументНДФЛ3ИмущНалВычНов.РасчИмущВыч.ВычНАУвед + ФайлДокументНДФЛ3ИмущНалВычНов.РасчИмущВыч.ПроцНАУвед + ФайлДокументНДФЛ3ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД + ФайлДокументНДФЛ3ИмущНалВычНов.РасчИмущВыч.ПроцВычНД;
            }

            if (ФайлДокументНДФЛ3ДохОперЦБ != null)
            {
                foreach (var val in ФайлДокументНДФЛ3ДохОперЦБ)
                {
                    // Each securities-operations row adds both investment deductions,
                    // ИнвВыч2191Опер and ИнвВыч2193Опер.
                    sumOfChapter3String51Value2 += val.ИнвВыч2191Опер + val.ИнвВыч2193Опер;
                }
            }
            // i was reset before the totals were built, so instance numbers here still start at 1.
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                sumOfChapter2String1Value1 = default(decimal);
                i++;

                sumOfChapter2String1Value1 = val.РасчНалБаза.СумНалВыч;

                // A СумНалВыч below the total records 2.10 and one above it records 2.11. Example:
                // with only ДоходПредпр present, ВычПрофИт 50000 and no ПрофНалВыч, the total is
                // 50000, and a row with СумНалВыч 50000 passes.
                if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "2.10 - экземпляр " + i, "ст.040 р.2 > ст.060+150 п.3 + ст.070+181+200+210 п.5 + ст.160 п.6 + ст.120+130+150+160 п.7 + ст.060+070 п.8, завышена общая сумма налоговых вычетов, уменьшающих налоговую базу");
                }
                else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "2.11 - экземпляр " + i, "ст.040 р.2 < ст.060+150 п.3 + ст.070+181+200+210 п.5 + ст.160 п.6 + ст.120+130+150+160 п.7 + ст.060+070 п.8, занижена общая сумма налоговых вычетов, уменьшающих налоговую базу");
                }
                else
                {
                    AddSuccessResult(resList, "2.10 - экземпляр " + i, "ст.040 р.2 = ст.060+150 п.3 + ст.070+181+200+210 п.5 + ст.160 п.6 + ст.120+130+150+160 п.7 + ст.060+070 п.8");
                    AddSuccessResult(resList, "2.11 - экземпляр " + i, "ст.040 р.2 = ст.060+150 п.3 + ст.070+181+200+210 п.5 + ст.160 п.6 + ст.120+130+150+160 п.7 + ст.060+070 п.8");
                }
            }

            // 2.12
            i = 0;
            // Every row gets an instance number, including rows that go to the not-executed
            // branch, so the numbering matches row position.
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // Only rows taxed at 13 with a taxpayer status of Item2 are checked. The null test
                // comes first, so int.Parse never sees a null rate, and all other rows are
                // recorded as not executed.
                if (val.Ставка != null && int.Parse(val.Ставка) == 13 && duCorrectedDataChain.Документ.СвНП.НПФЛ3.Статус == NO_NDFL3_1_033_00_05_13_01.ФайлДокументСвНПНПФЛ3Статус.Item2)
                {
                    // On a qualifying row any positive СумНалВыч is an error. Zero passes, and so
                    // does a negative value, because it falls to the else branch.
                    sumOfChapter2String1Value1 = val.РасчНалБаза.СумНалВыч;

                    if (sumOfChapter2String1Value1 > decimal.Zero)
                    {
                        AddErrorResult(resList, "2.12 - экземпляр " + i, "ст.040 р.2 > 0 при ст.001 р.2 = 13 и ст.\"Статус налогоплательщика\" тит.листа = 2, завышена общая сумма налоговых вычетов, уменьшающих налоговую базу");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.12 - экземпляр " + i, "ст.040 р.2 = 0 при ст.001 р.2 = 13 и ст.\"Статус налогоплательщика\" тит.листа = 2");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "2.12 - экземпляр " + i);
                }
            }

            // 2.13, 2.14
            i = 0;
            // The expense total is summed once across all ДохОперЦБ rows and then compared with
            // each НалБаза row's СумРасхУм.
            sumOfChapter3String51Value2 = default(decimal);
            if (ФайлДокументНДФЛ3ДохОперЦБ != null)
            {
                foreach (var val in ФайлДокументНДФЛ3ДохОперЦБ)
                {
                    // For each securities row, losses from УчетУбыт are summed first and then
                    // added to РасхУмДохОпер. A row without УчетУбыт contributes only
                    // РасхУмДохОпер.
                    var sumOfChapter3String62Value4 = default(decimal);
                    if (val.УчетУбыт != null)
                    {
                        foreach (var accountingLoss in val.УчетУбыт)
                        {
                            sumOfChapter3String62Value4 += accountingLoss.УбытУмДохОпер;
                        }
                    }
                    sumOfChapter3String51Value2 += val.РасхУмДохОпер + sumOfChapter3String62Value4;
                }
                foreach (var val in ФайлДокументНДФЛ3НалБаза)
                {
                    sumOfChapter2String1Value1 = default(decimal);
                    i++;

                    sumOfChapter2String1Value1 = val.РасчНалБаза.СумРасхУм;

                    // A larger declared СумРасхУм records 2.13 and a smaller one records 2.14.
                    // Example: РасхУмДохОпер 30000 plus losses of 5000 gives 35000 for СумРасхУм
                    // to match.
                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.13 - экземпляр " + i, "ст.050 р.2 > ст.040-052 прил.8, завышена общая сумма расходов, принимаемая в уменьшение полученных доходов");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.14 - экземпляр " + i, "ст.050 р.2 < ст.040-052 прил.8, занижена общая сумма расходов, принимаемая в уменьшение полученных доходов");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.13 - экземпляр " + i, "ст.050 р.2 = ст.040-052 прил.8");
                        AddSuccessResult(resList, "2.14 - экземпляр " + i, "ст.050 р.2 = ст.040-052 прил.8");
                    }
                }
            }
            else
            {
                // Without ДохОперЦБ the two codes are recorded once with no instance suffix, not
                // once per НалБаза row.
                AddNotExecuteResult(resList, "2.13");
                AddNotExecuteResult(resList, "2.14");
            }

            // 2.15, 2.16
            i = 0;
            sumOfChapter3String51Value2 = default(decimal);
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // Only ВидДоход Item1 rows are checked, and only when a foreign-income section
                // exists. Every other row is recorded as not executed under its own instance
                // number.
                if (val.ВидДоход == NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3НалБазаВидДоход.Item1 && ФайлДокументНДФЛ3ДоходИстИно != null)
                {
                    sumOfChapter2String1Value1 = val.РасчНалБаза.СумДохДивКИК;
                    // The foreign sum restarts for each qualifying row, so every Item1 row is
                    // compared with the full foreign total.
                    sumOfChapter3String51Value2 = default(decimal);

                    foreach (var sourceOfIncomeForeign in ФайлДокументНДФЛ3ДоходИстИно)
                    {
                        // РасчДохНалИно is enumerated directly here, so each foreign source must
                        // carry it whenever an Item1 row is present.
                        foreach (var calcInformationTaxRate in sourceOfIncomeForeign.РасчДохНалИно)
                        {
                            // Only КодВидДох Item0 rows count. Example: ДоходИноРуб of 200000
                            // (Item0) and 50000 (Item1) give 200000, which СумДохДивКИК must
                            // equal.
                            sumOfChapter3String51Value2 += calcInformationTaxRate.КодВидДох == NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох.Item0 ? calcInformationTaxRate.ДоходИноРуб : decimal.Zero;
                        }
                    }
                    if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.15 - экземпляр " + i, "ст.051 р.2 (при ст.002 р.2 = 2) < суммы ст.070 прил.2 (при ст.031 прил.2 = 21), занижена общая сумма доходов в виде прибыли иностранных компаний");
                    }
                    else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.16 - экземпляр " + i, "ст.051 р.2 (при ст.002 р.2 = 2) > суммы ст.070 прил.2 (при ст.031 прил.2 = 21), завышена общая сумма доходов в виде прибыли иностранных компаний");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.15 - экземпляр " + i, "ст.051 р.2 (при ст.002 р.2 = 2) = суммы ст.070 прил.2 (при ст.031 прил.2 = 21)");
                        AddSuccessResult(resList, "2.16 - экземпляр " + i, "ст.051 р.2 (при ст.002 р.2 = 2) = суммы ст.070 прил.2 (при ст.031 прил.2 = 21)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "2.15 - экземпляр " + i);
                    AddNotExecuteResult(resList, "2.16 - экземпляр " + i);
                }
            }

            // 2.17, 2.18
            i = 0;
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // Rows with a negative НалБаза are recorded as not executed for both codes. A
                // НалБаза of zero is still checked.
                if (val.РасчНалБаза.НалБаза >= decimal.Zero)
                {
                    sumOfChapter2String1Value1 = val.РасчНалБаза.НалБаза;
                    // Example: ДоходОбщНал 580000, СумДохДивКИК 0, СумНалВыч 40000 and СумРасхУм 0
                    // give 540000 for НалБаза to match.
                    sumOfChapter3String51Value2 = val.РасчНалБаза.ДоходОбщНал + val.РасчНалБаза.СумДохДивКИК - val.РасчНалБаза.СумНалВыч - val.РасчНалБаза.СумРасхУм;

                    if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.17 - экземпляр " + i, "ст.060 р.2 (при ст.060 р.2 >= 0) < ст.030+051-040-050 р.2, занижена налоговая база");
                    }
                    else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.18 - экземпляр " + i, "ст.060 р.2 (при ст.060 р.2 >= 0) > ст.030+051-040-050 р.2, завышена налоговая база");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.17 - экземпляр " + i, "ст.060 р.2 (при ст.060 р.2 >= 0) = ст.030+051-040-050 р.2");
                        AddSuccessResult(resList, "2.18 - экземпляр " + i, "ст.060 р.2 (при ст.060 р.2 >= 0) = ст.030+051-040-050 р.2");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "2.17 - экземпляр " + i);
                    AddNotExecuteResult(resList, "2.18 - экземпляр " + i);
                }
            }

            // 2.19, 2.20
            i = 0;
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // Исчисл is stored as text and parsed with decimal.Parse. That call uses the
                // current culture for the decimal separator and throws on null or non-numeric
                // text. РасчНалПУ must be present on every row here.
                sumOfChapter2String1Value1 = decimal.Parse(val.РасчНалПУ.Исчисл);
                // A missing Ставка gives rate 0. The expected tax is then 0, and any positive
                // Исчисл records 2.20.
                var rate = val.Ставка != null ? int.Parse(val.Ставка) : 0;
                // The tax is rounded to whole units, with midpoints rounded away from zero.
                // Example: НалБаза 50 at rate 13 gives 6.5, which rounds to 7 (banker's rounding
                // would give 6). НалБаза 540000 gives exactly 70200.
                sumOfChapter3String51Value2 = Math.Round(val.РасчНалБаза.НалБаза * rate / 100, 0, MidpointRounding.AwayFromZero);

                if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "2.19 - экземпляр " + i, "ст.070 р.2 < ст.060*001 р.2, занижена общая сумма налога, исчисленная к уплате");
                }
                else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "2.20 - экземпляр " + i, "ст.070 р.2 > ст.060*001 р.2, завышена общая сумма налога, исчисленная к уплате");
                }
                else
                {
                    AddSuccessResult(resList, "2.19 - экземпляр " + i, "ст.070 р.2 = ст.060*001 р.2");
                    AddSuccessResult(resList, "2.20 - экземпляр " + i, "ст.070 р.2 = ст.060*001 р.2");
                }
            }

            // 2.21
            i = 0;
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // Each row's УдержОбщ is compared with the withheld tax of all ДоходИстРФ rows
                // together, so several НалБаза rows are each matched against the same total.
                sumOfChapter2String1Value1 = decimal.Parse(val.РасчНалПУ.УдержОбщ);
                sumOfChapter3String51Value2 = default(decimal);

                if (ФайлДокументНДФЛ3ДоходИстРФ != null)
                {
                    foreach (var sourceOfIncomeRF in ФайлДокументНДФЛ3ДоходИстРФ)
                    {
                        // НалУдерж is parsed per source row. The sum starts from 0 for each
                        // НалБаза row because it is reset before the if.
                        sumOfChapter3String51Value2 += decimal.Parse(sourceOfIncomeRF.НалУдерж);
                    }

                    // This is a strict equality test with a single error code for both directions.
                    // Example: НалУдерж values of 50000 and 20000 require УдержОбщ 70000.
                    if (sumOfChapter2String1Value1 != sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.21 - экземпляр " + i, "ст.080 р.2 <> суммы ст.080 прил.1, занижена/завышена общая сумма налога, удержанного у источника выплаты");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.21 - экземпляр " + i, "ст.080 р.2 = сумме ст.080 прил.1");
                    }
                }
                else
                {
                    // A missing ДоходИстРФ section marks each row's instance as not executed.
                    AddNotExecuteResult(resList, "2.21 - экземпляр " + i);
                }
            }

            // 2.22
            i = 0;
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // Rows at rate 35 skip 2.22. A missing Ставка counts as rate 0, so that row is
                // checked.
                var rate = val.Ставка != null ? int.Parse(val.Ставка) : 0;
                if (rate != 35)
                {
                    // On checked rows any nonzero УдержОбщМВ is an error, negative values
                    // included, because the test is != 0.
                    decimal check1 = decimal.Parse(val.РасчНалПУ.УдержОбщМВ);
                    if (check1 != 0)
                    {
                        AddErrorResult(resList, "2.22 - экземпляр " + i, "ст.090 р.2 > 0, завышена общая сумма налога, удержанного в отношении доходов в виде материальной выгоды");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.22 - экземпляр " + i, "ст.090 р.2 = 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "2.22 - экземпляр " + i);
                }
            }



            // 2.23
            i = 0;
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                // The loop stops at the first row where either text field is null, and rows after
                // it get no 2.23 result. If this happens on the first row, or НалБаза is empty, i
                // is still 0 and the fallback below records "2.23 - экземпляр 0".
                if (val.РасчНалПУ.ТСУплПерЗач == null || val.РасчНалПУ.Исчисл == null)
                    break;

                i++;

                sumOfChapter2String1Value1 = decimal.Parse(val.РасчНалПУ.ТСУплПерЗач);
                sumOfChapter3String51Value2 = decimal.Parse(val.РасчНалПУ.Исчисл);

                // One-sided test: ТСУплПерЗач above Исчисл fails, while equal or lower passes.
                // Example: 3000 against 70200 passes.
                if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "2.23 - экземпляр " + i, "ст.100 р.2 > ст.070 р.2, завышена сумма торгового сбора, уплаченная в налоговом периоде, подлежащая зачету");
                }
                else
                {
                    AddSuccessResult(resList, "2.23 - экземпляр " + i, "ст.100 р.2 <= ст.070 р.2");
                }
            }
            // This is reached only with i at 0, so the suffix is always "экземпляр 0".
            if (i == 0)
                AddNotExecuteResult(resList, "2.23 - экземпляр " + i);

            // 2.24, 2.25, 2.26
            i = 0;
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // УплАвФакт is parsed before the ДоходПредпр test, so it must be numeric on every
                // row even when the check is then skipped.
                sumOfChapter2String1Value1 = decimal.Parse(val.РасчНалПУ.УплАвФакт);
                if (ФайлДокументНДФЛ3ДоходПредпр != null)
                {
                    // УплФактАвИт is one value for the whole declaration and is compared with each
                    // row's УплАвФакт.
                    sumOfChapter3String51Value2 = decimal.Parse(ФайлДокументНДФЛ3ДоходПредпр.УплФактАвИт);

                    // A higher УплАвФакт records only 2.24. A lower one records 2.25 together with
                    // 2.35. Code 2.35 appears only in this group and shares the 2.25 condition and
                    // branches.
                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.24 - экземпляр " + i, "ст.110 р.2 > ст.070 прил.3, завышена сумма фактически уплаченных платежей");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.25 - экземпляр " + i, "ст.110 р.2 < ст.070 прил.3, занижена сумма фактически уплаченных платежей");
                        AddErrorResult(resList, "2.35 - экземпляр " + i, "ст.110 р.2 < ст.070 прил.3, занижена сумма фактически уплаченных авансовых платежей по НДФЛ");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.24 - экземпляр " + i, "ст.110 р.2 = ст.070 прил.3");
                        AddSuccessResult(resList, "2.25 - экземпляр " + i, "ст.110 р.2 = ст.070 прил.3");
                        AddSuccessResult(resList, "2.35 - экземпляр " + i, "ст.110 р.2 = ст.070 прил.3");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "2.24 - экземпляр " + i);
                    AddNotExecuteResult(resList, "2.25 - экземпляр " + i);
                    AddNotExecuteResult(resList, "2.35 - экземпляр " + i);
                }
            }

            // 2.26, 2.27
            i = 0;
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // Only rate-13 rows are checked, and only when foreign income exists. Other rows
                // are recorded as not executed for both codes.
                var rate = val.Ставка != null ? int.Parse(val.Ставка) : 0;
                if (rate == 13 && ФайлДокументНДФЛ3ДоходИстИно != null)
                {
                    // The row's credited foreign tax, УплИнПодлЗач, is matched against
                    // НалогЗачРФОбщ summed over every calculation row of the foreign sources whose
                    // own Ставка parses to 13.
                    sumOfChapter2String1Value1 = decimal.Parse(val.РасчНалПУ.УплИнПодлЗач);
                    sumOfChapter3String51Value2 = default(decimal);
                    foreach (var inc in ФайлДокументНДФЛ3ДоходИстИно)
                    {
                        // int.Parse has no null guard here, so every foreign source must state a
                        // numeric Ставка once this branch runs.
                        if (int.Parse(inc.Ставка) == 13)
                        {
                            foreach (var inc_calc in inc.РасчДохНалИно)
                            {
                                // Example: two rate-13 foreign calculation rows with НалогЗачРФОбщ
                                // 1300 and 700 require УплИнПодлЗач 2000. A source at rate 15 is
                                // ignored.
                                sumOfChapter3String51Value2 += decimal.Parse(inc_calc.НалогЗачРФОбщ);
                            }
                        }
                    }

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.26 - экземпляр " + i, "ст.130 р.2 (при ст.001 р.2 = 13) > суммы ст.130 прил.2 (при ст.001 прил.2 = 13), завышена сумма налога, уплаченная в иностранных государствах, подлежащая зачету в РФ (при условии расхождения свыше 2 руб.)");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.27 - экземпляр " + i, "ст.130 р.2 (при ст.001 р.2 = 13) < суммы ст.130 прил.2 (при ст.001 прил.2 = 13), занижена сумма налога, уплаченная в иностранных государствах, подлежащая зачету в РФ (при условии расхождения свыше 2 руб.)");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.26 - экземпляр " + i, "ст.130 р.2 (при ст.001 р.2 = 13) = сумме ст.130 прил.2 (при ст.001 прил.2 = 13)");
                        AddSuccessResult(resList, "2.27 - экземпляр " + i, "ст.130 р.2 (при ст.001 р.2 = 13) = сумме ст.130 прил.2 (при ст.001 прил.2 = 13)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "2.26 - экземпляр " + i);
                    AddNotExecuteResult(resList, "2.27 - экземпляр " + i);
                }
            }

            // 2.28, 2.29
            i = 0;
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                sumOfChapter2String1Value1 = decimal.Parse(val.РасчНалПУ.ПодлУпл);
                // The check runs only when ПодлУпл is positive. A zero or negative payable amount
                // marks both codes not executed.
                if (decimal.Parse(val.РасчНалПУ.ПодлУпл) > decimal.Zero)
                {
                    // All eight РасчНалПУ fields are parsed unconditionally, so each must be
                    // numeric text. Example: Исчисл 70200 and УдержОбщ 50000, with the rest 0,
                    // give 20200 for ПодлУпл to match.
                    sumOfChapter3String51Value2 = decimal.Parse(val.РасчНалПУ.Исчисл)
                                            - decimal.Parse(val.РасчНалПУ.УдержОбщ)
                                            - decimal.Parse(val.РасчНалПУ.УдержОбщМВ)
                                            - decimal.Parse(val.РасчНалПУ.ТСУплПерЗач)
                                            - decimal.Parse(val.РасчНалПУ.УплАвФакт)
                                            - decimal.Parse(val.РасчНалПУ.ОбщАвУплЗач2271)
                                            - decimal.Parse(val.РасчНалПУ.УплИнПодлЗач)
                                            - decimal.Parse(val.РасчНалПУ.УплПатентЗач);

                    // A declared ПодлУпл below the computed amount records 2.28, and one above it
                    // records 2.29.
                    if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.28 - экземпляр " + i, "ст.150 р.2 (при ст.150 р.2 > 0) < ст.070-080-090-100-110-120-130-140 р.2, занижена сумма налога, подлежащая уплате (доплате) в бюджет");
                    }
                    else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.29 - экземпляр " + i, "ст.150 р.2 (при ст.150 р.2 > 0) > ст.070-080-090-100-110-120-130-140 р.2, завышена сумма налога, подлежащая уплате (доплате) в бюджет");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.28 - экземпляр " + i, "ст.150 р.2 (при ст.150 р.2 > 0) = ст.070-080-090-100-110-120-130-140 р.2");
                        AddSuccessResult(resList, "2.29 - экземпляр " + i, "ст.150 р.2 (при ст.150 р.2 > 0) = ст.070-080-090-100-110-120-130-140 р.2");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "2.28 - экземпляр " + i);
                    AddNotExecuteResult(resList, "2.29 - экземпляр " + i);
                }
            }

            // 2.30, 2.31, 2.32
            i = 0;
            
            foreach (var val in ФайлДокументНДФЛ3НалБаза)
            {
                i++;
                // ПодлВозв is the declared refund. The second value is the ceiling УдержОбщ +
                // УдержОбщМВ + УплАвФакт, used by both 2.30/2.31 and 2.32.
                sumOfChapter2String1Value1 = decimal.Parse(val.РасчНалПУ.ПодлВозв);
                var sumOfChapter3String57Value2 = decimal.Parse(val.РасчНалПУ.УдержОбщ) + decimal.Parse(val.РасчНалПУ.УдержОбщМВ) + decimal.Parse(val.РасчНалПУ.УплАвФакт);
                // 2.30/2.31 run only when the refund is positive and strictly below that ceiling.
                // Otherwise both are recorded as not executed, but 2.32 below still runs.
                if (sumOfChapter2String1Value1 > decimal.Zero && sumOfChapter2String1Value1 < sumOfChapter3String57Value2)
                {
                    // The expected refund is the credited amounts minus Исчисл. Example: УдержОбщ
                    // 60000, the others 0 and Исчисл 50000 give 10000. A ПодлВозв of 10000 is
                    // below the 60000 ceiling, so 2.30 and 2.31 both succeed.
                    sumOfChapter3String51Value2 = decimal.Parse(val.РасчНалПУ.УдержОбщ)
                                            + decimal.Parse(val.РасчНалПУ.УдержОбщМВ)
                                            + decimal.Parse(val.РасчНалПУ.ТСУплПерЗач)
                                            + decimal.Parse(val.РасчНалПУ.УплАвФакт)
                                            + decimal.Parse(val.РасчНалПУ.ОбщАвУплЗач2271)
                                            + decimal.Parse(val.РасчНалПУ.УплИнПодлЗач)
                                            - decimal.Parse(val.РасчНалПУ.Исчисл);

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.30 - экземпляр " + i, "ст.160 р.2 > ст.080+090+100+110+120+130-070 р.2 (при ст.160 р.2 > 0 и ст.160 р.2 < ст.080+090+110 р.2), завышена сумма налога, подлежащая возврату из бюджета");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "2.31 - экземпляр " + i, "ст.160 р.2 < ст.080+090+100+110+120+130-070 р.2 (при ст.160 р.2 > 0 и ст.160 р.2 < ст.080+090+110 р.2), занижена сумма налога, подлежащая возврату из бюджета");
                    }
                    else
                    {
                        AddSuccessResult(resList, "2.30 - экземпляр " + i, "ст.160 р.2 = ст.080+090+100+110+120+130-070 р.2 (при ст.160 р.2 > 0 и ст.160 р.2 < ст.080+090+110 р.2)");
                        AddSuccessResult(resList, "2.31 - экземпляр " + i, "ст.160 р.2 = ст.080+090+100+110+120+130-070 р.2 (при ст.160 р.2 > 0 и ст.160 р.2 < ст.080+090+110 р.2)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "2.30 - экземпляр " + i);
                    AddNotExecuteResult(resList, "2.31 - экземпляр " + i);
                }

                // 2.32 runs for every row. A refund equal to the ceiling passes, and only a larger
                // one fails.
                if (sumOfChapter2String1Value1 <= sumOfChapter3String57Value2)
                {
                    AddSuccessResult(resList, "2.32 - экземпляр " + i, "ст.160 р.2 <= ст.080+090+110 р.2");
                }
                else
                {
                    AddErrorResult(resList, "2.32 - экземпляр " + i, "ст.160 р.2 > ст.080+090+110 р.2, завышена сумма налога, подлежащая возврату из бюджета");
                }
            }

            // 4.1-4.8
            if (ФайлДокументНДФЛ3ДоходИстИно != null)
            {
                // Here i counts foreign sources, not calculation rows, so all РасчДохНалИно rows
                // of one source share the same instance number. РасчДохНалИно is enumerated
                // directly and must be present.
                i = 0;
                foreach (var shares in ФайлДокументНДФЛ3ДоходИстИно)
                {
                    i++;
                    foreach (var av in shares.РасчДохНалИно)
                    {
                        // 4.1 and 4.2 apply only to rows whose КодВидДох is not Item0. On those
                        // rows a positive ДохЛиквИО (4.1) or ДохКИКОсв (4.2) is an error, while
                        // zero or negative passes. Item0 rows are recorded as not executed.
                        if (av.КодВидДох != NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох.Item0)
                        {
                            sumOfChapter2String1Value1 = av.ДохЛиквИО;
                            if (sumOfChapter2String1Value1 > decimal.Zero)
                            {
                                AddErrorResult(resList, "4.1 - экземпляр " + i, "ст.071 прил.2 > 0 (при ст.031 прил.2 не(=) 21), завышена сумма дохода в денежной и (или) натуральной формах, полученная при ликвидации иностранной организации (прекращении (ликвидации) иностранной структуры без образования юридического лица), освобождаемая от налогообложения на основании положений пункта 60 статьи 217 НК РФ");
                            }
                            else
                            {
                                AddSuccessResult(resList, "4.1 - экземпляр " + i, "ст.071 прил.2 = 0 (при ст.031 прил.2 не(=) 21)");
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(resList, "4.1 - экземпляр " + i);
                        }

                        if (av.КодВидДох != NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох.Item0)
                        {
                            sumOfChapter2String1Value1 = av.ДохКИКОсв;
                            if (sumOfChapter2String1Value1 > decimal.Zero)
                            {
                                AddErrorResult(resList, "4.2 - экземпляр " + i, "ст.072 прил.2 > 0 (при ст.031 прил.2 не(=) 21), завышена сумма дохода, полученная от контролируемой иностранной компании в результате распределения прибыли этой компании, освобождаемая от налогообложения");
                            }
                            else
                            {
                                AddSuccessResult(resList, "4.2 - экземпляр " + i, "ст.072 прил.2 = 0 (при ст.031 прил.2 не(=) 21)");
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(resList, "4.2 - экземпляр " + i);
                        }

                        sumOfChapter2String1Value1 = av.НалУплИноРуб;
                        // The ruble amount must equal the foreign-currency tax times the exchange
                        // rate exactly, with no rounding. Example: НалУплИноВал 100 at
                        // КурсВалютНал 92.5 gives 9250, and a declared 9250.01 records 4.3.
                        sumOfChapter3String51Value2 = av.НалУплИноВал * av.КурсВалютНал;
                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "4.3 - экземпляр " + i, "ст.110 прил.2 > ст.100*090 прил.2, завышена сумма налога, уплаченная в иностранном государстве в пересчете на рубли");
                        }
                        else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "4.4 - экземпляр " + i, "ст.110 прил.2 < ст.100*090 прил.2, занижена сумма налога, уплаченная в иностранном государстве в пересчете на рубли");
                        }
                        else
                        {
                            AddSuccessResult(resList, "4.3 - экземпляр " + i, "ст.110 прил.2 = ст.100*090 прил.2");
                            AddSuccessResult(resList, "4.4 - экземпляр " + i, "ст.110 прил.2 = ст.100*090 прил.2");
                        }

                        // НалЗачРФОбщ and НалогЗачРФОбщ are two distinct text members. 4.5/4.6 use
                        // the first, and 4.7/4.8 compare the second against it, so the two must
                        // not be swapped.
                        sumOfChapter2String1Value1 = decimal.Parse(av.НалЗачРФОбщ);
                        // The expected value is ДоходИноРуб times the source's Ставка divided by
                        // 100, unrounded. Example: 10000 at "13" gives 1300. shares.Ставка is
                        // parsed with decimal.Parse, so it must be numeric.
                        sumOfChapter3String51Value2 = av.ДоходИноРуб * decimal.Parse(shares.Ставка) / 100;
                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "4.5 - экземпляр " + i, "ст.120 прил.2 > ст.070*001 прил.2 / 100, завышена расчетная сумма налога, исчисленная в Российской Федерации по соответствующей ставке");
                        }
                        else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "4.6 - экземпляр " + i, "ст.120 прил.2 < ст.070*001 прил.2 / 100, занижена расчетная сумма налога, исчисленная в Российской Федерации по соответствующей ставке");
                        }
                        else
                        {
                            AddSuccessResult(resList, "4.5 - экземпляр " + i, "ст.120 прил.2 = ст.070*001 прил.2 / 100");
                            AddSuccessResult(resList, "4.6 - экземпляр " + i, "ст.120 прил.2 = ст.070*001 прил.2 / 100");
                        }

                        // 4.7 runs when the foreign tax in rubles does not exceed the computed
                        // Russian tax. In that case НалогЗачРФОбщ must not exceed НалУплИноРуб
                        // plus НалИсчКИК. Example: НалУплИноРуб 900, НалЗачРФОбщ 1300 and
                        // НалИсчКИК 0 allow at most 900.
                        if (av.НалУплИноРуб <= decimal.Parse(av.НалЗачРФОбщ))
                        {
                            sumOfChapter2String1Value1 = decimal.Parse(av.НалогЗачРФОбщ);
                            sumOfChapter3String51Value2 = av.НалУплИноРуб + decimal.Parse(av.НалИсчКИК);
                            if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                            {
                                AddErrorResult(resList, "4.7 - экземпляр " + i, "ст.130 прил.2 > ст.110+115 прил.2 (при ст.110 прил.2 <= ст.120 прил.2), завышена расчетная сумма налога, подлежащая зачету (уменьшению) в Российской Федерации");
                            }
                            else
                            {
                                AddSuccessResult(resList, "4.7 - экземпляр " + i, "ст.130 прил.2 = ст.110+115 прил.2 (при ст.110 прил.2 <= ст.120 прил.2)");
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(resList, "4.7 - экземпляр " + i);
                        }

                        // 4.8 covers the opposite case, where the computed tax is at or below the
                        // foreign tax, and there НалогЗачРФОбщ may not exceed the computed tax.
                        // When the two are equal, both 4.7 and 4.8 run.
                        decimal av120 = decimal.Parse(av.НалЗачРФОбщ);
                        if (av120 <= av.НалУплИноРуб)
                        {
                            sumOfChapter2String1Value1 = decimal.Parse(av.НалогЗачРФОбщ);
                            sumOfChapter3String51Value2 = av120;
                            if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                            {
                                AddErrorResult(resList, "4.8 - экземпляр " + i, "ст.130 прил.2 > ст.120 прил.2 (при ст.120 прил.2 <= ст.110 прил.2), завышена расчетная сумма налога, подлежащая зачету (уменьшению) в Российской Федерации");
                            }
                            else
                            {
                                AddSuccessResult(resList, "4.8 - экземпляр " + i, "ст.130 прил.2 = ст.120 прил.2 (при ст.120 прил.2 <= ст.110 прил.2)");
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(resList, "4.8 - экземпляр " + i);
                        }
                    }
                }
            }
            else
            {
                // With no foreign section, each code is recorded once without an instance suffix.
                AddNotExecuteResult(resList, "4.1");
                AddNotExecuteResult(resList, "4.2");
                AddNotExecuteResult(resList, "4.3");
                AddNotExecuteResult(resList, "4.4");
                AddNotExecuteResult(resList, "4.5");
                AddNotExecuteResult(resList, "4.6");
                AddNotExecuteResult(resList, "4.7");
                AddNotExecuteResult(resList, "4.8");
            }

            // 5.1-5.8
            if (ФайлДокументНДФЛ3ДоходПредпр != null)
            {
                // 5.1/5.2 compare each activity row's РасхФакт with its four expense components.
                // РасчВидДеят is enumerated directly, so it must be present whenever ДоходПредпр
                // is.
                i = 0;
                foreach (var perCalc in ФайлДокументНДФЛ3ДоходПредпр.РасчВидДеят)
                {
                    i++;
                    sumOfChapter2String1Value1 = perCalc.РасхФакт;
                    // Example: РасхФМат 10000, РасхФАмНач 2000, РасхФОплТруд 30000 and РасхФПроч
                    // 3000 give 45000.
                    sumOfChapter3String51Value2 = perCalc.РасхФМат + perCalc.РасхФАмНач + perCalc.РасхФОплТруд + perCalc.РасхФПроч;

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "5.1 - экземпляр " + i, "ст.040 прил.3 > ст.041+042+043+044 прил.3, завышена сумма фактически произведенных расходов, учитываемых в составе профессионального налогового вычета");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "5.2 - экземпляр " + i, "ст.040 прил.3 < ст.041+042+043+044 прил.3, занижена сумма фактически произведенных расходов, учитываемых в составе профессионального налогового вычета");
                    }
                    else
                    {
                        AddSuccessResult(resList, "5.1 - экземпляр " + i, "ст.040 прил.3 = ст.041+042+043+044 прил.3");
                        AddSuccessResult(resList, "5.2 - экземпляр " + i, "ст.040 прил.3 = ст.041+042+043+044 прил.3");
                    }
                }

                i = 0;
                // 5.3/5.4 compare the declared income total ДоходИт with the sum of Доход over all
                // activity rows. These results carry no instance suffix.
                sumOfChapter2String1Value1 = ФайлДокументНДФЛ3ДоходПредпр.ДоходИт;
                sumOfChapter3String51Value2 = default(decimal);
                foreach (var perCalc in ФайлДокументНДФЛ3ДоходПредпр.РасчВидДеят)
                {
                    i++;
                    sumOfChapter3String51Value2 += perCalc.Доход;
                }

                if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "5.3", "ст.050 прил.3 < cуммы ст.030 прил.3, занижена общая сумма дохода, полученного от предпринимательской, адвокатской деятельности и частной практики");
                }
                else if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "5.4", "ст.050 прил.3 > cуммы ст.030 прил.3, завышена общая сумма дохода, полученного от предпринимательской, адвокатской деятельности и частной практики");
                }
                else
                {
                    AddSuccessResult(resList, "5.3", "ст.050 прил.3 = cумме ст.030 прил.3");
                    AddSuccessResult(resList, "5.4", "ст.050 прил.3 = cумме ст.030 прил.3");
                }

                // 5.5 rebuilds the professional deduction ВычПрофИт. If any expenses were
                // declared, the expected value is the sum of РасхФакт. Otherwise it is 20 percent
                // of the income of rows whose ВидДеят is in the array below.
                sumOfChapter2String1Value1 = ФайлДокументНДФЛ3ДоходПредпр.ВычПрофИт;
                sumOfChapter3String51Value2 = default(decimal);
                decimal sum_nostep0a = default(decimal);
                decimal sum_nouu = default(decimal);
                foreach (var perCalc in ФайлДокументНДФЛ3ДоходПредпр.РасчВидДеят)
                {
                    // The array is rebuilt for each row and searched with LINQ Contains. Rows
                    // whose ВидДеят is not in it add nothing to the 20-percent total.
                    if (new NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят[] { NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят.Item1, 
                        NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят.Item2, 
                        NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят.Item3, 
                        NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят.Item5, 
                        NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят.Item6,
                        NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят.Item7,
                        NO_NDFL3_1_033_00_05_13_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят.Item8
                    }.Contains(perCalc.ВидДеят))
                    {
                        // Example: rows with Доход 100000 (Item1) and 50000 (a value outside the
                        // array), both with РасхФакт 0, give an expected 20000.
                        sum_nouu += perCalc.Доход * 0.2M;
                    }

                    sum_nostep0a += perCalc.РасхФакт;
                }

                // A positive РасхФакт total always takes precedence, and the percentage path is
                // used only when that total is zero or below. Example: a total РасхФакт of 45000
                // makes 45000 the expected value, whatever the income.
                if (sum_nostep0a > decimal.Zero)
                {
                    sumOfChapter3String51Value2 = sum_nostep0a;
                }
                else
                {
                    sumOfChapter3String51Value2 = sum_nouu;
                }

                // Any difference in either direction records the single code 5.5.
                if (sumOfChapter2String1Value1 != sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "5.5", "ст.060 прил.3 <,> суммы ст.030 прил.3 * 0.2 (при сумме ст.040 прил.3 = 0 и ст.010 прил.3 = 02,03,04,06,07,08,09) или суммы ст.040 прил.3 (при сумме ст.040 прил.3 > 0)");
                }
                else
                {
                    AddSuccessResult(resList, "5.5", "ст.060 прил.3 = сумме ст.030 прил.3 * 0.2 (при ст.040 прил.3 = 0 и ст.010 прил.3 = 02,03,04,06,07,08,09) или сумме ст.040 прил.3 (при ст.040 прил.3 > 0)");
                }

                sumOfChapter2String1Value1 = ФайлДокументНДФЛ3ДоходПредпр.ВычПрофИт;
                sumOfChapter3String51Value2 = ФайлДокументНДФЛ3ДоходПредпр.ДоходИт;
                // 5.6 is one-sided: deductions above income fail, and deductions equal to income
                // pass.
                if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "5.6", "ст.060 прил.3 > ст.050 прил.3, по результатам онп профессиональные налоговые вычеты превысили сумму дохода " +
                        "от предпринимательской деятельности и НП ФЛ уменьшил налоговую базу по доходам, полученным в онп и непосредственно не связанным с предпринимательской " +
                        "деятельностью, на сумму убытка");
                }
                else
                {
                    AddSuccessResult(resList, "5.6", "ст.060 прил.3 <= ст.050 прил.3");
                }

                if (ФайлДокументНДФЛ3ДоходПредпр.ПрофНалВыч != null)
                {
                    i = 0;
                    foreach (var perCalc in ФайлДокументНДФЛ3ДоходПредпр.ПрофНалВыч)
                    {
                        i++;
                        // For each ПрофНалВыч entry, ОбщРасхВыч must equal the sum of three
                        // expense members. Example: 20000 + 5000 + 0 requires 25000.
                        sumOfChapter2String1Value1 = perCalc.ОбщРасхВыч;
                        sumOfChapter3String51Value2 = perCalc.РасхФактДогГПХ + perCalc.РасхФактАвтВозн + perCalc.РасхНормАвтВозн;
                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "5.7 - экземпляр " + i, "ст.150 прил.3 > ст.120+130+140 прил.3, завышена общая сумма профессиональных расходов, принимаемых к вычету");
                        }
                        else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "5.8 - экземпляр " + i, "ст.150 прил.3 < ст.120+130+140 прил.3, занижена общая сумма профессиональных расходов, принимаемых к вычету");
                        }
                        else
                        {
                            AddSuccessResult(resList, "5.7 - экземпляр " + i, "ст.150 прил.3 = ст.120+130+140 прил.3");
                            AddSuccessResult(resList, "5.8 - экземпляр " + i, "ст.150 прил.3 = ст.120+130+140 прил.3");
                        }
                    }
                }
                else
                {
                    // Without ПрофНалВыч the two codes are recorded once, without a suffix.
                    AddNotExecuteResult(resList, "5.7");
                    AddNotExecuteResult(resList, "5.8");
                }
            }
            else
            {
                AddNotExecuteResult(resList, "5.1");
                AddNotExecuteResult(resList, "5.2");
                AddNotExecuteResult(resList, "5.3");
                AddNotExecuteResult(resList, "5.4");
                AddNotExecuteResult(resList, "5.5");
                AddNotExecuteResult(resList, "5.6");
                AddNotExecuteResult(resList, "5.7");
                AddNotExecuteResult(resList, "5.8");
            }


            if (ФайлДокументНДФЛ3ДоходОсвПрев != null)
            {
                // 6.1, 6.2, 6.3
                sumOfChapter2String1Value1 = ФайлДокументНДФЛ3ДоходОсвПрев.ДохНеНалОбщ;
                // The declared non-taxable total ДохНеНалОбщ is compared with the sum of its
                // eleven component fields. A declared total above that sum records 6.1, and one
                // below it records 6.2.
                sumOfChapter3String51Value2 = ФайлДокументНДФЛ3ДоходОсвПрев.МатПомРожд + ФайлДокументНДФЛ3ДоходОсвПрев.СтоимПодар + ФайлДокументНДФЛ3ДоходОсвПрев.СтоимПриз + ФайлДокументНДФЛ3ДоходОсвПрев.МатПомРаб + ФайлДокументНДФЛ3ДоходОсвПрев.ВозмМед + ФайлДокументНДФЛ3ДоходОсвПрев.ПризРекл + ФайлДокументНДФЛ3ДоходОсвПрев.МатПомИнв + ФайлДокументНДФЛ3ДоходОсвПрев.ВыигрЛотер + ФайлДокументНДФЛ3ДоходОсвПрев.ПомПодар + ФайлДокументНДФЛ3ДоходОсвПрев.ДопСВПенс + ФайлДокументНДФЛ3ДоходОсвПрев.ДоходИн;
                if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "6.1", "п.12 прил.4 > п.1+п.2+п.3+п.4+п.5+п.6+п.7+п.8+п.9+п.10+п.11 прил.4, завышена сумма дохода, не подлежащая налогообложению");
                }
                else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "6.2", "п.12 прил.4 < п.1+п.2+п.3+п.4+п.5+п.6+п.7+п.8+п.9+п.10+п.11 прил.4, занижена сумма дохода, не подлежащая налогообложению");
                }
                else
                {
                    AddSuccessResult(resList, "6.1", "п.12 прил.4 = п.1+п.2+п.3+п.4+п.5+п.6+п.7+п.8+п.9+п.10+п.11 прил.4");
                    AddSuccessResult(resList, "6.2", "п.12 прил.4 = п.1+п.2+п.3+п.4+п.5+п.6+п.7+п.8+п.9+п.10+п.11 прил.4");
                }

                // 6.3 is always recorded as not executed when ДоходОсвПрев is present.
                AddNotExecuteResult(resList, "6.3");

                // 6.4
                if (ФайлДокументНДФЛ3ДоходОсвПрев.СтоимПодар > 4000)
                {
                    // Each of 6.4 to 6.10 is a ceiling test on one component. The bound is
                    // inclusive, so exactly 4000 passes and 4000.01 fails.
                    AddErrorResult(resList, "6.4", "п.2 прил.4 > 4000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.4", "п.2 прил.4 <,= 4000 руб.");
                }

                // 6.5
                if (ФайлДокументНДФЛ3ДоходОсвПрев.СтоимПриз > 4000)
                {
                    AddErrorResult(resList, "6.5", "п.3 прил.4 > 4000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.5", "п.3 прил.4 <,= 4000 руб.");
                }

                // 6.6
                if (ФайлДокументНДФЛ3ДоходОсвПрев.МатПомРаб > 4000)
                {
                    AddErrorResult(resList, "6.6", "п.4 прил.4 > 4000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.6", "п.4 прил.4 <,= 4000 руб.");
                }

                // 6.7
                if (ФайлДокументНДФЛ3ДоходОсвПрев.ВозмМед > 4000)
                {
                    AddErrorResult(resList, "6.7", "п.5 прил.4 > 4000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.7", "п.5 прил.4 <,= 4000 руб.");
                }

                // 6.8
                if (ФайлДокументНДФЛ3ДоходОсвПрев.ПризРекл > 4000)
                {
                    AddErrorResult(resList, "6.8", "п.6 прил.4 > 4000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.8", "п.6 прил.4 <,= 4000 руб.");
                }

                // 6.9
                if (ФайлДокументНДФЛ3ДоходОсвПрев.МатПомИнв > 4000)
                {
                    AddErrorResult(resList, "6.9", "п.7 прил.4 > 4000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.9", "п.7 прил.4 <,= 4000 руб.");
                }

                // 6.10
                if (ФайлДокументНДФЛ3ДоходОсвПрев.ВыигрЛотер > 4000)
                {
                    AddErrorResult(resList, "6.10", "п.8 прил.4 > 4000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.10", "п.8 прил.4 <,= 4000 руб.");
                }

                // 6.11
                if (ФайлДокументНДФЛ3ДоходОсвПрев.ПомПодар > 10000)
                {
                    // The ceiling for ПомПодар is 10000, with the same inclusive rule.
                    AddErrorResult(resList, "6.11", "п.9 прил.4 > 10000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 10000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.11", "п.9 прил.4 <,= 10000 руб.");
                }

                // 6.12
                if (ФайлДокументНДФЛ3ДоходОсвПрев.ДопСВПенс > 12000)
                {
                    // ДопСВПенс has an inclusive ceiling of 12000.
                    AddErrorResult(resList, "6.12", "п.10 прил.4 > 12000 руб., неправомерно освобождены доходы от налогообложения в сумме, превышающей 12000 руб.");
                }
                else
                {
                    AddSuccessResult(resList, "6.12", "п.10 прил.4 <,= 12000 руб.");
                }
            }
            else
            {
                AddNotExecuteResult(resList, "6.1");
                AddNotExecuteResult(resList, "6.2");
                AddNotExecuteResult(resList, "6.3");
                AddNotExecuteResult(resList, "6.4");
                AddNotExecuteResult(resList, "6.5");
                AddNotExecuteResult(resList, "6.6");
                AddNotExecuteResult(resList, "6.7");
                AddNotExecuteResult(resList, "6.8");
                AddNotExecuteResult(resList, "6.9");
                AddNotExecuteResult(resList, "6.10");
                AddNotExecuteResult(resList, "6.11");
                AddNotExecuteResult(resList, "6.12");
            }

            // 7.1-7.20
            if (ФайлДокументНДФЛ3ВычСтандСоц != null)
            {
                // vss, vsc, vsc2 and vii are sub-blocks of ВычСтандСоц. vd comes from the separate
                // ВычСоцИнв219 section and is null when either level is absent.
                var vss = ФайлДокументНДФЛ3ВычСтандСоц.РасчВычСтанд;
                var vsc = ФайлДокументНДФЛ3ВычСтандСоц.РасчВычСоцБез2192;
                var vsc2 = ФайлДокументНДФЛ3ВычСтандСоц.РасчВычСоц2192;
                var vii = ФайлДокументНДФЛ3ВычСтандСоц.РасчИнвВыч;
                var vd = ФайлДокументНДФЛ3ВычСоцИнв219 != null ? ФайлДокументНДФЛ3ВычСоцИнв219.РасчПенсВзнос : null;

                // 7.1 to 7.4, 7.8 and 7.20 are always recorded as not executed while this section
                // exists.
                AddNotExecuteResult(resList, "7.1");
                AddNotExecuteResult(resList, "7.2");
                AddNotExecuteResult(resList, "7.3");
                AddNotExecuteResult(resList, "7.4");

                sumOfChapter2String1Value1 = vss.ОбщВычСтандДекл;
                // vss is read directly, so РасчВычСтанд must be present. Example: ВычСтРеб 16800,
                // the other items 0 and ОбщВычСтандПер 8400 give 8400 for ОбщВычСтандДекл.
                sumOfChapter3String51Value2 = vss.ВычСт21811 + vss.ВычСт21812 + vss.ВычСтРеб + vss.ВычСтРебЕд + vss.ВычСтРебИнв + vss.ВычСтРебИнвЕд - vss.ОбщВычСтандПер;
                if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "7.5", "пп.1.8 прил.5 > пп.1.1 + 1.2 + 1.3 + 1.4 + 1.5 + 1.6 - 1.7 прил.5, завышена общая сумма стандартных вычетов");
                }
                else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                {
                    AddErrorResult(resList, "7.6", "пп.1.8 прил.5 < пп.1.1 + 1.2 + 1.3 + 1.4 + 1.5 + 1.6 - 1.7 прил.5, занижена общая сумма стандартных вычетов");
                }
                else
                {
                    AddSuccessResult(resList, "7.5", "пп.1.8 прил.5 = пп.1.1 + 1.2 + 1.3 + 1.4 + 1.5 + 1.6 - 1.7 прил.5");
                    AddSuccessResult(resList, "7.6", "пп.1.8 прил.5 = пп.1.1 + 1.2 + 1.3 + 1.4 + 1.5 + 1.6 - 1.7 прил.5");
                }

                if (ФайлДокументНДФЛ3ВычСтандСоц.РасчВычСоцБез2192 != null)
                {
                    // 7.7 limits СумБлагЦел to a quarter of the taxable income of rate-13 rows.
                    sumOfChapter2String1Value1 = ФайлДокументНДФЛ3ВычСтандСоц.РасчВычСоцБез2192.СумБлагЦел;

                    var sum_noval1 = default(decimal);
                    foreach (var i1 in ФайлДокументНДФЛ3НалБаза)
                    {
                        i++;
                        // int.Parse has no null guard here, so every НалБаза row needs a numeric
                        // Ставка.
                        if (int.Parse(i1.Ставка) == 13)
                        {
                            // Example: one rate-13 row with ДоходОбщНал 400000 gives a limit of
                            // 100000, and a rate-35 row adds nothing.
                            sum_noval1 += 0.25M * i1.РасчНалБаза.ДоходОбщНал;
                        }
                    }

                    // A value equal to the limit passes, and only a value strictly above it fails.
                    if (sumOfChapter2String1Value1 > sum_noval1)
                    {
                        AddErrorResult(resList, "7.7", "пп.2.1 прил.5 > 0,25 * ст.030 р.2 (при ст.001 р.2 = 13), неправомерно предоставлены социальные налоговые вычеты в отношении сумм, перечисленных в виде пожертвований");
                    }
                    else
                    {
                        AddSuccessResult(resList, "7.7", "пп.2.1 прил.5 <,= 0,25 * ст.030 р.2 (при ст.001 р.2 = 13)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "7.7");
                }


                AddNotExecuteResult(resList, "7.8");
                if (vsc != null)
                {
                    sumOfChapter2String1Value1 = vsc.ИтогВычСоциал;
                    // 7.9/7.10: ИтогВычСоциал must equal СумБлагЦел + СумОбуч + СумЛечен of the
                    // same vsc block.
                    sumOfChapter3String51Value2 = vsc.СумБлагЦел + vsc.СумОбуч + vsc.СумЛечен;

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "7.9", "пп.2.4 прил.5 > пп.2.1 + 2.2 + 2.3 прил.5, завышена общая сумма социальных вычетов, в отношении которых не применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "7.10", "пп.2.4 прил.5 < пп.2.1 + 2.2 + 2.3 прил.5, занижена общая сумма социальных вычетов, в отношении которых не применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                    }
                    else
                    {
                        AddSuccessResult(resList, "7.9", "пп.2.4 прил.5 = пп.2.1 + 2.2 + 2.3 прил.5");
                        AddSuccessResult(resList, "7.10", "пп.2.4 прил.5 = пп.2.1 + 2.2 + 2.3 прил.5");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "7.9");
                    AddNotExecuteResult(resList, "7.10");
                }


                if (vsc2 != null)
                {
                    // ОбщСумРасх is the declared total of the five limited expense items of vsc2.
                    sumOfChapter2String1Value1 = vsc2.ОбщСумРасх;
                    sumOfChapter3String51Value2 = vsc2.СумОбуч + vsc2.СумЛечен + vsc2.СумЛичСтрах + vsc2.СумПенсСтрах + vsc2.СумОценКвалиф;

                    // Success needs both conditions: the total equals its five parts, and those
                    // parts do not exceed 120000. Every other case, including matching totals of
                    // 130000, records errors for both 7.11 and 7.12.
                    if (sumOfChapter2String1Value1 == sumOfChapter3String51Value2 && sumOfChapter3String51Value2 <= 120000)
                    {
                        AddSuccessResult(resList, "7.11", "пп. 3.6 Приложения 5 = пп. 3.1 + пп. 3.2 + пп. 3.3 + пп. 3.4 + пп. 3.5");
                        AddSuccessResult(resList, "7.12", "пп. 3.6 Приложения 5 = пп. 3.1 + пп. 3.2 + пп. 3.3 + пп. 3.4 + пп. 3.5");
                    }
                    else
                    {
                        AddErrorResult(resList, "7.11", "если пп. 3.6 Приложения 5 > Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.3 + пп. 3.4 + пп. 3.5), если Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.3 + пп. 3.4 + пп. 3.5) <, = 120000 руб., то завышена общая сумма социальных вычетов, в отношении которых применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                        AddErrorResult(resList, "7.12", "если пп. 3.6 Приложения 5 > Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.3 + пп. 3.4 + пп. 3.5), если Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.3 + пп. 3.4 + пп. 3.5) <, = 120000 руб., то завышена общая сумма социальных вычетов, в отношении которых применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "7.11");
                    AddNotExecuteResult(resList, "7.12");
                }


                // 7.13/7.14 need both social blocks, because the expected value draws on each of
                // them.
                if (vsc2 != null && vsc != null)
                {
                    sumOfChapter2String1Value1 = vsc2.ОбщВычСоциал;
                    // Example: ИтогВычСоциал 10000, ОбщСумРасх 120000 and ОбщСНВОтчПерНА 20000
                    // give 110000 for ОбщВычСоциал.
                    sumOfChapter3String51Value2 = vsc.ИтогВычСоциал + vsc2.ОбщСумРасх - vsc2.ОбщСНВОтчПерНА;

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "7.13", "если пп. 3.7 Приложения 5 > Приложение 5 (пп. 2.4 + пп. 3.6 - пп. 3.6.1), то завышена сумма социальных налоговых вычетов, заявляемая по декларации");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "7.14", "если пп. 3.7 Приложения 5 < Приложение 5 (пп. 2.4 + пп. 3.6 - пп. 3.6.1), то занижена сумма социальных налоговых вычетов, заявляемая по декларации");
                    }
                    else
                    {
                        AddSuccessResult(resList, "7.13", "пп. 3.7 Приложения 5 = Приложение 5 (пп. 2.4 + пп. 3.6 - пп. 3.6.1)");
                        AddSuccessResult(resList, "7.14", "пп. 3.7 Приложения 5 = Приложение 5 (пп. 2.4 + пп. 3.6 - пп. 3.6.1)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "7.13");
                    AddNotExecuteResult(resList, "7.14");
                }


                // 7.15/7.16 need both vsc2 and vd. СумПенсСтрах must match ОбщВзносВыч from the
                // ВычСоцИнв219 calculation, which 11.1/11.2 later check against that calculation's
                // own rows.
                if (vsc2 != null && vd != null)
                {
                    sumOfChapter2String1Value1 = vsc2.СумПенсСтрах;
                    sumOfChapter3String51Value2 = vd.ОбщВзносВыч;

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "7.15", "если пп. 3.4 Приложения 5 > п. 2 Расчета к Приложению 5, то завышена сумма социальных налоговых вычетов в отношении сумм пенсионных и страховых взносов, уплаченных по договорам негосударственного пенсионного обеспечения, добровольного пенсионного страхования и добровольного страхования жизни, дополнительных страховых взносов на накопительную пенсию");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "7.16", "если пп. 3.4 Приложения 5 < п. 2 Расчета к Приложению 5, то занижена сумма социальных налоговых вычетов в отношении сумм пенсионных и страховых взносов, уплаченных по договорам негосударственного пенсионного обеспечения, добровольного пенсионного страхования и добровольного страхования жизни, дополнительных страховых взносов на накопительную пенсию");
                    }
                    else
                    {
                        AddSuccessResult(resList, "7.15", "пп. 3.4 Приложения 5 = п. 2 Расчета к Приложению 5");
                        AddSuccessResult(resList, "7.16", "пп. 3.4 Приложения 5 = п. 2 Расчета к Приложению 5");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "7.15");
                    AddNotExecuteResult(resList, "7.16");
                }


                if (vsc2 != null)
                {
                    sumOfChapter2String1Value1 = ФайлДокументНДФЛ3ВычСтандСоц.ВычСтандСоц;
                    // Only vsc2 is tested here, and vss is read as in 7.5. The expected total is
                    // ОбщВычСоциал plus ОбщВычСтандДекл.
                    sumOfChapter3String51Value2 = vsc2.ОбщВычСоциал + vss.ОбщВычСтандДекл;

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "7.17", "если п. 4 Приложения 5 > Приложение 5 (пп. 1.8 + пп. 3.7), то завышена общая сумма стандартных и социальных налоговых вычетов, заявляемая по декларации");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "7.18", "если п. 4 Приложения 5 < Приложение 5 (пп. 1.8 + пп. 3.7), то занижена общая сумма стандартных и социальных налоговых вычетов, заявляемая по декларации");
                    }
                    else
                    {
                        AddSuccessResult(resList, "7.17", "п. 4 Приложения 5 = Приложение 5 (пп. 1.8 + пп. 3.7)");
                        AddSuccessResult(resList, "7.18", "п. 4 Приложения 5 = Приложение 5 (пп. 1.8 + пп. 3.7)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "7.17");
                    AddNotExecuteResult(resList, "7.18");
                }


                if (vii != null)
                {
                    sumOfChapter2String1Value1 = vii.СумИнвВыч219;
                    // Inclusive ceiling of 400000 on СумИнвВыч219.
                    if (sumOfChapter2String1Value1 > 400000)
                    {
                        AddErrorResult(resList, "7.19", "если п. 5.1 Приложения 5 > 400000 руб., то завышена сумма инвестиционного налогового вычета, предусмотренного пп. 2 п. 1 статьи 219.1 НК РФ");
                    }
                    else
                    {
                        AddSuccessResult(resList, "7.19", "пп. 5.1 Приложения 5 <, = 400000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "7.19");
                }

                AddNotExecuteResult(resList, "7.20");
            }
            else
            {
                AddNotExecuteResult(resList, "7.1");
                AddNotExecuteResult(resList, "7.2");
                AddNotExecuteResult(resList, "7.3");
                AddNotExecuteResult(resList, "7.4");
                AddNotExecuteResult(resList, "7.5");
                AddNotExecuteResult(resList, "7.6");
                AddNotExecuteResult(resList, "7.7");
                AddNotExecuteResult(resList, "7.8");
                AddNotExecuteResult(resList, "7.9");
                AddNotExecuteResult(resList, "7.10");
                AddNotExecuteResult(resList, "7.11");
                AddNotExecuteResult(resList, "7.12");
                AddNotExecuteResult(resList, "7.13");
                AddNotExecuteResult(resList, "7.14");
                AddNotExecuteResult(resList, "7.15");
                AddNotExecuteResult(resList, "7.16");
                AddNotExecuteResult(resList, "7.17");
                AddNotExecuteResult(resList, "7.18");
                AddNotExecuteResult(resList, "7.19");
                AddNotExecuteResult(resList, "7.20");
            }

            // 8.1-8.7
            if (ФайлДокументНДФЛ3ИмущНалВычПр != null)
            {
                // vid1 to vid9 are the nine deduction blocks of ИмущНалВычПр. Checks 8.1 to 8.5
                // each use one block, while 8.6/8.7 need all nine.
                var vid1 = ФайлДокументНДФЛ3ИмущНалВычПр.ВычДохНедвЖил;
                var vid2 = ФайлДокументНДФЛ3ИмущНалВычПр.ВычПродНедвИн;
                var vid3 = ФайлДокументНДФЛ3ИмущНалВычПр.ВычПродИмущИн;
                var vid4 = ФайлДокументНДФЛ3ИмущНалВычПр.ВычИзъятИмущГМН;
                var vid5 = ФайлДокументНДФЛ3ИмущНалВычПр.ВычЛиквИОиКИК;
                var vid6 = ФайлДокументНДФЛ3ИмущНалВычПр.РасхВычПродУК;
                var vid7 = ФайлДокументНДФЛ3ИмущНалВычПр.РасхВычПрдСр;
                var vid8 = ФайлДокументНДФЛ3ИмущНалВычПр.РасхВычУмСтУК;
                var vid9 = ФайлДокументНДФЛ3ИмущНалВычПр.РасхВычУстПрав;


                if (vid1 != null)
                {
                    sumOfChapter2String1Value1 = vid1.ВычПродИмущ;

                    // Ceiling checks are inclusive: 1000000 passes and 1000000.01 fails.
                    if (sumOfChapter2String1Value1 > 1000000)
                    {
                        AddErrorResult(resList, "8.1", "если пп. 1.1 Приложения 6 > 1000000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 1000000 руб.");
                    }
                    else
                    {
                        AddSuccessResult(resList, "8.1", "пп. 1.1 Приложения 6 <, = 1000000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "8.1");
                }

                // 8.2 is always recorded as not executed.
                AddNotExecuteResult(resList, "8.2");

                if (vid1 != null)
                {
                    // Example: ВычПродИмущ 700000 and ВычПродИмущДол 400000 total 1100000, which
                    // fails 8.3 even though 8.1 passes.
                    sumOfChapter2String1Value1 = vid1.ВычПродИмущ + vid1.ВычПродИмущДол;

                    if (sumOfChapter2String1Value1 > 1000000)
                    {
                        AddErrorResult(resList, "8.3", "если Приложение 6 (пп. 1.1 + пп. 1.3) > 1000000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 1000000 руб.");
                    }
                    else
                    {
                        AddSuccessResult(resList, "8.3", "Приложение 6 (пп. 1.1 + пп. 1.3) <, = 1000000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "8.3");
                }



                if (vid2 != null)
                {
                    sumOfChapter2String1Value1 = vid2.ВычДохПродИмущ;

                    // vid2 and vid3 share the inclusive 250000 ceiling on ВычДохПродИмущ.
                    if (sumOfChapter2String1Value1 > 250000)
                    {
                        AddErrorResult(resList, "8.4", "если пп. 2.1 Приложения 6 > 250000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 250000 руб.");
                    }
                    else
                    {
                        AddSuccessResult(resList, "8.4", "пп. 2.1 Приложения 6 <, = 250000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "8.4");
                }



                if (vid3 != null)
                {
                    sumOfChapter2String1Value1 = vid3.ВычДохПродИмущ;

                    if (sumOfChapter2String1Value1 > 250000)
                    {
                        AddErrorResult(resList, "8.5", "если 3.1 Приложения 6 > 250000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 250000 руб.");
                    }
                    else
                    {
                        AddSuccessResult(resList, "8.5", "пп. 3.1 Приложения 6 <, = 250000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "8.5");
                }



                // If any one of the nine blocks is missing, 8.6 and 8.7 are both recorded as not
                // executed. A declaration that fills only some deduction blocks therefore never
                // reaches this comparison.
                if (ФайлДокументНДФЛ3ИмущНалВычПр != null && vid1 != null && vid2 != null && vid3 != null && vid4 != null && vid5 != null && vid6 != null && vid7 != null && vid8 != null && vid9 != null)
                {
                    sumOfChapter2String1Value1 = ФайлДокументНДФЛ3ИмущНалВычПр.ОбщИмущВыч;
                    // ОбщИмущВыч must equal the sum of fifteen members taken from the nine blocks.
                    sumOfChapter3String51Value2 = vid1.ВычПродИмущ + vid1.РасхПриобИмущ + vid1.ВычПродИмущДол + vid1.РасхПриобИмущДол + vid2.ВычДохПродИмущ + vid2.РасхПриобрИмущ + vid3.ВычДохПродИмущ + vid3.РасхПриобрИмущ + vid4.ВычДохИзъятИмущ + vid5.ВычДохЛиквИО + vid5.ВычДохПравКИК + vid6.ВычПдтвРасхПродУК + vid7.ВычПдтвРасхПрдСр + vid8.ВычПдтвРасхУмСтУК + vid9.ВычПдтвРасхУстПрав;


                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "8.6", "если п. 10 Приложения 6 > Приложение 6 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 2.1 + пп. 2.2 + пп. 3.1 + пп. 3.2 + пп. 4.1 + пп. 5.1 + пп. 5.2 + пп. 6.1 + пп. 7.1 + пп. 8.1 + пп. 9.1), то завышена общая сумма имущественных налоговых вычетов и расходов, принимаемых к вычету");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "8.7", "если п. 10 Приложения 6 < Приложение 6 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 2.1 + пп. 2.2 + пп. 3.1 + пп. 3.2 + пп. 4.1 + пп. 5.1 + пп. 5.2 + пп. 6.1 + пп. 7.1 + пп. 8.1 + пп. 9.1), то занижена общая сумма имущественных налоговых вычетов и расходов, принимаемых к вычету");
                    }
                    else
                    {
                        AddSuccessResult(resList, "8.6", "п. 10 Приложения 6 = Приложение 6 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 2.1 + пп. 2.2 + пп. 3.1 + пп. 3.2 + пп. 4.1 + пп. 5.1 + пп. 5.2 + пп. 6.1 + пп. 7.1 + пп. 8.1 + пп. 9.1)");
                        AddSuccessResult(resList, "8.7", "п. 10 Приложения 6 = Приложение 6 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 2.1 + пп. 2.2 + пп. 3.1 + пп. 3.2 + пп. 4.1 + пп. 5.1 + пп. 5.2 + пп. 6.1 + пп. 7.1 + пп. 8.1 + пп. 9.1)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "8.6");
                    AddNotExecuteResult(resList, "8.7");
                }
            }
            else
            {
                AddNotExecuteResult(resList, "8.1");
                AddNotExecuteResult(resList, "8.2");
                AddNotExecuteResult(resList, "8.3");
                AddNotExecuteResult(resList, "8.4");
                AddNotExecuteResult(resList, "8.5");
                AddNotExecuteResult(resList, "8.6");
                AddNotExecuteResult(resList, "8.7");
            }


            if (ФайлДокументНДФЛ3ИмущНалВычНов != null)
            {
                // not is the deduction calculation block and noi its list of objects. The
                // per-object checks 9.2 to 9.6 and 9.10 to 9.12 compare totals held once in not
                // with each object's own figures, with i as the object number.
                var not = ФайлДокументНДФЛ3ИмущНалВычНов.РасчИмущВыч;
                var noi = ФайлДокументНДФЛ3ИмущНалВычНов.РасчИмущВыч.СвОбъектРасх;

                if (not != null && noi != null)
                {
                    i = 0;
                    foreach (var i1 in noi)
                    {
                        i++;
                        sumOfChapter2String1Value1 = not.ОстИВБезПроц;
                        // Example: СумРасхФакт 2000000, ВычНовЗачПред 500000, ВычНАУвед 0 and
                        // РасхНовВычНД 300000 leave 1200000, which ОстИВБезПроц must equal.
                        sumOfChapter3String51Value2 = i1.СумРасхФакт - (not.ВычНовЗачПред + not.ВычНАУвед + not.РасхНовВычНД);

                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "9.2 - экземпляр " + i, "если пп. 2.8 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3 - пп. 2.6), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, переходящая на следующий налоговый период");
                        }
                        else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "9.3 - экземпляр " + i, "если пп. 2.8 Приложения 7 < Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3 - пп. 2.6), то занижена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, переходящая на следующий налоговый период");
                        }
                        else
                        {
                            AddSuccessResult(resList, "9.2 - экземпляр " + i, "пп. 2.8 Приложения 7 = Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3 - пп. 2.6)");
                            AddSuccessResult(resList, "9.3 - экземпляр " + i, "пп. 2.8 Приложения 7 = Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3 - пп. 2.6)");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.2");
                    AddNotExecuteResult(resList, "9.3");
                }


                if (not != null && noi != null)
                {
                    i = 0;
                    foreach (var i1 in noi)
                    {
                        i++;
                        sumOfChapter2String1Value1 = not.ОстИВУплПроц;
                        // This is the same carry-forward balance as 9.2/9.3 but for interest:
                        // СумФактУплПроц less the three interest amounts.
                        sumOfChapter3String51Value2 = i1.СумФактУплПроц - (not.ВычПроцЗачПред + not.ПроцНАУвед + not.ПроцВычНД);

                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "9.4 - экземпляр " + i, "если пп. 2.9 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4 - пп. 2.7), то завышена сумма уплаченных процентов по целевым займам (кредитам), переходящая на следующий налоговый период");
                        }
                        else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "9.5 - экземпляр " + i, "если пп. 2.9 Приложения 7 < Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4 - пп. 2.7), то занижена сумма уплаченных процентов по целевым займам (кредитам), переходящая на следующий налоговый период");
                        }
                        else
                        {
                            AddSuccessResult(resList, "9.4 - экземпляр " + i, "пп. 2.9 Приложения 7 = Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4 - пп. 2.7)");
                            AddSuccessResult(resList, "9.5 - экземпляр " + i, "пп. 2.9 Приложения 7 = Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4 - пп. 2.7)");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.4");
                    AddNotExecuteResult(resList, "9.5");
                }


                if (not != null && noi != null)
                {
                    i = 0;
                    foreach (var i1 in noi)
                    {
                        i++;
                        sumOfChapter2String1Value1 = not.РасхНовВычНД;
                        // One-sided test: РасхНовВычНД may not exceed the object's expenses less
                        // the earlier and agent-granted deductions. Equality passes.
                        sumOfChapter3String51Value2 = i1.СумРасхФакт - (not.ВычНовЗачПред + not.ВычНАУвед);

                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "9.6 - экземпляр " + i, "если пп. 2.6 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, принимаемая к зачету в онп на основании декларации");
                        }
                        else
                        {
                            AddSuccessResult(resList, "9.6 - экземпляр " + i, "пп. 2.6 Приложения 7 <, = Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3)");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.6");
                }


                if (not != null)
                {
                    sumOfChapter2String1Value1 = not.НалБаз13БезВыч;
                    // 9.7 to 9.9 need only the calculation block. Here the base НалБаз13БезВыч
                    // must cover the expense and interest deductions claimed by declaration.
                    // Example: a base of 500000 with 300000 + 150000 passes, and with 300000 +
                    // 250000 it fails.
                    sumOfChapter3String51Value2 = not.РасхНовВычНД + not.ПроцВычНД;

                    if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "9.7", "если п. 2.5 Приложения 7 < Приложение 7 (пп. 2.6 + пп. 2.7), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья и уплату процентов, принимаемая к зачету в онп на основании декларации");
                    }
                    else
                    {
                        AddSuccessResult(resList, "9.7", "п. 2.5 Приложения 7 >, = Приложение 7 (пп. 2.6 + пп. 2.7)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.7");
                }


                if (not != null)
                {
                    sumOfChapter2String1Value1 = not.РасхНовВычНД;
                    sumOfChapter3String51Value2 = not.НалБаз13БезВыч;

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "9.8", "если пп. 2.6 Приложения 7 > пп. 2.5 Приложения 7, то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, принимаемая к зачету в онп на основании декларации");
                    }
                    else
                    {
                        AddSuccessResult(resList, "9.8", "пп. 2.6 Приложения 7 <, = пп. 2.5 Приложения 7");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.8");
                }



                if (not != null)
                {
                    sumOfChapter2String1Value1 = not.ПроцВычНД;
                    // 9.9: the interest deduction may use only the base left after the expense
                    // deduction. Example: a base of 500000 and РасхНовВычНД 300000 leave 200000
                    // for ПроцВычНД.
                    sumOfChapter3String51Value2 = not.НалБаз13БезВыч - not.РасхНовВычНД;

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "9.9", "если пп. 2.7 Приложения 7 > Приложение 7 (пп. 2.5 - пп. 2.6), то завышена сумма документально подтвержденных расходов на уплату процентов, принимаемая к зачету в онп на основании декларации");
                    }
                    else
                    {
                        AddSuccessResult(resList, "9.9", "пп. 2.7 Приложения 7 <, = Приложение 7 (пп. 2.5 - пп. 2.6)");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.9");
                }


                if (not != null && noi != null)
                {
                    i = 0;
                    foreach (var i1 in noi)
                    {
                        i++;
                        sumOfChapter2String1Value1 = not.ПроцВычНД;
                        // 9.10 limits ПроцВычНД to the object's interest paid less the earlier and
                        // agent-granted interest.
                        sumOfChapter3String51Value2 = i1.СумФактУплПроц - (not.ВычПроцЗачПред + not.ПроцНАУвед);

                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "9.10 - экземпляр " + i, "если пп. 2.7 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4), то завышена сумма уплаченных процентов по целевым займам (кредитам), принимаемая для целей имущественного налогового вычета за отчетный налоговый период");
                        }
                        else
                        {
                            AddSuccessResult(resList, "9.10 - экземпляр " + i, "пп. 2.7 Приложения 7 <, = Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4)");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.10");
                }


                if (not != null && noi != null)
                {
                    i = 0;
                    foreach (var i1 in noi)
                    {
                        i++;
                        sumOfChapter2String1Value1 = not.ВычНАУвед;
                        // 9.11 and 9.12 limit the agent-granted amounts to the object's figures
                        // less what was credited in earlier periods.
                        sumOfChapter3String51Value2 = i1.СумРасхФакт - not.ВычНовЗачПред;

                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "9.11 - экземпляр " + i, "если пп. 2.3 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1), то завышена сумма имущественного налогового вычета, предоставленная налоговым агентом на основании Уведомления");
                        }
                        else
                        {
                            AddSuccessResult(resList, "9.11 - экземпляр " + i, "пп. 2.3 Приложения 7 <, = Приложение 7 (пп. 1.8 - пп. 2.1)");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.11");
                }


                if (not != null && noi != null)
                {
                    i = 0;
                    foreach (var i1 in noi)
                    {
                        i++;
                        sumOfChapter2String1Value1 = not.ПроцНАУвед;
                        sumOfChapter3String51Value2 = i1.СумФактУплПроц - not.ВычПроцЗачПред;

                        if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "9.12 - экземпляр " + i, "если пп. 2.4 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2), то завышена сумма уплаченных процентов по целевым займам (кредитам), предоставленная налоговым агентом на основании Уведомления");
                        }
                        else
                        {
                            AddSuccessResult(resList, "9.12 - экземпляр " + i, "пп. 2.4 Приложения 7 <, = Приложение 7 (пп. 1.9 - пп. 2.2)");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.12");
                }


                if (noi != null)
                {
                    // 9.13 sums СумРасхФакт across all objects against an inclusive 2000000
                    // ceiling. 9.16 below does the same for СумФактУплПроц at 3000000.
                    sumOfChapter2String1Value1 = default(decimal);
                    foreach (var i1 in noi)
                    {
                        sumOfChapter2String1Value1 += i1.СумРасхФакт;
                    }

                    if (sumOfChapter2String1Value1 > 2000000)
                    {
                        AddErrorResult(resList, "9.13", "если сумма строк 080 всех листов Приложений 7 > 2000000 руб., то завышена сумма имущественного налогового вычета");
                    }
                    else
                    {
                        AddSuccessResult(resList, "9.13", "сумма строк 080 всех листов Приложений 7 <, = 2000000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.13");
                }


                if (not != null)
                {
                    // 9.14 adds the four expense-side amounts of the block. Example: 500000 + 0 +
                    // 300000 + 1200000 = 2000000, which passes exactly at the ceiling.
                    sumOfChapter2String1Value1 = not.ВычНовЗачПред + not.ВычНАУвед + not.РасхНовВычНД + not.ОстИВБезПроц;

                    if (sumOfChapter2String1Value1 > 2000000)
                    {
                        AddErrorResult(resList, "9.14", "если Приложение 7 (пп. 2.1 + пп. 2.3 + пп. 2.6 + пп. 2.8) > 2000000 руб., то завышена сумма имущественного налогового вычета");
                    }
                    else
                    {
                        AddSuccessResult(resList, "9.14", "Приложение 7 (пп. 2.1 + пп. 2.3 + пп. 2.6 + пп. 2.8) <, = 2000000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.14");
                }


                if (not != null)
                {
                    // 9.15 adds the four interest-side amounts against an inclusive 3000000
                    // ceiling.
                    sumOfChapter2String1Value1 = not.ВычПроцЗачПред + not.ПроцНАУвед + not.ПроцВычНД + not.ОстИВУплПроц;

                    if (sumOfChapter2String1Value1 > 3000000)
                    {
                        AddErrorResult(resList, "9.15", "если Приложение 7 (пп. 2.2 + пп. 2.4 + пп. 2.7 + пп. 2.9) > 3000000 руб., то завышена сумма имущественного налогового вычета");
                    }
                    else
                    {
                        AddSuccessResult(resList, "9.15", "Приложение 7 (пп. 2.2 + пп. 2.4 + пп. 2.7 + пп. 2.9) <, = 3000000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.15");
                }


                if (noi != null)
                {
                    sumOfChapter2String1Value1 = default(decimal);
                    foreach (var i1 in noi)
                    {
                        sumOfChapter2String1Value1 += i1.СумФактУплПроц;
                    }

                    if (sumOfChapter2String1Value1 > 3000000)
                    {
                        AddErrorResult(resList, "9.16", "если сумма строк 090 всех листов Приложений 7 > 3000000 руб., то завышена сумма имущественного налогового вычета");
                    }
                    else
                    {
                        AddSuccessResult(resList, "9.16", "сумма строк 090 всех листов Приложений 7 <, = 3000000 руб.");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "9.16");
                }

                // 9.17 to 9.30 are always recorded as not executed when the section exists.
                AddNotExecuteResult(resList, "9.17");
                AddNotExecuteResult(resList, "9.18");
                AddNotExecuteResult(resList, "9.19");

                AddNotExecuteResult(resList, "9.20");
                AddNotExecuteResult(resList, "9.21");
                AddNotExecuteResult(resList, "9.22");
                AddNotExecuteResult(resList, "9.23");
                AddNotExecuteResult(resList, "9.24");
                AddNotExecuteResult(resList, "9.25");
                AddNotExecuteResult(resList, "9.26");
                AddNotExecuteResult(resList, "9.27");
                AddNotExecuteResult(resList, "9.28");
                AddNotExecuteResult(resList, "9.29");
                AddNotExecuteResult(resList, "9.30");
            }
            else
            {
                // Without ИмущНалВычНов, all thirty codes from 9.1 to 9.30 are recorded as not
                // executed.
                AddNotExecuteResult(resList, "9.1");
                AddNotExecuteResult(resList, "9.2");
                AddNotExecuteResult(resList, "9.3");
                AddNotExecuteResult(resList, "9.4");
                AddNotExecuteResult(resList, "9.5");
                AddNotExecuteResult(resList, "9.6");
                AddNotExecuteResult(resList, "9.7");
                AddNotExecuteResult(resList, "9.8");
                AddNotExecuteResult(resList, "9.9");
                AddNotExecuteResult(resList, "9.10");
                AddNotExecuteResult(resList, "9.11");
                AddNotExecuteResult(resList, "9.12");
                AddNotExecuteResult(resList, "9.13");
                AddNotExecuteResult(resList, "9.14");
                AddNotExecuteResult(resList, "9.15");
                AddNotExecuteResult(resList, "9.16");
                AddNotExecuteResult(resList, "9.17");
                AddNotExecuteResult(resList, "9.18");
                AddNotExecuteResult(resList, "9.19");
                AddNotExecuteResult(resList, "9.20");
                AddNotExecuteResult(resList, "9.21");
                AddNotExecuteResult(resList, "9.22");
                AddNotExecuteResult(resList, "9.23");
                AddNotExecuteResult(resList, "9.24");
                AddNotExecuteResult(resList, "9.25");
                AddNotExecuteResult(resList, "9.26");
                AddNotExecuteResult(resList, "9.27");
                AddNotExecuteResult(resList, "9.28");
                AddNotExecuteResult(resList, "9.29");
                AddNotExecuteResult(resList, "9.30");

            }


            if (ФайлДокументНДФЛ3ДохОперЦБ != null)
            {
                // 10.1
                i = 0;
                // 10.1, per securities row: РасхУмДохОпер may not exceed РасхРеалЦБ, and equality
                // passes.
                foreach (var val in ФайлДокументНДФЛ3ДохОперЦБ)
                {
                    i++;
                    sumOfChapter2String1Value1 = val.РасхУмДохОпер;
                    sumOfChapter3String51Value2 = val.РасхРеалЦБ;

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "10.1 - экземпляр " + i, "если строка 040 Приложения 8 > строки 030 Приложения 8, то завышена общая сумма расходов, принимаемых в уменьшение доходов");
                    }
                    else
                    {
                        AddSuccessResult(resList, "10.1 - экземпляр " + i, "строка 040 Приложения 8 <, = строке 030 Приложения 8");
                    }
                }

                // 10.2
                i = 0;
                foreach (var i1 in ФайлДокументНДФЛ3ДохОперЦБ)
                {
                    var i2 = i1.УчетУбыт;
                    i++;

                    // 10.2 runs only for rows that have УчетУбыт. Rows without it are recorded as
                    // not executed under their own instance number.
                    if (i2 != null)
                    {
                        sumOfChapter2String1Value1 = i1.ДохСовОпер;
                        // Example: ДохСовОпер 100000 against РасхУмДохОпер 60000, investment
                        // deductions of 0 and losses of 30000 gives 90000, which passes.
                        sumOfChapter3String51Value2 = i1.РасхУмДохОпер + i1.ИнвВыч2191Опер + i1.ИнвВыч2193Опер;
                        foreach (var i3 in i2)
                        {
                            sumOfChapter3String51Value2 += i3.УбытУмДохОпер;
                        }

                        if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                        {
                            AddErrorResult(resList, "10.2 - экземпляр " + i, "если строка 020 Приложения 8 < Приложение 8 (строка 040 + строка 052 + строка 060 + строка 070), то завышена общая сумма расходов (убытков), принимаемых в уменьшение доходов");
                        }
                        else
                        {
                            AddSuccessResult(resList, "10.2 - экземпляр " + i, "строка 020 Приложения 8 >, = Приложение 8 (строка 040 + строка 052 + строка 060 + строка 070)");
                        }
                    }
                    else
                    {
                        AddNotExecuteResult(resList, "10.2 - экземпляр " + i);
                    }
                }
            }
            else
            {
                AddNotExecuteResult(resList, "10.1");
                AddNotExecuteResult(resList, "10.2");
            }

            // 11.1, 11.2
            if (ФайлДокументНДФЛ3ВычСоцИнв219 != null)
            {
                // vip is the collection of РасчПСВВыч entries and vid the single РасчДопСВВыч
                // block. Both stay null when РасчПенсВзнос is missing.
                var vip = ФайлДокументНДФЛ3ВычСоцИнв219.РасчПенсВзнос != null ? ФайлДокументНДФЛ3ВычСоцИнв219.РасчПенсВзнос.РасчПСВВыч : null;
                var vid = ФайлДокументНДФЛ3ВычСоцИнв219.РасчПенсВзнос != null ? ФайлДокументНДФЛ3ВычСоцИнв219.РасчПенсВзнос.РасчДопСВВыч : null;
                // All levels must be present, or else 11.1 and 11.2 are recorded as not executed.
                // When ВычСоцИнв219 itself is null, the outer test fails and no 11.x result is
                // recorded at all.
                if (ФайлДокументНДФЛ3ВычСоцИнв219 != null &&
                    ФайлДокументНДФЛ3ВычСоцИнв219.РасчПенсВзнос != null &&
                    vip != null &&
                    vid != null)
                {
                    sumOfChapter2String1Value1 = ФайлДокументНДФЛ3ВычСоцИнв219.РасчПенсВзнос.ОбщВзносВыч;
                    // Example: СумВзносУпл 12000 in the РасчДопСВВыч block plus 30000 and 8000 in
                    // two РасчПСВВыч entries give 50000 for ОбщВзносВыч.
                    sumOfChapter3String51Value2 = vid.СумВзносУпл;

                    foreach (var v11 in vip)
                    {
                        sumOfChapter3String51Value2 += v11.СумВзносУпл;
                    }

                    if (sumOfChapter2String1Value1 > sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "11.1", "если п. 2 Расчета к Приложению 5 > суммы строк 060 и 070 по всем Расчетам к Приложению 5, то завышена сумма социальных налоговых вычетов");
                    }
                    else if (sumOfChapter2String1Value1 < sumOfChapter3String51Value2)
                    {
                        AddErrorResult(resList, "11.2", "если п. 2 Расчета к Приложению 5 < суммы строк 060 и 070 по всем Расчетам к Приложению 5, то занижена сумма социальных налоговых вычетов");
                    }
                    else
                    {
                        AddSuccessResult(resList, "11.1", "п. 2 Расчета к Приложению 5 = сумме строк 060 и 070 по всем Расчетам к Приложению 5");
                        AddSuccessResult(resList, "11.2", "п. 2 Расчета к Приложению 5 = сумме строк 060 и 070 по всем Расчетам к Приложению 5");
                    }
                }
                else
                {
                    AddNotExecuteResult(resList, "11.1");
                    AddNotExecuteResult(resList, "11.2");
                }
            }
            // The returned list holds every result appended above, in check order.
            return resList;
        }

    }
}
