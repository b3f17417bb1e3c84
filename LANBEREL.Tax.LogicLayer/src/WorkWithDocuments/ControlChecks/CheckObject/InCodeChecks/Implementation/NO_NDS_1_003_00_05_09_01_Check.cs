/*
 * Evaluates a fixed list of numbered control ratios for one declaration and its related ledger
 * documents, and returns one list of success, error and not-executed entries. Execute first takes
 * the declaration's deserialized tree from the environment. It then deserializes each related
 * document whose kind code it recognizes, keeping only the book, addendum or invoice-journal node.
 * Next it reads the declaration's sections into locals that every ratio shares, and evaluates the
 * ratios one after another, each guarded by null checks on the sections it needs. Declaration
 * amounts are text, parsed leniently by GetDoubleFromString or strictly by decimal.Parse, while
 * ledger amounts arrive as decimals, and any exception ends the run with no list returned.
 */
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_09_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_09_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_09_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_09_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_09_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_12_1_003_07_05_09_01;
using LANBEREL.Tax.DAL.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LANBEREL.Repository.DAL.Entities;
using System.Xml.Serialization;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Holds no fields of its own. Everything Execute computes lives in locals, and results are
    /// added only through the base class's AddSuccessResult, AddErrorResult and AddNotExecuteResult
    /// helpers, with the private GetDoubleFromString parser doing the lenient parsing.
    /// </summary>
    public class NO_NDS_1_003_00_05_09_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Builds a new result list on every call and returns it. Related documents are
        /// deserialized before any ratio runs, because ratios from 1.22 onward read the ledger
        /// locals. Section locals are read once up front, so every ratio sees the same values. Each
        /// guarded ratio records an entry even when its inputs are missing, apart from the cases
        /// the inline comments name.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // The cast throws InvalidCastException if the declaration returned by the environment
            // is not this return's deserialized type. Everything below assumes f and f.Документ
            // are non-null, apart from the null-conditional checks at the end.
            var f = (LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_09_01.Файл)env.GetDeclaration(t => true).DeserializedRepresentation;
            // The five ledger locals start null and stay null unless a related document with the
            // matching kind code is found, and every later guard that tests k8, k8dl, k9, k9dl or
            // sf depends on this. k8 holds the purchase-book node read from kind 0000080.
            ФайлДокументКнигаПокуп k8 = null;
            // k8dl is the purchase-book addendum node from kind 0000081. Ratios 1.22, 1.25, 1.28
            // to 1.31, 1.33, 2.4 and 2.6 read it.
            ФайлДокументКнигаПокупДЛ k8dl = null;
            // k9 is the sales-book node from kind 0000090. It is read by 1.23, 1.25 to 1.27, 1.34
            // to 1.38, 2.3 and 2.7 to 2.9.
            ФайлДокументКнигаПрод k9 = null;
            // k9dl is the sales-book addendum node from kind 0000091. It is read by 1.23, 1.25 to
            // 1.27, 1.39 to 1.43, 2.3 and 2.10 to 2.12.
            ФайлДокументКнигаПродДЛ k9dl = null;
            // Unlike the four book locals, sf is a plain array of entries rather than a single
            // node with stated totals, so every figure taken from it is built by summing its
            // entries.
            ФайлДокументВыстСчФ_1735[] sf = null;
            // A null related-document list is allowed. All ledger variables then stay null, and
            // every ratio that needs a ledger records "not executed".
            if (relatedDocuments != null)
                foreach (var doc in relatedDocuments)
                {
                    // The document kind code picks which ledger schema to deserialize. If two
                    // related documents share a code, the later one overwrites the earlier one, so
                    // only the last one is checked.
                    if (doc.Knd == "0000080")
                    {
                        // The XmlSerializer(Type) constructor reuses a cached generated serializer
                        // for the type, so building one per document does not regenerate code each
                        // time.
                        var xmlSerializer = new XmlSerializer(typeof(LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_09_01.Файл));

                        // Only the book node is kept. A malformed document throws here, and no
                        // results are returned for the whole return.
                        k8 = ((LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_09_01.Файл)xmlSerializer.Deserialize(doc.Content)).Документ.КнигаПокуп;
                    }

                    // The five code tests are separate ifs rather than else-ifs, but the codes are
                    // distinct, so each document matches at most one branch. A document with any
                    // other code is skipped without being read.
                    if (doc.Knd == "0000081")
                    {
                        // Deserialize reads doc.Content from its current position onward, so each
                        // document's content is consumed by exactly one of these branches.
                        var xmlSerializer = new XmlSerializer(typeof(LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_09_01.Файл));

                        // Only КнигаПокупДЛ is kept. If the Документ element is missing from the
                        // XML, the member access throws NullReferenceException and the whole check
                        // fails.
                        k8dl = ((LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_09_01.Файл)xmlSerializer.Deserialize(doc.Content)).Документ.КнигаПокупДЛ;
                    }

                    // Same pattern for the sales book. The serializer type must match the schema
                    // of kind 0000090, or deserialization of the root element fails.
                    if (doc.Knd == "0000090")
                    {
                        var xmlSerializer = new XmlSerializer(typeof(LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_09_01.Файл));

                        // k9 feeds both the per-row sales checks and, together with k9dl, the
                        // sales-side sums in 1.25 to 1.27 and 2.3.
                        k9 = ((LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_09_01.Файл)xmlSerializer.Deserialize(doc.Content)).Документ.КнигаПрод;
                    }
                    // Same pattern for the sales-book addendum. Only КнигаПродДЛ is kept from the
                    // deserialized file.
                    if (doc.Knd == "0000091")
                    {
                        var xmlSerializer = new XmlSerializer(typeof(LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_09_01.Файл));

                        // The addendum's КнПродДЛСтр rows and its stated totals are both read
                        // later, so the whole node is retained rather than just the totals.
                        k9dl = ((LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_09_01.Файл)xmlSerializer.Deserialize(doc.Content)).Документ.КнигаПродДЛ;
                    }
                    // The last recognized kind code loads the invoice journal used by ratios 1.24,
                    // 1.44 and 2.13.
                    if (doc.Knd == "0000120")
                    {
                        // This is the only schema here whose kept member is an array rather than a
                        // single node.
                        var xmlSerializer = new XmlSerializer(typeof(LANBEREL.CameralCheckModel.Entities.NO_NDS_12_1_003_07_05_09_01.Файл));

                        // The invoice journal is kept as an array of issued invoices. Ratios 1.24,
                        // 1.44 and 2.13 sum over all of its entries.
                        sf = ((LANBEREL.CameralCheckModel.Entities.NO_NDS_12_1_003_07_05_09_01.Файл)xmlSerializer.Deserialize(doc.Content)).Документ.ВыстСчФ_1735;
                    }
                }

            // Results are appended in ratio order. Most ratios add exactly one entry; 1.3 adds one
            // entry per operation row, and 1.2 can add none.
            IList<ICameralCheckResult> results = new List<ICameralCheckResult>();

            if (!string.IsNullOrEmpty(f.Документ.НомКорр))
            {
                // The parsed correction number is not used further. int.Parse still throws on a
                // non-numeric value, which aborts the whole check.
                int nk = int.Parse(f.Документ.НомКорр);
            }

            // utproverka is the СумУплНП block. Its СумПУ_1731 feeds 1.20, 1.21, 1.25 and 2.2, and
            // its СумПУ_1735 feeds 1.24 and 2.13. When it is null, those ratios record not
            // executed, except 2.2 and 2.13, which substitute 0 as long as another source they
            // read exists.
            var utproverka = f.Документ.НДС.СумУплНП;
            // OfType drops null entries. Loops over p1 therefore never see a null row, but p1
            // itself stays null when the section is absent.
            var p1 = f.Документ.НДС.СумУплНА!=null ?f.Документ.НДС.СумУплНА.OfType<ФайлДокументНДССумУплНА>() :null;
            // pnalog is the return's reporting year, held as the raw field value. 1.5 and 1.6 keep
            // only yearly rows whose ГодОтч equals it.
            var pnalog = f.Документ.ОтчетГод;
            // nalPodtv is section 4 (its total appears as р. 4 ст. 120 in ratio 1.15). A null
            // value makes 1.15, 1.20, 1.21, 1.27 and 1.28 record not executed.
            var nalPodtv = f.Документ.НДС.НалПодтв0;
            // nalVyschet is section 5. It is read as a whole block by 1.16, 1.17, 1.20, 1.21 and
            // 1.28, and by 2.2 and 2.4 through null-conditional access that falls back to 0.
            var nalVyschet = f.Документ.НДС.НалВычПред0;
            // nalNePodtv is section 6. Its totals and row collections feed 1.18 to 1.21, 1.27,
            // 1.28 and the 2.2 to 2.4 sums.
            var nalNePodtv = f.Документ.НДС.НалНеПодтв0;
            // sum116 is section 3. It carries НалПУ164, the signed payable amount that 1.9, 1.10,
            // 1.20, 1.21, 2.1 and 2.2 clamp, split or compare, plus the assessed, deduction and
            // annex blocks unpacked below.
            var sum116 = f.Документ.НДС.СумУпл164;
            // These three locals are null whenever section 3 (sum116) is absent. Each ratio guards
            // on the ones it reads.
            var sumnal_ob = sum116!=null ? sum116.СумНалОб : null;
            var sumnal_v = sum116 != null ? sum116.СумНалВыч : null;
            // СумВосУпл and СумВычИн are collections of rows, enumerated later for ratios 1.5,
            // 1.6, 1.13 and 1.14.
            var sumvosst = sum116 != null? (sum116.СумВосУпл!=null?f.Документ.НДС.СумУпл164.СумВосУпл:null): null;
            var vychod = sum116 != null? (sum116.СумВычИн!=null?f.Документ.НДС.СумУпл164.СумВычИн:null): null;

            if (p1 != null)
            {
                // The flag is set once and never reset. The loop still visits the remaining rows,
                // but they cannot change the outcome.
                var isContainsOper = false;
                // isContainsOper becomes true if any operation row has a code outside the three
                // listed. Ratio 1.2 is only evaluated when every row uses one of those codes.
                foreach (var p in p1)
                {
                    // КодОпер is compared through its string form, so the three codes must match
                    // the text ToString produces character for character. The conversion is
                    // repeated for each comparison.
                    if (p.КодОпер.ToString() != "1011705" && p.КодОпер.ToString() != "1011707" && p.КодОпер.ToString() != "1011714")
                    {
                        isContainsOper = true;
                    }
                }

                // A missing deduction block counts as 0.00, which takes the success branch of 1.2.
                var sumnal_invoiceSUM = sumnal_v != null ?   GetDoubleFromString(sumnal_v.НалУплПокНА) : 0.00;
                // When other operation codes are present, or the sum is negative, neither branch
                // below fires and no 1.2 entry is added.
                if (!isContainsOper)
                {
                    if (sumnal_invoiceSUM == 0.00)
                    {
                        AddSuccessResult(results, "1.2", " р. 3 ст. 180 гр. 3 = 0");

                    }
                    if (sumnal_invoiceSUM > 0.00)
                    {
                        // The message interpolates Math.Round(0.00), which formats as 0, so the
                        // text reads "> 0".
                        AddErrorResult(results, "1.2", "р. 3 ст. 180 гр. 3" + $" > {Math.Round(0.00)}, вычет необоснован");

                    }
                }
            }
            else
            {
                // A null section 2 gives a single not-executed 1.2 entry, unlike the
                // foreign-operation-code case above, which gives none.
                AddNotExecuteResult(results, "1.2");
            }

            // Ratio 1.3 adds one entry per row, so a return with three rows yields three 1.3
            // entries. A non-null but empty row collection yields none at all, and only a null
            // section gives the single entry in the else branch.
            if (p1 != null)
            {
                foreach (var p in p1)
                {
                    // Rows with the two listed codes are checked individually. Every other row
                    // records its own "not executed" entry for 1.3.
                    if (p.КодОпер.ToString() == "1011705" || p.КодОпер.ToString() == "1011707")
                    {
                        // Each column is parsed leniently, so a missing or unparsable column
                        // counts as 0. A row whose four columns are all absent therefore passes,
                        // because 0 = 0 + 0 − 0.
                        var summ_icsl = GetDoubleFromString(p.СумИсчисл);
                        var sum_icsl_otgr = GetDoubleFromString(p.СумИсчислОтгр);
                        var sum_icsl_opl = GetDoubleFromString(p.СумИсчислОпл);
                        var sum_icsl_NA = GetDoubleFromString(p.СумИсчислНА);
                        // This is an exact double comparison of parsed amounts. For example, 1000
                        // = 600 + 500 − 100 passes, while any fractional rounding drift fails.
                        if (summ_icsl == sum_icsl_otgr + sum_icsl_opl - sum_icsl_NA)
                        {
                            AddSuccessResult(results, "1.3", " р. 2 ст. 060 = р. 2 (ст. 080 + ст. 090 - ст. 100)");
                        }
                        else
                        {
                            AddErrorResult(results, "1.3", "р. 2 ст. 060 != р. 2 (ст. 080 + ст. 090 - ст. 100)");
                        }
                    }
                    else
                    {
                        AddNotExecuteResult(results, "1.3");
                    }
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.3");
            }

            // Ratio 1.4 is never evaluated here and always records "not executed".
            AddNotExecuteResult(results, "1.4");

            // Ratio 1.5 needs both the assessed-tax block and the annex-1 rows. A return that has
            // section 3 but no annex rows records not executed rather than treating the annex sum
            // as 0.
            if (sumnal_ob != null && sumvosst != null)
            {

                // A missing restored-tax block makes all three column-5 amounts 0.00. Only the
                // annex-1 total sumvos then drives the comparison.
                var summV5PO = sumnal_ob.СумНалВосст != null ? GetDoubleFromString(sumnal_ob.СумНалВосст.СумНалВс) : 0.00;
                var summV5OT = sumnal_ob.СумНалВосст != null ? GetDoubleFromString(sumnal_ob.СумНалВосст.СумНал17033) : 0.00;
                var summV5OP = sumnal_ob.СумНалВосст != null ? GetDoubleFromString(sumnal_ob.СумНалВосст.СумНалОперСт0) : 0.00;
                // sumvos starts at 0, so an annex with no qualifying rows reduces the test to 080
                // ≥ 090 + 100.
                double sumvos = 0.00;
                foreach (var s in sumvosst)
                {
                    var kodOOC = s.КодОпООС;
                    // Only annex rows with one of these operation codes contribute. Within them,
                    // only yearly amounts whose year equals the return's reporting year (ОтчетГод)
                    // are added.
                    if (kodOOC == "1011801" || kodOOC == "1011802" || kodOOC == "1011803" || kodOOC == "1011805" || kodOOC == "1011806" || kodOOC == "1011807" || kodOOC == "1011808")
                    {
                        // A qualifying annex row without yearly data contributes nothing and does
                        // not stop the loop.
                        if (s.СведНалГод != null)
                        {
                            foreach (var s1 in s.СведНалГод)
                            {
                                // The amount is parsed before the year is checked, so every yearly
                                // row is parsed even when it is not added. GetDoubleFromString
                                // never throws, so this costs only time.
                                var sum = GetDoubleFromString(s1.НалГод);
                                // The year comparison is on the raw values, so no conversion or
                                // trimming happens.
                                if (s1.ГодОтч == pnalog)
                                {
                                    // For example, two qualifying rows with 100 and 50 for the
                                    // reporting year and one row with 70 for another year give
                                    // sumvos = 150.
                                    sumvos += sum;
                                }
                            }
                        }
                    }
                }

                // 1.5 and 1.6 are algebraically the same inequality: 080 ≥ 090 + 100 + sumvos. For
                // example, 500 ≥ 200 + 100 + 150 passes.
                if (summV5PO >= summV5OT + summV5OP + sumvos)
                {
                    AddSuccessResult(results, "1.5", "р. 3 ст. 080 гр. 5 >= р. 3 (ст. 090 гр. 5 + ст. 100 гр. 5) + Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                }
                else
                {
                    AddErrorResult(results, "1.5", "р. 3 ст. 080 гр. 5 НЕ(>=) р. 3 (ст. 090 гр. 5 + ст. 100 гр. 5) + Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.5");
            }

            // Ratio 1.6 repeats every read and the annex sum from 1.5 instead of reusing them. A
            // change to the qualifying codes or the year filter therefore has to be made in both
            // blocks to keep them in step.
            if (sumnal_ob != null && sumvosst != null)
            {
                // Ratio 1.6 is guarded by sumnal_ob, which it reads.
                var summV5PO = sumnal_ob.СумНалВосст != null ? GetDoubleFromString(sumnal_ob.СумНалВосст.СумНалВс) : 0.00;
                var summV5OT = sumnal_ob.СумНалВосст != null ? GetDoubleFromString(sumnal_ob.СумНалВосст.СумНал17033) : 0.00;
                var summV5OP = sumnal_ob.СумНалВосст != null ? GetDoubleFromString(sumnal_ob.СумНалВосст.СумНалОперСт0) : 0.00;
                double sumvos = 0.00;
                foreach (var s in sumvosst)
                {
                    var kodOOC = s.КодОпООС;
                    // The same seven operation codes as in 1.5 select the contributing annex rows.
                    if (kodOOC == "1011801" || kodOOC == "1011802" || kodOOC == "1011803" || kodOOC == "1011805" || kodOOC == "1011806" || kodOOC == "1011807" || kodOOC == "1011808")
                    {
                        if (s.СведНалГод != null)
                        {
                            foreach (var s1 in s.СведНалГод)
                            {
                                var sum = GetDoubleFromString(s1.НалГод);
                                if (s1.ГодОтч == pnalog)
                                {
                                    sumvos += sum;
                                }
                            }
                        }
                    }
                }

                // Example: 080 = 500, 090 = 200 and 100 = 100 leave 200, so an annex sum of 150
                // passes and 250 fails.
                if (summV5PO - summV5OT - summV5OP >= sumvos)
                {
                    AddSuccessResult(results, "1.6", "р. 3 ст. (080 - 090 - 100) гр. 5 >= Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                }
                else
                {
                    AddErrorResult(results, "1.6", "р. 3 ст. (080 - 090 - 100) гр. 5 НЕ(>=) Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.6");
            }
            //р.3 ст.(080 - 090 – 100) (гр.5)  ≥  Прил. N 1 к р. 3 Д НДС сумма ст. 070 (гр.4)

            if (sumnal_ob != null)
            {
                // Line 118 is compared with the sum of fifteen section-3 tax amounts. Absent
                // sub-blocks contribute 0.00.
                var f3_118 = GetDoubleFromString(sumnal_ob.НалВосстОбщ);
                // Each rate block contributes its СумНал, and a missing block counts as 0. A
                // return that fills only one block is therefore compared against that single
                // amount.
                var f3_020 = sumnal_ob.РеалТов20 != null ? GetDoubleFromString(sumnal_ob.РеалТов20.СумНал) : 0.00;
                var f3_010 = sumnal_ob.РеалТов10 != null ? GetDoubleFromString(sumnal_ob.РеалТов10.СумНал) : 0.00;
                var f3_040 = sumnal_ob.РеалТов120 != null ? GetDoubleFromString(sumnal_ob.РеалТов120.СумНал) : 0.00;
                var f3_030 = sumnal_ob.РеалТов110 != null ? GetDoubleFromString(sumnal_ob.РеалТов110.СумНал) : 0.00;
                var f3_041 = sumnal_ob.РеалТов18 != null ? GetDoubleFromString(sumnal_ob.РеалТов18.СумНал) : 0.00;
                var f3_042 = sumnal_ob.РеалТов118 != null ? GetDoubleFromString(sumnal_ob.РеалТов118.СумНал) : 0.00;
                var f3_050 = sumnal_ob.РеалСрок1511_20 != null ? GetDoubleFromString(sumnal_ob.РеалСрок1511_20.СумНал) : 0.00;
                var f3_051 = sumnal_ob.РеалСрок1511_10 != null ? GetDoubleFromString(sumnal_ob.РеалСрок1511_10.СумНал) : 0.00;
                var f3_060 = sumnal_ob.РеалПредИК != null ? GetDoubleFromString(sumnal_ob.РеалПредИК.СумНал) : 0.00;
                var f3_070 = sumnal_ob.ВыпСМРСоб != null ? GetDoubleFromString(sumnal_ob.ВыпСМРСоб.СумНал) : 0.00;
                var f3_080 = sumnal_ob.ОплПредПост != null ? GetDoubleFromString(sumnal_ob.ОплПредПост.СумНал) : 0.00;
                var f3_095 = sumnal_ob.СумНалВосст != null ? GetDoubleFromString(sumnal_ob.СумНалВосст.СумНалВс) : 0.00;
                var f3_105 = sumnal_ob.КорРеалТов != null ? GetDoubleFromString(sumnal_ob.КорРеалТов.СумНал) : 0.00;
                var f3_07 = sumnal_ob.КорРеалПредИК != null ? GetDoubleFromString(sumnal_ob.КорРеалПредИК.СумНал) : 0.00;
                // УплДеклар1511 is a plain string here, not a block, so it is parsed directly.
                var f3_109 = sumnal_ob.УплДеклар1511 != null ? GetDoubleFromString(sumnal_ob.УплДеклар1511) : 0.00;

                var f3_12 = f3_020 + f3_010 + f3_040 + f3_030 + f3_041 + f3_042 + f3_050 + f3_051 + f3_060 + f3_070 + f3_080 + f3_095 + f3_105 + f3_07 + f3_109;

                // There are three outcomes: equal means success, a 118 value below the sum means
                // error, and a 118 value above the sum means "not executed". A case that matches
                // none of them, such as NaN, adds nothing.
                if (f3_118 == f3_12)
                {
                    AddSuccessResult(results, "1.7", "р. 3. ст. 118 гр. 5 = р. 3 ст. (010 + 020 + 030 + 040 + 041 + 042 + 050 + 060 + 070 + 080 + 105 + 109 + 110) гр. 5");
                }
                if (f3_118 < f3_12)
                {
                    AddErrorResult(results, "1.7", "Ошибка! р. 3. ст. 118 гр. 5 > р. 3 ст. (010 + 020 + 030 + 040 + 041 + 042 + 050 + 060 + 070 + 080 + 105 + 109 + 110) гр. 5");
                }
                if (f3_118 > f3_12)
                {
                    AddNotExecuteResult(results, "1.7");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.7");
            }
            //р.3 ст.118 (гр. 5) = р.3 ст. (010 + 020 + 030 + 040 + 041 + 042 + 050 + 060 + 070 + 080+ 105 + 109 + 110) (гр.5)

            if (sumnal_v != null)
            {
                // Unlike in 1.7, the nine deduction fields are read directly without block checks,
                // because sumnal_v holds them as plain strings. A null field becomes 0 through
                // GetDoubleFromString.
                var p3_190 = GetDoubleFromString(sumnal_v.НалВычОбщ);
                var p3_120 = GetDoubleFromString(sumnal_v.НалПредНППриоб);
                var p3_130 = GetDoubleFromString(sumnal_v.НалПредНППок);
                var p3_140 = GetDoubleFromString(sumnal_v.НалИсчСМР);
                var p3_150 = GetDoubleFromString(sumnal_v.НалУплТамож);
                var p3_160 = GetDoubleFromString(sumnal_v.НалУплНОТовТС);
                var p3_170 = GetDoubleFromString(sumnal_v.НалИсчПрод);
                var p3_180 = GetDoubleFromString(sumnal_v.НалУплПокНА);
                var p3_185 = GetDoubleFromString(sumnal_v.НалВыч17114);

                var p3_11 = p3_120 + p3_130 + p3_140 + p3_150 + p3_160 + p3_170 + p3_180 + p3_185;
                // The direction is reversed compared with 1.7. Here a total above the sum of its
                // parts is the error, and a total below it is "not executed".
                if (p3_190 == p3_11)
                {
                    AddSuccessResult(results, "1.8", "р. 3. ст. 190 гр. 3 = р. 3. ст. (120 + 130 + 140 + 150 + 160 + 170 + 180 + 185) гр. 3");
                }
                if (p3_190 > p3_11)
                {
                    AddErrorResult(results, "1.8", "Ошибка! р. 3. ст. 190 гр. 3 > р. 3. ст. (120 + 130 + 140 + 150 + 160 + 170 + 180 + 185) гр. 3 ");
                }
                if (p3_190 < p3_11)
                {
                    AddNotExecuteResult(results, "1.8");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.8");
            }
            //р.3 ст.190 (гр.3) = суммы ст. (120 + 130 + 140 + 150 + 160 + 170 + 180 + 185) (гр.  3)

            if (sumnal_v != null && sumnal_ob != null)
            {
                // A negative payable amount is clamped to 0.00, so line 200 only ever holds the
                // positive part. For example, −300 becomes 0.
                var p3_200 = GetDoubleFromString(sum116.НалПУ164) > 0.00 ? GetDoubleFromString(sum116.НалПУ164) : 0.00;
                var p3_118 = GetDoubleFromString(sumnal_ob.НалВосстОбщ);
                var p3_190 = GetDoubleFromString(sumnal_v.НалВычОбщ);

                if (p3_200 == p3_118 - p3_190)
                {
                    AddSuccessResult(results, "1.9", "р. 3. ст. 200 гр. 3 = р. 3. ст. 118 гр. 5 - ст. 190 гр. 3");
                }
                if (p3_200 < p3_118 - p3_190)
                {
                    AddErrorResult(results, "1.9", "Ошибка! р. 3. ст. 200 гр. 3 < р. 3. ст. 118 гр. 5 - ст. 190 гр. 3 ");
                }
                if (p3_200 > p3_118 - p3_190)
                {
                    AddNotExecuteResult(results, "1.9");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.9");
            }
            //р.3 ст. 200 (графа 3) = ст. 118 (графа 5) – ст. 190 р. 3 (графа 3);

            if (sumnal_v != null && sumnal_ob != null)
            {
                var p3_210 = GetDoubleFromString(sum116.НалПУ164);
                var p3_118 = GetDoubleFromString(sumnal_ob.НалВосстОбщ);
                var p3_190 = GetDoubleFromString(sumnal_v.НалВычОбщ);

                // Ratio 1.10 applies only when deductions exceed assessed tax. For example, with
                // 118 = 400 and 190 = 700, line 210 is expected to be 300.
                if (p3_118 - p3_190 < 0.00)
                {
                    if (p3_210 == p3_190 - p3_118)
                    {
                        AddSuccessResult(results, "1.10", "Если( стр.118 – стр.190 ) < 0, р. 3.ст. 210 гр. 3 = р. 3.ст. 190 гр. 5 - ст. 118 гр. 3");
                    }
                    else
                    {
                        AddErrorResult(results, "1.10", "Если( стр.118 – стр.190 ) < 0, р. 3.ст. 210 гр. 3 = р. 3.ст. 190 гр. 5 - ст. 118 гр. 3");
                    }
                }
                else
                {
                    // Example: 118 = 700 and 190 = 700 give 0, which is not below zero, so 1.10
                    // records not executed.
                    AddNotExecuteResult(results, "1.10");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.10");
            }
            //Если( стр.118 – стр.190 ) < 0, р. 3.ст. 210 (графа 3) = р. 3.ст. 190 (графа 5) - ст. 118 (графа 3)

            if (sumnal_v != null && sumnal_ob != null)
            {
                var p3_020 = sumnal_ob.РеалТов20 != null ? GetDoubleFromString(sumnal_ob.РеалТов20.СумНал) : 0.00;
                var p3_010 = sumnal_ob.РеалТов10 != null ? GetDoubleFromString(sumnal_ob.РеалТов10.СумНал) : 0.00;
                var p3_040 = sumnal_ob.РеалТов120 != null ? GetDoubleFromString(sumnal_ob.РеалТов120.СумНал) : 0.00;
                var p3_030 = sumnal_ob.РеалТов110 != null ? GetDoubleFromString(sumnal_ob.РеалТов110.СумНал) : 0.00;
                var p3_170 = GetDoubleFromString(sumnal_v.НалИсчПрод);
                // The deductible tax on sales (line 170) may not exceed the tax assessed on sales
                // at the four rates. Absent rate blocks count as 0.00.
                if (p3_170 <= p3_020 + p3_010 + p3_040 + p3_030)
                {
                    AddSuccessResult(results, "1.11", "р. 3 ст. 170 гр. 3 <= р. 3 ст. (010 + 020 + 030 + 040) гр. 5");
                }
                else
                {
                    AddErrorResult(results, "1.11", "Ошибка! р. 3 ст. 170 гр. 3 НЕ (<=) р. 3 ст. (010 + 020 + 030 + 040) гр. 5");
                }
            }
            else
                AddNotExecuteResult(results, "1.11");

            //стр.170(гр.3) <= ст. (010+020+030+040) (гр. 5) 

            if (sumnal_v != null && sumnal_ob != null)
            {
                // Example: a column 5 of 500 against a deduction of 500 passes, and against 501
                // fails. An absent ВыпСМРСоб block makes any positive deduction fail.
                var p3_160 = sumnal_ob.ВыпСМРСоб != null ? GetDoubleFromString(sumnal_ob.ВыпСМРСоб.СумНал) : 0.00;
                var p3_140 = GetDoubleFromString(sumnal_v.НалИсчСМР);
                // Construction-for-own-use tax assessed (column 5) must cover the deduction
                // claimed for it (column 3).
                if (p3_160 >= p3_140)
                {
                    AddSuccessResult(results, "1.12", "р. 3 ст. 060 гр. 5 онп >= р. 3 ст. 140 гр. 3 онп");
                }
                else
                {
                    AddErrorResult(results, "1.12", "Ошибка! р. 3 ст. 060 гр. 5 онп  НЕ (>=) р. 3 ст. 140 гр. 3 онп");
                }
            }
            else
                AddNotExecuteResult(results, "1.12");

            if (vychod != null && sumnal_ob != null)
            {
                var p3_all_118_5 = GetDoubleFromString(sumnal_ob.НалВосстОбщ);
                double p2sum = 0.00;
                // vychod holds the annex-2 rows. Their assessed amounts are summed and capped by
                // the overall line 118. Ratio 1.14 below does the same for deductions against line
                // 190.
                foreach (var q in vychod)
                {
                    p2sum += GetDoubleFromString(q.СумНалИсч);
                }

                if (p2sum <= p3_all_118_5)
                {
                    AddSuccessResult(results, "1.13", "гр. 2 прил. N 2 к р. 3 дНДС онп <= р. 3 ст. 118 гр. 5");
                }
                else
                {
                    AddErrorResult(results, "1.13", "Ошибка! гр. 2 прил. N 2 к р. 3 дНДС онп  НЕ(<=) р. 3 ст. 118 гр. 5");
                }

            }
            else
                AddNotExecuteResult(results, "1.13");

            if (vychod != null && sumnal_v!=null)
            {
                var p3_all_190_3 = GetDoubleFromString(sumnal_v.НалВычОбщ);
                double p2sum = 0.00;
                foreach (var q in vychod)
                {
                    p2sum += GetDoubleFromString(q.СумНалВыч);
                }

                if (p2sum <= p3_all_190_3)
                {
                    AddSuccessResult(results, "1.14", "гр. 3 прил. N 2 к р. 3 дНДС онп <= р. 3 стр. 190 гр. 3");
                }
                else
                {
                    AddErrorResult(results, "1.14", "Ошибка! гр. 3 прил. N 2 к р. 3 дНДС онп НЕ (<=) р. 3 стр. 190 гр. 3");
                }

            }
            else
            {
                AddNotExecuteResult(results, "1.14");
            }

            if (nalPodtv != null)
            {
                var pPr4st120Gr3 = GetDoubleFromString(nalPodtv.СумИсчислИтог);
                double pr4st080Gr3 = 0.00;
                double pr4st030Gr3 = 0.00;
                double pr4st040Gr3 = 0.00;
                double pr4st050Gr3 = 0.00;

                if (nalPodtv.СумОпер4 != null)
                {
                    // Null rows contribute 0.00. Lines 030 and 040 add to the total and lines 050
                    // and 080 reduce it, giving 120 = 030 + 040 − (050 + 080).
                    foreach (var p4 in nalPodtv.СумОпер4)
                    {
                        pr4st030Gr3 += p4 != null ? GetDoubleFromString(p4.НалВычПод) : 0.00;
                        pr4st040Gr3 += p4 != null ? GetDoubleFromString(p4.НалНеПод) : 0.00;
                        pr4st050Gr3 += p4 != null ? GetDoubleFromString(p4.НалВосст) : 0.00;
                    }
                }
                if (nalPodtv.КорНБВозврТов != null)
                {
                    foreach (var p4 in nalPodtv.КорНБВозврТов)
                    {
                        pr4st080Gr3 += p4 != null ? GetDoubleFromString(p4.НалВосст) : 0.00;
                    }
                }

                // For example, 030 = 1000, 040 = 200, 050 = 150 and 080 = 50 give an expected line
                // 120 of 1000.
                if (pPr4st120Gr3 == pr4st030Gr3 + pr4st040Gr3 - (pr4st050Gr3 + pr4st080Gr3))
                {
                    AddSuccessResult(results, "1.15", "р. 4 ст. 120 = сумма величин ст. 030 и 040 р. 4 - сумма величин ст. 050 - ст. 080 р. 4");
                }
                // Here a stated total above the rebuilt value is the error and one below it
                // records not executed, which is the opposite direction from 1.18.
                if (pPr4st120Gr3 > pr4st030Gr3 + pr4st040Gr3 - (pr4st050Gr3 + pr4st080Gr3))
                {
                    AddErrorResult(results, "1.15", "Ошибка! р. 4 ст. 120 > сумма величин ст. 030 и 040 р. 4 - сумма величин ст. 050 - ст. 080 р. 4");
                }
                if (pPr4st120Gr3 < pr4st030Gr3 + pr4st040Gr3 - (pr4st050Gr3 + pr4st080Gr3))
                {
                    AddNotExecuteResult(results, "1.15");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.15");
            }

            if (nalVyschet != null)
            {
                var p5_080 = GetDoubleFromString(nalVyschet.СумВозмПдтв);
                double p5_050 = 0.00;
                // Line 050 is summed across every period and every operation row in section 5.
                // Null periods' rows and null rows add nothing.
                if (nalVyschet.СумПер != null)
                {
                    foreach (var per in nalVyschet.СумПер)
                    {
                        if (per.СумОпер5 != null)
                        {
                            foreach (var oper in per.СумОпер5)
                            {
                                p5_050 += oper != null ? GetDoubleFromString(oper.НалВычПод) : 0.00;
                            }
                        }
                    }
                }

                // Example: two periods with rows of 400 and 100 give 500. A stated 080 of 500
                // passes, 600 is an error and 450 records not executed.
                if (p5_080 == p5_050)
                {
                    AddSuccessResult(results, "1.16", "ст. 080 р. 5 = сумма величин ст. 050 р. 5");
                }
                if (p5_080 > p5_050)
                {
                    AddErrorResult(results, "1.16", "Ошибка! ст. 080 р. 5 > сумма величин ст. 050 р. 5");
                }
                if (p5_080 < p5_050)
                {
                    AddNotExecuteResult(results, "1.16");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.16");
            }

            if (nalVyschet != null)
            {
                var p5_090 = GetDoubleFromString(nalVyschet.СумВозмНеПдтв);
                double p5_070 = 0.00;
                if (nalVyschet.СумПер != null)
                {
                    foreach (var per in nalVyschet.СумПер)
                    {
                        if (per.СумОпер5 != null)
                        {
                            foreach (var oper in per.СумОпер5)
                            {
                                // This mirrors 1.16 but uses the unconfirmed-deduction column
                                // (line 070) against total line 090.
                                p5_070 += oper != null ? GetDoubleFromString(oper.НалВычНеПод) : 0.00;
                            }
                        }
                    }
                }

                // This uses the same three-way split as 1.16: above is an error, and below records
                // not executed.
                if (p5_090 == p5_070)
                {
                    AddSuccessResult(results, "1.17", "ст. 090 р. 5 = сумма величин ст. 070 р. 5");
                }
                if (p5_090 > p5_070)
                {
                    AddErrorResult(results, "1.17", "Ошибка! ст. 090 р. 5 > сумма величин ст. 070 р. 5");
                }
                if (p5_090 < p5_070)
                {
                    AddNotExecuteResult(results, "1.17");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.17");
            }

            if (nalNePodtv != null)
            {
                var p6_050 = GetDoubleFromString(nalNePodtv.СумНал164Ит);
                double p6_030 = 0.00;
                if (nalNePodtv.СумОпер6 != null)
                {
                    foreach (var oper in nalNePodtv.СумОпер6)
                    {
                        p6_030 += oper != null ? GetDoubleFromString(oper.СумНал164) : 0.00;
                    }
                }

                // Example: rows of 120 and 80 give 200. A stated 050 of 200 passes, 150 is an
                // error and 250 records not executed.
                if (p6_050 == p6_030)
                {
                    AddSuccessResult(results, "1.18", "ст. 050 р. 6 = сумма строк ст. 030 р. 6");
                }
                // Here a total below the row sum is the error, which is the opposite direction
                // from 1.19.
                if (p6_050 < p6_030)
                {
                    AddErrorResult(results, "1.18", "Ошибка! ст. 050 р. 6 < сумма строк ст. 030 р. 6");
                }
                if (p6_050 > p6_030)
                {
                    AddNotExecuteResult(results, "1.18");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.18");
            }

            if (nalNePodtv != null)
            {
                var p6_060 = GetDoubleFromString(nalNePodtv.НалВычНеПодИт);
                double p6_040 = 0.00;
                if (nalNePodtv.СумОпер6 != null)
                {
                    foreach (var oper in nalNePodtv.СумОпер6)
                    {
                        p6_040 += oper != null ? GetDoubleFromString(oper.НалВычНеПод) : 0.00;
                    }
                }

                // Example: rows of 40 and 60 give 100. A stated 060 of 100 passes, 110 is an error
                // and 90 records not executed.
                if (p6_060 == p6_040)
                {
                    AddSuccessResult(results, "1.19", "ст. 060 р. 6 = сумма строк ст. 040 р. 6");
                }
                if (p6_060 > p6_040)
                {
                    AddErrorResult(results, "1.19", "Ошибка! ст. 060 р. 6 > сумма строк ст. 040 р. 6");
                }
                if (p6_060 < p6_040)
                {
                    AddNotExecuteResult(results, "1.19");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.19");
            }

            // Ratio 1.20 needs all five sections. The signed totals of sections 3, 4 and 6 are
            // split into a positive and a negative part before use.
            if (utproverka != null && sum116 != null && nalPodtv != null && nalVyschet != null && nalNePodtv != null)
            {
                // An example of the split: НалПУ164 = −500 gives p3_200 = 0 and p3_210 = 500. A
                // value of 800 gives p3_200 = 800 and p3_210 = 0.
                var p3_200 = GetDoubleFromString(sum116.НалПУ164) > 0.00 ? GetDoubleFromString(sum116.НалПУ164) : 0.00;
                var p3_210 = GetDoubleFromString(sum116.НалПУ164) < 0.00 ? Math.Abs(GetDoubleFromString(sum116.НалПУ164)) : 0.00;
                // Section 4 is reversed: a positive total goes to line 120, which is subtracted,
                // and a negative total goes to line 130, which is added.
                var p4_120 = GetDoubleFromString(nalPodtv.СумИсчислИтог) > 0.00 ? GetDoubleFromString(nalPodtv.СумИсчислИтог) : 0.00;
                var p4_130 = GetDoubleFromString(nalPodtv.СумИсчислИтог) < 0.00 ? Math.Abs(GetDoubleFromString(nalPodtv.СумИсчислИтог)) : 0.00;
                // Section 5 totals are used as they are, without a split, and are always
                // subtracted.
                var p5_080 = GetDoubleFromString(nalVyschet.СумВозмПдтв);
                var p5_090 = GetDoubleFromString(nalVyschet.СумВозмНеПдтв);
                // Section 6's total is split like section 3's: a positive value goes to 160 and is
                // added, and a negative one goes to 170 and is subtracted as its absolute value.
                var p6_160 = GetDoubleFromString(nalNePodtv.НалИсчислИт) > 0.00 ? GetDoubleFromString(nalNePodtv.НалИсчислИт) : 0.00;
                var p6_170 = GetDoubleFromString(nalNePodtv.НалИсчислИт) < 0.00 ? Math.Abs(GetDoubleFromString(nalNePodtv.НалИсчислИт)) : 0.00;

                // Ratio 1.20 handles a non-negative balance and 1.21 handles a negative one. For
                // any given return, exactly one of them can reach its comparison.
                if (p3_200 + p4_130 + p6_160 >= p3_210 + p4_120 + p5_080 + p5_090 + p6_170)
                {
                    var p1_040 = GetDoubleFromString(utproverka.СумПУ_1731);
                    // For example, 200 = 1000, 130 = 0, 160 = 100, 210 = 0, 120 = 300, 080 = 50,
                    // 090 = 0 and 170 = 0 give 750, which line 040 must equal.
                    var calc = p3_200 + p4_130 + p6_160 - p3_210 - p4_120 - p5_080 - p5_090 - p6_170;
                    // Below the calculated value is the error, and above it records not executed.
                    // For the example above, 740 is an error and 760 records not executed.
                    if (p1_040 == calc)
                    {
                        AddSuccessResult(results, "1.20", "Стр.040 = стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                    if (p1_040 < calc)
                    {
                        AddErrorResult(results, "1.20", "Ошибка! Стр.040 < стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                    if (p1_040 > calc)
                    {
                        AddNotExecuteResult(results, "1.20");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.20");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.20");
            }

            // 1.21 repeats every read and split from 1.20 under the same guard, so both ratios see
            // identical parts.
            if (utproverka != null && sum116 != null && nalPodtv != null && nalVyschet != null && nalNePodtv != null)
            {
                var p3_200 = GetDoubleFromString(sum116.НалПУ164) > 0.00 ? GetDoubleFromString(sum116.НалПУ164) : 0.00;
                var p3_210 = GetDoubleFromString(sum116.НалПУ164) < 0.00 ? Math.Abs(GetDoubleFromString(sum116.НалПУ164)) : 0.00;
                var p4_120 = GetDoubleFromString(nalPodtv.СумИсчислИтог) > 0.00 ? GetDoubleFromString(nalPodtv.СумИсчислИтог) : 0.00;
                var p4_130 = GetDoubleFromString(nalPodtv.СумИсчислИтог) < 0.00 ? Math.Abs(GetDoubleFromString(nalPodtv.СумИсчислИтог)) : 0.00;
                var p5_080 = GetDoubleFromString(nalVyschet.СумВозмПдтв);
                var p5_090 = GetDoubleFromString(nalVyschet.СумВозмНеПдтв);
                var p6_160 = GetDoubleFromString(nalNePodtv.НалИсчислИт) > 0.00 ? GetDoubleFromString(nalNePodtv.НалИсчислИт) : 0.00;
                var p6_170 = GetDoubleFromString(nalNePodtv.НалИсчислИт) < 0.00 ? Math.Abs(GetDoubleFromString(nalNePodtv.НалИсчислИт)) : 0.00;

                // Example: НалПУ164 = −500 with every other part 0 gives 0 < 500. This branch then
                // runs with calc = −500, and СумПУ_1731 must parse to −500 to succeed.
                if (p3_200 + p4_130 + p6_160 < p3_210 + p4_120 + p5_080 + p5_090 + p6_170)
                {
                    // Ratio 1.21 reads the same field, СумПУ_1731, that 1.20 reads as line 040.
                    var p1_050 = GetDoubleFromString(utproverka.СумПУ_1731);
                    var calc = p3_200 + p4_130 + p6_160 - p3_210 - p4_120 - p5_080 - p5_090 - p6_170;
                    if (p1_050 == calc)
                    {
                        AddSuccessResult(results, "1.21", "Стр.050 = стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                    if (p1_050 > calc)
                    {
                        AddErrorResult(results, "1.21", "Ошибка! Стр.050 > стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                    if (p1_050 < calc)
                    {
                        AddErrorResult(results, "1.21", "Ошибка! Стр.050 > стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.21");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.21");
            }

            // 1.22 compares two decimal ledger totals: the addendum's СумНДСИтКПк and the book's
            // СумНДСВсКПк. An addendum total above the book total is the error, and one below it
            // records not executed.
            if (k8dl != null && k8 != null)
            {
                // These ledger totals are already decimal, so no parsing is involved and the
                // comparison is exact.
                var pr8_1_005 = k8dl.СумНДСИтКПк;
                var pr8_190 = k8.СумНДСВсКПк;
                if (pr8_1_005 == pr8_190)
                {
                    AddSuccessResult(results, "1.22", "ст. 005 прил. 1 к р. 8 дНДС = ст. 190 р. 8");
                }
                if (pr8_1_005 > pr8_190)
                {
                    AddErrorResult(results, "1.22", "Ошибка! ст. 005 прил. 1 к р. 8 дНДС > ст. 190 р. 8 ");
                }
                if (pr8_1_005 < pr8_190)
                {
                    AddNotExecuteResult(results, "1.22");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.22");
            }

            if (k9dl != null && k9 != null)
            {
                // The checks stop at the first addendum total that is below its matching
                // sales-book total. Any single shortfall fails 1.23.
                bool isLess = k9dl.ИтСтПродКПр18 < k9.СтПродБезНДС18;
                if (!isLess)
                    isLess = k9dl.ИтСтПродКПр10 < k9.СтПродБезНДС10;
                if (!isLess)
                    isLess = k9dl.ИтСтПродКПр0 < k9.СтПродБезНДС0;
                if (!isLess)
                    isLess = k9dl.СумНДСИтКПр18 < k9.СумНДСВсКПр18;
                if (!isLess)
                    isLess = k9dl.СумНДСИтКПр10 < k9.СумНДСВсКПр10;
                if (!isLess)
                    isLess = k9dl.ИтСтПродОсвКПр < k9.СтПродОсвВсКПр;

                // Example: if only ИтСтПродКПр10 is 90 against a book value of 100, the second
                // test sets isLess and the rest are skipped, so 1.23 is an error.
                if (!isLess)
                {
                    AddSuccessResult(results, "1.23", "НК РФ ст. 173");
                }
                else
                {
                    AddErrorResult(results, "1.23", "Ошибка! Возможно нарушение:НК РФ ст. 173 ");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.23");
            }

            if (utproverka != null && sf != null)
            {
                // decimal.Parse uses the invariant culture and throws on a malformed value. This
                // differs from GetDoubleFromString, which maps malformed values to 0.
                decimal sumpu1735 = utproverka.СумПУ_1735 != null ? decimal.Parse(utproverka.СумПУ_1735, CultureInfo.InvariantCulture) : 0.00M;
                decimal nowknmctFl = 0.00M;
                // nowknmctFl is the sum of СумНалПокуп over every journal entry, and an empty
                // array leaves it at 0.
                foreach (var item in sf)
                {
                    nowknmctFl += item.СумНалПокуп;
                }
                // Ratio 1.24 runs only when line 1735 is positive. Zero or a negative value
                // records "not executed".
                if (sumpu1735 > 0.00M)
                {
                    if (sumpu1735 == nowknmctFl)
                    {
                        AddSuccessResult(results, "1.24", "НК РФ п. 5 ст. 173");
                    }
                    if (sumpu1735 < nowknmctFl)
                    {
                        AddErrorResult(results, "1.24", "Ошибка! Возможно нарушение: НК РФ п. 5 ст. 173");
                    }
                    if (sumpu1735 > nowknmctFl)
                    {
                        AddNotExecuteResult(results, "1.24");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.24");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.24");
            }

            // 1.25 needs section 1 and all four book documents. If any one is missing, the whole
            // ratio records not executed.
            if (utproverka != null && k8 != null && k8dl != null && k9 != null && k9dl != null)
            {
                // Ratio 1.25 runs only when the payable amount (СумПУ_1731) is positive.
                if (GetDoubleFromString(utproverka.СумПУ_1731) > 0)
                {
                    // sum6002 combines the purchase-book total with the addendum's change. For
                    // example, 1000 + (300 − 200) = 1100.
                    var pr8gr3_beam3 = k8.СумНДСВсКПк;
                    var pr3bis_006 = k8dl.СумНДСИтП1Р8;
                    var pr3bis_200 = k8dl.СумНДСИтКПк;
                    // Purchase-side figure: the book total plus the addendum's closing total minus
                    // its opening total.
                    var sum6002 = pr8gr3_beam3 + (pr3bis_006 - pr3bis_200);

                    // These are the sales-side book totals at 18% and 10%, before the Item2 rows
                    // are removed.
                    var pr3_190spk1 = k9.СумНДСВсКПр18;
                    var pr3_200spk1 = k9.СумНДСВсКПр10;
                    decimal sumKP_SF_1 = 0.00M;
                    if (k9.КнПродСтр != null)
                    {
                        foreach (var item in k9.КнПродСтр)
                        {
                            // Only sales-book rows whose operation-code list contains Item2
                            // contribute their 18% and 10% tax. Rows with a null list are skipped.
                            bool ko2cond = false;
                            if (item.КодВидОпер != null)
                            {
                                foreach (var operationCode in item.КодВидОпер)
                                {
                                    // A row counts once even if Item2 appears several times in its
                                    // code list, because the break ends the scan at the first
                                    // match.
                                    if (operationCode == LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_09_01.ФайлДокументКнигаПродКнПродСтрКодВидОпер.Item2)
                                    {
                                        ko2cond = true;
                                        break;
                                    }
                                }
                            }
                            if (ko2cond)
                            {
                                var summAb = item.СумНДССФ18;
                                var summVb = item.СумНДССФ10;
                                sumKP_SF_1 += summAb + summVb;
                            }
                        }
                    }

                    // Sales-book tax at 18% and 10%, minus the Item2 rows.
                    var sum_600 = pr3_190spk1 + pr3_200spk1 - sumKP_SF_1;

                    var pr3_190spk8 = k9dl.СумНДСВсП1Р9_18;
                    var pr3_200spk8 = k9dl.СумНДСВсП1Р9_10;
                    var pr3_210spk8 = k9dl.СумНДСИтКПр18;
                    var pr3_230spk8 = k9dl.СумНДСИтКПр10;
                    decimal sumKP_SF_2 = 0.00M;
                    if (k9dl.КнПродДЛСтр != null)
                    {
                        foreach (var item in k9dl.КнПродДЛСтр)
                        {
                            bool ko2cond = false;
                            if (item.КодВидОпер != null)
                            {
                                foreach (var operationCode in item.КодВидОпер)
                                {
                                    if (operationCode == LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_09_01.ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер.Item2)
                                    {
                                        ko2cond = true;
                                        break;
                                    }
                                }
                            }
                            if (ko2cond)
                            {
                                var summAb = item.СумНДССФ18;
                                var summVb = item.СумНДССФ10;
                                sumKP_SF_2 += summAb + summVb;
                            }
                        }
                    }

                    // Sales-addendum movement: closing totals minus opening totals minus the Item2
                    // rows. The combined figure must be strictly positive, so a result of exactly
                    // 0.00 fails.
                    var sum_pr8 = pr3_190spk8 + pr3_200spk8 - pr3_210spk8 - pr3_230spk8 - sumKP_SF_2;
                    // Example: sum6002 = 1100, sum_600 = 900 and sum_pr8 = −100 give 100 > 0,
                    // which is a success. With sum_pr8 = −200 the result is 0, and 1.25 is an
                    // error.
                    if (sum6002 - sum_600 + sum_pr8 > 0.00M)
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
                    // A payable amount of 0 or less records not executed, and so does an
                    // unparsable one, which GetDoubleFromString turns into 0.
                    AddNotExecuteResult(results, "1.25");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.25");
            }

            // 1.26 needs the section 2 rows and both sales documents, but not section 1, so it
            // runs whether or not 1.25 did.
            if (p1 != null && k9 != null && k9dl != null)
            {
                decimal sumIschisl = 0.00M;
                foreach (var item in p1)
                {
                    // A null СумИсчисл counts as 0.00, but a malformed one throws.
                    var rowIschisl = item.СумИсчисл != null ? decimal.Parse(item.СумИсчисл, CultureInfo.InvariantCulture) : 0.00M;
                    sumIschisl += rowIschisl;
                }

                // The Item2 filter and its decimal sums are rebuilt here exactly as in 1.25, so
                // both ratios see the same sales-side totals for matching rows.
                decimal sumKP_SF_1 = 0.00M;
                if (k9.КнПродСтр != null)
                {
                    foreach (var item in k9.КнПродСтр)
                    {
                        bool ko2cond = false;
                        if (item.КодВидОпер != null)
                        {
                            foreach (var operationCode in item.КодВидОпер)
                            {
                                if (operationCode == LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_09_01.ФайлДокументКнигаПродКнПродСтрКодВидОпер.Item2)
                                {
                                    ko2cond = true;
                                    break;
                                }
                            }
                        }
                        if (ko2cond)
                        {
                            sumKP_SF_1 += item.СумНДССФ18 + item.СумНДССФ10;
                        }
                    }
                }

                decimal sumKP_SF_2 = 0.00M;
                if (k9dl.КнПродДЛСтр != null)
                {
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        bool ko2cond = false;
                        if (item.КодВидОпер != null)
                        {
                            foreach (var operationCode in item.КодВидОпер)
                            {
                                if (operationCode == LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_09_01.ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер.Item2)
                                {
                                    ko2cond = true;
                                    break;
                                }
                            }
                        }
                        if (ko2cond)
                        {
                            sumKP_SF_2 += item.СумНДССФ18 + item.СумНДССФ10;
                        }
                    }
                }

                // Section 2 computed tax must equal the 18% and 10% tax on Item2-tagged rows in
                // the sales book plus the addendum.
                if (sumIschisl == sumKP_SF_1 + sumKP_SF_2)
                {
                    AddSuccessResult(results, "1.26", "НК РФ ст. 161, п. 4 ст. 173");
                }
                // Example: a section 2 total of 500 against 300 + 200 passes, 450 is an error and
                // 550 falls to the next test and records not executed.
                if (sumIschisl < sumKP_SF_1 + sumKP_SF_2)
                {
                    AddErrorResult(results, "1.26", "Ошибка! Возможно нарушение: НК РФ ст. 161, п. 4 ст. 173");
                }
                if (sumIschisl > sumKP_SF_1 + sumKP_SF_2)
                {
                    AddNotExecuteResult(results, "1.26");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.26");
            }

            if (sumnal_ob != null && nalNePodtv != null && p1 != null && nalPodtv != null && k9 != null && k9dl != null)
            {
                // Every amount here is parsed with decimal.Parse: a null string becomes 0.00,
                // while a malformed string throws and aborts the whole method.
                decimal p3_118 = sumnal_ob.НалВосстОбщ != null ? decimal.Parse(sumnal_ob.НалВосстОбщ, CultureInfo.InvariantCulture) : 0.00M;
                // p6_050 is the same section 6 total that 1.18 reads leniently. Here a malformed
                // value throws instead.
                decimal p6_050 = nalNePodtv.СумНал164Ит != null ? decimal.Parse(nalNePodtv.СумНал164Ит, CultureInfo.InvariantCulture) : 0.00M;
                decimal p6_130 = 0.00M;
                // p6_130 sums КорИсч16423Ув over the price-change rows, and an absent collection
                // leaves it at 0.
                if (nalNePodtv.КорНалИзмЦен != null)
                {
                    foreach (var item in nalNePodtv.КорНалИзмЦен)
                    {
                        p6_130 += item.КорИсч16423Ув != null ? decimal.Parse(item.КорИсч16423Ув, CultureInfo.InvariantCulture) : 0.00M;
                    }
                }

                // p2_060 sums СумИсчисл over every section 2 row regardless of operation code,
                // unlike the per-code selection in 1.3.
                decimal p2_060 = 0.00M;
                foreach (var item in p1)
                {
                    p2_060 += item.СумИсчисл != null ? decimal.Parse(item.СумИсчисл, CultureInfo.InvariantCulture) : 0.00M;
                }

                // p4_050 and p4_080 rebuild section 4's restored-tax lines the same way 1.15 does,
                // but with strict parsing.
                decimal p4_050 = 0.00M;
                if (nalPodtv.СумОпер4 != null)
                {
                    foreach (var item in nalPodtv.СумОпер4)
                    {
                        p4_050 += item.НалВосст != null ? decimal.Parse(item.НалВосст, CultureInfo.InvariantCulture) : 0.00M;
                    }
                }

                decimal p4_080 = 0.00M;
                if (nalPodtv.КорНБВозврТов != null)
                {
                    foreach (var item in nalPodtv.КорНБВозврТов)
                    {
                        p4_080 += item.НалВосст != null ? decimal.Parse(item.НалВосст, CultureInfo.InvariantCulture) : 0.00M;
                    }
                }

                // Sales side: book totals at 18% and 10%, plus the addendum's closing totals minus
                // its opening totals.
                var knprod_sum = k9.СумНДСВсКПр18 + k9.СумНДСВсКПр10 + k9dl.СумНДСВсП1Р9_18 + k9dl.СумНДСВсП1Р9_10 - k9dl.СумНДСИтКПр18 - k9dl.СумНДСИтКПр10;
                // Example: 118 = 1000, section 6 050 = 100, 130 = 0, section 2 = 200, section 4
                // 050 = 50 and 080 = 0 give 1350. A ledger side of 1350 passes, 1400 is an error
                // and 1300 records not executed.
                var decl_sum = p3_118 + p6_050 + p6_130 + p2_060 + p4_050 + p4_080;

                if (decl_sum == knprod_sum)
                {
                    AddSuccessResult(results, "1.27", "НК РФ ст. 153, 161, 164, 165, 166, 167, 173");
                }
                if (decl_sum < knprod_sum)
                {
                    AddErrorResult(results, "1.27", "Ошибка! Возможно нарушение: НК РФ ст. 153, 161, 164, 165, 166, 167, 173");
                }
                if (decl_sum > knprod_sum)
                {
                    AddNotExecuteResult(results, "1.27");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.27");
            }

            // nalVyschet is read below and is among the guarded values.
            if (sumnal_v != null && nalPodtv != null && nalVyschet != null && k8dl != null && k8 != null && nalNePodtv != null)
            {
                // 1.28 is the purchase-side counterpart of 1.27: it compares declared deductions
                // against the purchase book plus the addendum's movement.
                decimal p3_190 = sumnal_v.НалВычОбщ != null ? decimal.Parse(sumnal_v.НалВычОбщ, CultureInfo.InvariantCulture) : 0.00M;
                decimal p4_030_040 = 0.00M;
                if (nalPodtv.СумОпер4 != null)
                {
                    foreach (var item in nalPodtv.СумОпер4)
                    {
                        var p4_030 = item.НалВычПод != null ? decimal.Parse(item.НалВычПод, CultureInfo.InvariantCulture) : 0.00M;
                        var p4_040 = item.НалНеПод != null ? decimal.Parse(item.НалНеПод, CultureInfo.InvariantCulture) : 0.00M;
                        p4_030_040 += p4_030 + p4_040;
                    }
                }

                // Section 5 and section 6 totals are read as single values. A null field counts as
                // 0, but a malformed one throws.
                decimal p5_080 = nalVyschet.СумВозмПдтв != null ? decimal.Parse(nalVyschet.СумВозмПдтв, CultureInfo.InvariantCulture) : 0.00M;
                decimal p5_090 = nalVyschet.СумВозмНеПдтв != null ? decimal.Parse(nalVyschet.СумВозмНеПдтв, CultureInfo.InvariantCulture) : 0.00M;
                decimal p6_060 = nalNePodtv.НалВычНеПодИт != null ? decimal.Parse(nalNePodtv.НалВычНеПодИт, CultureInfo.InvariantCulture) : 0.00M;

                // p6_090 comes from the return-of-goods correction rows. p6_150 below uses the
                // КорИсч16423Ум column of the price-change rows, where 1.27 uses КорИсч16423Ув.
                decimal p6_090 = 0.00M;
                if (nalNePodtv.КорНалВозврТов != null)
                {
                    foreach (var item in nalNePodtv.КорНалВозврТов)
                    {
                        p6_090 += item.КорИсч16423 != null ? decimal.Parse(item.КорИсч16423, CultureInfo.InvariantCulture) : 0.00M;
                    }
                }

                decimal p6_150 = 0.00M;
                if (nalNePodtv.КорНалИзмЦен != null)
                {
                    foreach (var item in nalNePodtv.КорНалИзмЦен)
                    {
                        p6_150 += item.КорИсч16423Ум != null ? decimal.Parse(item.КорИсч16423Ум, CultureInfo.InvariantCulture) : 0.00M;
                    }
                }

                var decl_sum = p3_190 + p4_030_040 + p5_080 + p5_090 + p6_060 + p6_090 + p6_150;
                // This has the same shape as the purchase-side figure in 1.25: book total plus
                // (addendum closing − addendum opening).
                var knpok_sum = k8.СумНДСВсКПк + (k8dl.СумНДСИтП1Р8 - k8dl.СумНДСИтКПк);

                // Example: declared deductions of 900 against a ledger figure of 900 pass, 950 is
                // an error and 850 records not executed.
                if (decl_sum == knpok_sum)
                {
                    AddSuccessResult(results, "1.28", "НК РФ ст. 171, 172");
                }
                if (decl_sum > knpok_sum)
                {
                    AddErrorResult(results, "1.28", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                }
                if (decl_sum < knpok_sum)
                {
                    AddNotExecuteResult(results, "1.28");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.28");
            }

            // 1.29 to 1.31 share one shape: a section 3 deduction line, parsed strictly, is
            // compared against purchase-book and addendum rows tagged with one operation code.
            // Only the tag and the section 3 field differ between them.
            if (sumnal_v != null && k8 != null && k8dl != null)
            {
                decimal p3_150 = sumnal_v.НалУплТамож != null ? decimal.Parse(sumnal_v.НалУплТамож, CultureInfo.InvariantCulture) : 0.00M;
                decimal k8_8 = 0.00M;
                if (k8.КнПокСтр != null)
                {
                    foreach (var item in k8.КнПокСтр)
                    {
                        // Customs-paid tax (line 150) is matched against purchase-book rows tagged
                        // Item9. In the book the deductible column is used; in the addendum the
                        // plain tax column is used.
                        bool ko9cond = false;
                        if (item.КодВидОпер != null)
                        {
                            foreach (var operationCode in item.КодВидОпер)
                            {
                                // The break stops scanning a row's code list at the first Item9,
                                // so a row adds its amount once however many times the tag
                                // repeats.
                                if (operationCode == ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Item9)
                                {
                                    ko9cond = true;
                                    break;
                                }
                            }
                        }
                        if (ko9cond)
                        {
                            k8_8 += item.СумНДСВыч;
                        }
                    }
                }

                decimal k8dl_8_1 = 0.00M;
                if (k8dl.КнПокДЛСтр != null)
                {
                    foreach (var item in k8dl.КнПокДЛСтр)
                    {
                        bool ko9cond = false;
                        if (item.КодВидОпер != null)
                        {
                            foreach (var operationCode in item.КодВидОпер)
                            {
                                if (operationCode == ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Item9)
                                {
                                    ko9cond = true;
                                    break;
                                }
                            }
                        }
                        if (ko9cond)
                        {
                            k8dl_8_1 += item.СумНДС;
                        }
                    }
                }

                if (p3_150 == k8_8 + k8dl_8_1)
                {
                    AddSuccessResult(results, "1.29", "НК РФ ст. 171, 172");
                }
                if (p3_150 > k8_8 + k8dl_8_1)
                {
                    AddErrorResult(results, "1.29", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                }
                if (p3_150 < k8_8 + k8dl_8_1)
                {
                    AddNotExecuteResult(results, "1.29");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.29");
            }

            if (sumnal_v != null && k8 != null && k8dl != null)
            {
                decimal p3_160 = sumnal_v.НалУплНОТовТС != null ? decimal.Parse(sumnal_v.НалУплНОТовТС, CultureInfo.InvariantCulture) : 0.00M;
                decimal k8_8 = 0.00M;
                if (k8.КнПокСтр != null)
                {
                    foreach (var item in k8.КнПокСтр)
                    {
                        // This has the same structure as 1.29, but for rows tagged Item8 against
                        // line 160.
                        bool ko8cond = false;
                        if (item.КодВидОпер != null)
                        {
                            foreach (var operationCode in item.КодВидОпер)
                            {
                                if (operationCode == ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Item8)
                                {
                                    ko8cond = true;
                                    break;
                                }
                            }
                        }
                        if (ko8cond)
                        {
                            k8_8 += item.СумНДСВыч;
                        }
                    }
                }

                decimal k8dl_8_1 = 0.00M;
                if (k8dl.КнПокДЛСтр != null)
                {
                    foreach (var item in k8dl.КнПокДЛСтр)
                    {
                        bool ko8cond = false;
                        if (item.КодВидОпер != null)
                        {
                            foreach (var operationCode in item.КодВидОпер)
                            {
                                if (operationCode == ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Item8)
                                {
                                    ko8cond = true;
                                    break;
                                }
                            }
                        }
                        if (ko8cond)
                        {
                            k8dl_8_1 += item.СумНДС;
                        }
                    }
                }

                // This uses the same three-way split as 1.29, where a declared line above the
                // tagged rows is the error.
                if (p3_160 == k8_8 + k8dl_8_1)
                {
                    AddSuccessResult(results, "1.30", "НК РФ п. 1 ст. 153, ст. 171, 172, Протокол р. III");
                }
                if (p3_160 > k8_8 + k8dl_8_1)
                {
                    AddErrorResult(results, "1.30", "Ошибка! Возможно нарушение: НК РФ п. 1 ст. 153, ст. 171, 172, Протокол р. III");
                }
                if (p3_160 < k8_8 + k8dl_8_1)
                {
                    AddNotExecuteResult(results, "1.30");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.30");
            }

            if (sumnal_v != null && k8 != null && k8dl != null)
            {
                decimal p3_180 = sumnal_v.НалУплПокНА != null ? decimal.Parse(sumnal_v.НалУплПокНА, CultureInfo.InvariantCulture) : 0.00M;
                decimal k8_8 = 0.00M;
                if (k8.КнПокСтр != null)
                {
                    foreach (var item in k8.КнПокСтр)
                    {
                        // This has the same structure as 1.29, but for rows tagged Item2 against
                        // line 180.
                        bool ko2cond = false;
                        if (item.КодВидОпер != null)
                        {
                            foreach (var operationCode in item.КодВидОпер)
                            {
                                if (operationCode == ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Item2)
                                {
                                    ko2cond = true;
                                    break;
                                }
                            }
                        }
                        if (ko2cond)
                        {
                            k8_8 += item.СумНДСВыч;
                        }
                    }
                }

                decimal k8dl_8_1 = 0.00M;
                if (k8dl.КнПокДЛСтр != null)
                {
                    foreach (var item in k8dl.КнПокДЛСтр)
                    {
                        bool ko2cond = false;
                        if (item.КодВидОпер != null)
                        {
                            foreach (var operationCode in item.КодВидОпер)
                            {
                                if (operationCode == ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Item2)
                                {
                                    ko2cond = true;
                                    break;
                                }
                            }
                        }
                        if (ko2cond)
                        {
                            k8dl_8_1 += item.СумНДС;
                        }
                    }
                }

                if (p3_180 == k8_8 + k8dl_8_1)
                {
                    AddSuccessResult(results, "1.31", "НК РФ ст. 161, 171, 172");
                }
                if (p3_180 > k8_8 + k8dl_8_1)
                {
                    AddErrorResult(results, "1.31", "Ошибка! Возможно нарушение: НК РФ ст. 161, 171, 172");
                }
                if (p3_180 < k8_8 + k8dl_8_1)
                {
                    AddNotExecuteResult(results, "1.31");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.31");
            }

            if (k8 != null)
            {
                // pr8_190 is the book's stated total, and k480 rebuilds it from every row's
                // deductible column.
                var pr8_190 = k8.СумНДСВсКПк;
                decimal k480 = 0.00M;
                if (k8.КнПокСтр != null)
                {
                    foreach (var item in k8.КнПокСтр)
                    {
                        // All purchase-book rows are summed regardless of operation code. A sum
                        // below the book total is the error.
                        k480 += item.СумНДСВыч;
                    }
                }
                // Example: rows of 600 and 400 give 1000. A total of 1000 passes, 1100 is an error
                // and 900 records not executed.
                if (k480 == pr8_190)
                {
                    AddSuccessResult(results, "1.32", "НК РФ ст. 171, 172, п. 7 Раздела II Приложения 4 к Постановлению N 1137");
                }
                if (k480 < pr8_190)
                {
                    AddErrorResult(results, "1.32", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172, п. 7 Раздела II Приложения 4 к Постановлению N 1137");
                }
                if (k480 > pr8_190)
                {
                    AddNotExecuteResult(results, "1.32");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.32");
            }

            if (k8dl != null)
            {
                // 005 and 190 are the addendum's two stated totals, and k481 adds every row's
                // СумНДС regardless of operation code.
                var pr8_1_005 = k8dl.СумНДСИтКПк;
                var pr8_1_190 = k8dl.СумНДСИтП1Р8;
                decimal k481 = 0.00M;
                if (k8dl.КнПокДЛСтр != null)
                {
                    foreach (var item in k8dl.КнПокДЛСтр)
                    {
                        k481 += item.СумНДС;
                    }
                }
                // Addendum rows plus the opening total (005) must give the closing total (190).
                if (pr8_1_005 + k481 == pr8_1_190)
                {
                    AddSuccessResult(results, "1.33", "НК РФ ст. 171, 172");
                }
                // Example: a 005 of 200 and rows of 50 give 250. A 190 of 250 passes, 300 is an
                // error and 240 records not executed.
                if (pr8_1_005 + k481 < pr8_1_190)
                {
                    AddErrorResult(results, "1.33", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                }
                if (pr8_1_005 + k481 > pr8_1_190)
                {
                    AddNotExecuteResult(results, "1.33");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.33");
            }

            if (k9 != null)
            {
                // 1.34 to 1.38 each compare one column, summed over every sales-book row, with the
                // matching book total. All rows count, whatever their operation codes.
                var pr9_230 = k9.СтПродБезНДС18;
                decimal k500 = 0.00M;
                if (k9.КнПродСтр != null)
                {
                    foreach (var item in k9.КнПродСтр)
                    {
                        // All sales-book rows are summed for the cost without tax at 18%. A row
                        // sum above the book total is the error.
                        k500 += item.СтоимПродСФ18;
                    }
                }
                // Example: row costs of 700 and 300 give 1000. A book total of 1000 passes, 900 is
                // an error and 1100 records not executed.
                if (k500 == pr9_230)
                {
                    AddSuccessResult(results, "1.34", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (k500 > pr9_230)
                {
                    AddErrorResult(results, "1.34", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (k500 < pr9_230)
                {
                    AddNotExecuteResult(results, "1.34");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.34");
            }

            // This is the same row-sum check as 1.34, applied to the 10% cost columns
            // СтПродБезНДС10 and СтоимПродСФ10.
            if (k9 != null)
            {
                var pr9_240 = k9.СтПродБезНДС10;
                decimal k500 = 0.00M;
                if (k9.КнПродСтр != null)
                {
                    foreach (var item in k9.КнПродСтр)
                    {
                        k500 += item.СтоимПродСФ10;
                    }
                }
                if (k500 == pr9_240)
                {
                    AddSuccessResult(results, "1.35", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (k500 > pr9_240)
                {
                    AddErrorResult(results, "1.35", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (k500 < pr9_240)
                {
                    AddNotExecuteResult(results, "1.35");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.35");
            }

            // This is the same row-sum check on the zero-rate cost columns СтПродБезНДС0 and
            // СтоимПродСФ0, again with a row sum above the total as the error.
            if (k9 != null)
            {
                var pr9_250 = k9.СтПродБезНДС0;
                decimal k500 = 0.00M;
                if (k9.КнПродСтр != null)
                {
                    foreach (var item in k9.КнПродСтр)
                    {
                        k500 += item.СтоимПродСФ0;
                    }
                }
                if (k500 == pr9_250)
                {
                    AddSuccessResult(results, "1.36", "НК РФ ст. 164, 165, 167, 173");
                }
                if (k500 > pr9_250)
                {
                    AddErrorResult(results, "1.36", "Ошибка! Возможно нарушение: НК РФ ст. 164, 165, 167, 173");
                }
                if (k500 < pr9_250)
                {
                    AddNotExecuteResult(results, "1.36");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.36");
            }

            // Here the check moves from cost to tax, comparing the rows' СумНДССФ18 with the
            // book's СумНДСВсКПр18.
            if (k9 != null)
            {
                var pr9_265 = k9.СумНДСВсКПр18;
                decimal k500 = 0.00M;
                if (k9.КнПродСтр != null)
                {
                    foreach (var item in k9.КнПродСтр)
                    {
                        k500 += item.СумНДССФ18;
                    }
                }
                if (k500 == pr9_265)
                {
                    AddSuccessResult(results, "1.37", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (k500 > pr9_265)
                {
                    AddErrorResult(results, "1.37", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (k500 < pr9_265)
                {
                    AddNotExecuteResult(results, "1.37");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.37");
            }

            // This is the 10% tax counterpart of 1.37, summing СумНДССФ10 against СумНДСВсКПр10.
            if (k9 != null)
            {
                var pr9_270 = k9.СумНДСВсКПр10;
                decimal k500 = 0.00M;
                if (k9.КнПродСтр != null)
                {
                    foreach (var item in k9.КнПродСтр)
                    {
                        k500 += item.СумНДССФ10;
                    }
                }
                if (k500 == pr9_270)
                {
                    AddSuccessResult(results, "1.38", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (k500 > pr9_270)
                {
                    AddErrorResult(results, "1.38", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                }
                if (k500 < pr9_270)
                {
                    AddNotExecuteResult(results, "1.38");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.38");
            }

            if (k9dl != null)
            {
                var pr9_1_020 = k9dl.ИтСтПродКПр18;
                var pr9_1_310 = k9dl.СтПродВсП1Р9_18;
                decimal k510 = 0.00M;
                if (k9dl.КнПродДЛСтр != null)
                {
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        k510 += item.СтоимПродСФ18;
                    }
                }
                // This is the addendum variant: opening total plus row sum must equal the closing
                // total at 18%.
                if (pr9_1_020 + k510 == pr9_1_310)
                {
                    AddSuccessResult(results, "1.39", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (pr9_1_020 + k510 > pr9_1_310)
                {
                    AddErrorResult(results, "1.39", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (pr9_1_020 + k510 < pr9_1_310)
                {
                    AddNotExecuteResult(results, "1.39");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.39");
            }

            // 1.40 repeats 1.39 for the 10% cost columns, and a result above the closing total is
            // the error.
            if (k9dl != null)
            {
                var pr9_1_030 = k9dl.ИтСтПродКПр10;
                var pr9_1_320 = k9dl.СтПродВсП1Р9_10;
                decimal k510 = 0.00M;
                if (k9dl.КнПродДЛСтр != null)
                {
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        k510 += item.СтоимПродСФ10;
                    }
                }
                if (pr9_1_030 + k510 == pr9_1_320)
                {
                    AddSuccessResult(results, "1.40", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (pr9_1_030 + k510 > pr9_1_320)
                {
                    AddErrorResult(results, "1.40", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (pr9_1_030 + k510 < pr9_1_320)
                {
                    AddNotExecuteResult(results, "1.40");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.40");
            }

            // 1.41 applies the addendum equation to the zero-rate cost columns.
            if (k9dl != null)
            {
                var pr9_1_040 = k9dl.ИтСтПродКПр0;
                var pr9_1_330 = k9dl.СтПродВсП1Р9_0;
                decimal k510 = 0.00M;
                if (k9dl.КнПродДЛСтр != null)
                {
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        k510 += item.СтоимПродСФ0;
                    }
                }
                if (pr9_1_040 + k510 == pr9_1_330)
                {
                    AddSuccessResult(results, "1.41", "НК РФ ст. 164, 165, 167, 173");
                }
                // The direction here is opposite to 1.39 and 1.40: a sum below the closing total
                // is the error.
                if (pr9_1_040 + k510 < pr9_1_330)
                {
                    AddErrorResult(results, "1.41", "Ошибка! Возможно нарушение: НК РФ ст. 164, 165, 167, 173");
                }
                if (pr9_1_040 + k510 > pr9_1_330)
                {
                    AddNotExecuteResult(results, "1.41");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.41");
            }

            if (k9dl != null)
            {
                // 1.42 works on the tax at 18%. Like 1.41, a sum below the closing total is the
                // error, while 1.43 at 10% takes the opposite direction.
                var pr9_1_055 = k9dl.СумНДСИтКПр18;
                var pr9_1_345 = k9dl.СумНДСВсП1Р9_18;
                decimal k510 = 0.00M;
                if (k9dl.КнПродДЛСтр != null)
                {
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        k510 += item.СумНДССФ18;
                    }
                }
                if (pr9_1_055 + k510 == pr9_1_345)
                {
                    AddSuccessResult(results, "1.42", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (pr9_1_055 + k510 < pr9_1_345)
                {
                    AddErrorResult(results, "1.42", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (pr9_1_055 + k510 > pr9_1_345)
                {
                    AddNotExecuteResult(results, "1.42");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.42");
            }

            if (k9dl != null)
            {
                // Example: an opening 060 of 100 and rows of 40 give 140. A 350 of 140 passes, 130
                // is an error and 150 records not executed.
                var pr9_1_060 = k9dl.СумНДСИтКПр10;
                var pr9_1_350 = k9dl.СумНДСВсП1Р9_10;
                decimal k510 = 0.00M;
                if (k9dl.КнПродДЛСтр != null)
                {
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        k510 += item.СумНДССФ10;
                    }
                }
                if (pr9_1_060 + k510 == pr9_1_350)
                {
                    AddSuccessResult(results, "1.43", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (pr9_1_060 + k510 > pr9_1_350)
                {
                    AddErrorResult(results, "1.43", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                }
                if (pr9_1_060 + k510 < pr9_1_350)
                {
                    AddNotExecuteResult(results, "1.43");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.43");
            }

            if (sf != null)
            {
                // These are three running totals over every journal entry. An empty array leaves
                // all three at 0, which passes.
                decimal stoimBezNal = 0.00M;
                decimal sumNalPokup = 0.00M;
                decimal stoimSNal = 0.00M;
                foreach (var item in sf)
                {
                    stoimBezNal += item.СтоимТовБНалВс;
                    sumNalPokup += item.СумНалПокуп;
                    stoimSNal += item.СтоимТовСНалВс;
                }
                // The tax in the invoice journal must equal the cost with tax minus the cost
                // without tax, summed over all invoices. For example, 1200 − 1000 = 200.
                if (sumNalPokup == stoimSNal - stoimBezNal)
                {
                    AddSuccessResult(results, "1.44", "НК РФ ст. 173");
                }
                if (sumNalPokup < stoimSNal - stoimBezNal)
                {
                    AddErrorResult(results, "1.44", "Ошибка! Возможно нарушение: НК РФ ст. 173");
                }
                if (sumNalPokup > stoimSNal - stoimBezNal)
                {
                    AddNotExecuteResult(results, "1.44");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.44");
            }

            // The null-conditional calls turn a missing section into 0. For example, when only
            // sumnal_v is present, 0 ≥ 190 holds only if line 190 is ≤ 0.
            if ((sumnal_ob != null || sumnal_v != null) && GetDoubleFromString(sumnal_ob?.НалВосстОбщ) >= GetDoubleFromString(sumnal_v?.НалВычОбщ))
            {
                // Example: 118 = 1000 and 190 = 700 expect НалПУ164 = 300 exactly. Unlike in 1.9,
                // the raw value is used with no clamp, and any mismatch is an error.
                if (GetDoubleFromString(sum116?.НалПУ164) == GetDoubleFromString(sumnal_ob?.НалВосстОбщ) - GetDoubleFromString(sumnal_v?.НалВычОбщ))
                    AddSuccessResult(results, "2.1", "Если Раздел 3. строка 118 графа 5 >= Раздел 3. строка 190 графа 3 то Раздел 3. строка 200 графа 3 = Раздел 3. строка 118 графа 5 - Раздел 3. строка 190 графа 3");
                else
                    AddErrorResult(results, "2.1", "Если Раздел 3. строка 118 графа 5 >= Раздел 3. строка 190 графа 3 то Раздел 3. строка 200 графа 3 = Раздел 3. строка 118 графа 5 - Раздел 3. строка 190 графа 3");
            }
            else
                AddNotExecuteResult(results, "2.1");

            // The 2.x ratios run if any one section is present, and absent sections contribute 0.
            // As in 1.20, a negative part is made positive with Math.Abs.
            if (utproverka != null || sum116 != null || nalPodtv != null || nalVyschet != null || nalNePodtv != null)
            {
                // Each split value comes from a null-conditional read, so a missing section gives
                // 0 for both its positive and its negative part.
                double p3_200 = GetDoubleFromString(sum116?.НалПУ164) > 0 ? GetDoubleFromString(sum116?.НалПУ164) : 0.0;
                double p4_130 = GetDoubleFromString(nalPodtv?.СумИсчислИтог) < 0 ? Math.Abs(GetDoubleFromString(nalPodtv?.СумИсчислИтог)) : 0.0;
                double p6_160 = GetDoubleFromString(nalNePodtv?.НалИсчислИт) > 0 ? GetDoubleFromString(nalNePodtv?.НалИсчислИт) : 0.0;
                double p3_210 = GetDoubleFromString(sum116?.НалПУ164) < 0 ? Math.Abs(GetDoubleFromString(sum116?.НалПУ164)) : 0.0;
                double p4_120 = GetDoubleFromString(nalPodtv?.СумИсчислИтог) > 0 ? GetDoubleFromString(nalPodtv?.СумИсчислИтог) : 0.0;
                double p5_080 = GetDoubleFromString(nalVyschet?.СумВозмПдтв);
                double p5_090 = GetDoubleFromString(nalVyschet?.СумВозмНеПдтв);
                double p6_170 = GetDoubleFromString(nalNePodtv?.НалИсчислИт) < 0 ? Math.Abs(GetDoubleFromString(nalNePodtv?.НалИсчислИт)) : 0.0;
                // Line 040 is taken only when positive; zero or a negative value becomes 0.0.
                double p1_040 = GetDoubleFromString(utproverka?.СумПУ_1731) > 0 ? GetDoubleFromString(utproverka?.СумПУ_1731) : 0.0;

                // prime adds the parts that increase the balance, and bike adds those that reduce
                // it.
                double prime = p3_200 + p4_130 + p6_160;
                double bike = p3_210 + p4_120 + p5_080 + p5_090 + p6_170;
                if (prime >= bike)
                {
                    if (p1_040 == prime - bike)
                        AddSuccessResult(results, "2.2", "Если Разд. 3. строка 200 графа 3 + Разд. 4. строка 130 графа 3 + Разд. 6. строка 160 графа 3 >= Разд. 3. строка 210 графа 3 + Разд. 4. строка 120 графа 3 + Разд. 5. строка 080 графа 3 + Разд. 5. строка 090 графа 3 + Разд. 6. строка 170 графа 3 то: Разд. 1. строка 040 графа 3 = (Разд. 3. строка 200 графа 3 + Разд. 4. строка 130 графа 3 (на первой странице Раздела 4.) + Разд. 6. строка 160 графа 3 (на первой странице Раздела 6.)) - (Разд. 3. строка 210 графа 3 + Разд. 4. строка 120 графа 3 (на первой странице Раздела 4.) + Разд. 5. строка 080 графа 3 (на первой странице Раздела 5.) + Разд. 5. строка 090 графа 3 (на первой странице Раздела 5.) + Разд. 6. строка 170 графа 3 (на первой странице Раздела 6.))");
                    else
                        AddErrorResult(results, "2.2", "Если Разд. 3. строка 200 графа 3 + Разд. 4. строка 130 графа 3 + Разд. 6. строка 160 графа 3 >= Разд. 3. строка 210 графа 3 + Разд. 4. строка 120 графа 3 + Разд. 5. строка 080 графа 3 + Разд. 5. строка 090 графа 3 + Разд. 6. строка 170 графа 3 то: Разд. 1. строка 040 графа 3 = (Разд. 3. строка 200 графа 3 + Разд. 4. строка 130 графа 3 (на первой странице Раздела 4.) + Разд. 6. строка 160 графа 3 (на первой странице Раздела 6.)) - (Разд. 3. строка 210 графа 3 + Разд. 4. строка 120 графа 3 (на первой странице Раздела 4.) + Разд. 5. строка 080 графа 3 (на первой странице Раздела 5.) + Разд. 5. строка 090 графа 3 (на первой странице Раздела 5.) + Разд. 6. строка 170 графа 3 (на первой странице Раздела 6.))");
                }
                else
                    AddNotExecuteResult(results, "2.2");
            }
            else
                AddNotExecuteResult(results, "2.2");

            // This is the double-typed variant of 1.27. It adds the 20% columns and runs when any
            // one source is present.
            if (p1 != null || sumnal_ob != null || nalPodtv != null || nalNePodtv != null || k9 != null || k9dl != null)
            {
                // Every accumulator starts at 0, so each absent source simply drops out of its
                // side of the equation.
                double p2_060 = 0.00;
                double p3_118 = GetDoubleFromString(sumnal_ob?.НалВосстОбщ);
                double p4_050 = 0.00;
                double p4_080 = 0.00;
                double p6_050 = GetDoubleFromString(nalNePodtv?.СумНал164Ит);
                double p6_130 = 0.00;
                decimal pr9_260 = 0.00M;
                decimal pr9_265 = 0.00M;
                decimal pr9_270 = 0.00M;
                decimal pr9_1_340 = 0.00M;
                decimal pr9_1_345 = 0.00M;
                decimal pr9_1_350 = 0.00M;
                decimal pr9_1_050 = 0.00M;
                decimal pr9_1_055 = 0.00M;
                decimal pr9_1_060 = 0.00M;
                if (k9 != null)
                {
                    // Unlike in 1.27, the 20% columns are included on both the book side and the
                    // addendum side.
                    pr9_260 = k9.СумНДСВсКПр20;
                    pr9_265 = k9.СумНДСВсКПр18;
                    pr9_270 = k9.СумНДСВсКПр10;
                }
                if (k9dl != null)
                {
                    pr9_1_340 = k9dl.СумНДСВсП1Р9_20;
                    pr9_1_345 = k9dl.СумНДСВсП1Р9_18;
                    pr9_1_350 = k9dl.СумНДСВсП1Р9_10;
                    pr9_1_050 = k9dl.СумНДСИтКПр20;
                    pr9_1_055 = k9dl.СумНДСИтКПр18;
                    pr9_1_060 = k9dl.СумНДСИтКПр10;
                }
                if (p1 != null)
                {
                    foreach (var item in p1)
                    {
                        // Section 2 rows are parsed leniently here, so a malformed amount counts
                        // as 0. When 1.27's guard holds, that same value throws earlier, and 2.3
                        // is never reached.
                        p2_060 += GetDoubleFromString(item.СумИсчисл);
                    }
                }
                if (nalPodtv != null)
                {
                    if (nalPodtv.СумОпер4 != null)
                    {
                        foreach (var item in nalPodtv.СумОпер4)
                        {
                            p4_050 += GetDoubleFromString(item.НалВосст);
                        }
                    }
                    if (nalPodtv.КорНБВозврТов != null)
                    {
                        foreach (var item in nalPodtv.КорНБВозврТов)
                        {
                            p4_080 += GetDoubleFromString(item.НалВосст);
                        }
                    }
                }
                if (nalNePodtv != null && nalNePodtv.КорНалИзмЦен != null)
                {
                    foreach (var item in nalNePodtv.КорНалИзмЦен)
                    {
                        p6_130 += GetDoubleFromString(item.КорИсч16423Ув);
                    }
                }

                // Example: declaration parts summing to 1350 match a ledger total of 1350.4, which
                // rounds to 1350, but not one of 1350.6, which rounds to 1351.
                double decl_sum = p2_060 + p3_118 + p4_050 + p4_080 + p6_050 + p6_130;
                decimal knprod_sum = pr9_260 + pr9_265 + pr9_270 + pr9_1_340 + pr9_1_345 + pr9_1_350 - pr9_1_050 - pr9_1_055 - pr9_1_060;
                // The ledger side is rounded with Math.Round, which uses banker's rounding (1234.5
                // gives 1234, 1235.5 gives 1236). The return side is not rounded.
                if (decl_sum == Math.Round((double)knprod_sum))
                    AddSuccessResult(results, "2.3", "Сумма Разд. 2. строка 060 графа 3 по всем листам Раздела 2. + Разд. 3. строка 118 графа 5 + Сумма Разд. 4. строка 050 графа 3 + Разд. 4. строка 080 графа 3 (на первой странице Раздела 4.) + Разд. 6. строка 050 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 130 графа 3 (на первой странице Раздела 6.) = (Разд. 9. (строка 260 графа 3 (на последней странице Раздела 9.) + строка 265 графа 3 (на последней странице Раздела 9.) + строка 270 графа 3 (на последней странице Раздела 9.)) + (Приложение 1 к Разделу 9. (строка 340 графа 3 (на последней странице Приложения 1 к Разделу 9.) + строка 345 графа 3 (на последней странице Приложения 1 к Разделу 9.) + строка 350 графа 3 (на последней странице Приложения 1 к Разделу 9.) - строка 050 графа 3 (на первой странице Приложения 1 к Разделу 9.) - строка 055 графа 3 (на первой странице Приложения 1 к Разделу 9.) - строка 060 графа 3 (на первой странице Приложения 1 к Разделу 9.))");
                else
                    AddErrorResult(results, "2.3", "Сумма Разд. 2. строка 060 графа 3 по всем листам Раздела 2. + Разд. 3. строка 118 графа 5 + Сумма Разд. 4. строка 050 графа 3 + Разд. 4. строка 080 графа 3 (на первой странице Раздела 4.) + Разд. 6. строка 050 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 130 графа 3 (на первой странице Раздела 6.) = (Разд. 9. (строка 260 графа 3 (на последней странице Раздела 9.) + строка 265 графа 3 (на последней странице Раздела 9.) + строка 270 графа 3 (на последней странице Раздела 9.)) + (Приложение 1 к Разделу 9. (строка 340 графа 3 (на последней странице Приложения 1 к Разделу 9.) + строка 345 графа 3 (на последней странице Приложения 1 к Разделу 9.) + строка 350 графа 3 (на последней странице Приложения 1 к Разделу 9.) - строка 050 графа 3 (на первой странице Приложения 1 к Разделу 9.) - строка 055 графа 3 (на первой странице Приложения 1 к Разделу 9.) - строка 060 графа 3 (на первой странице Приложения 1 к Разделу 9.))");
            }
            else
                AddNotExecuteResult(results, "2.3");

            if (sumnal_v != null || nalPodtv != null || nalVyschet != null || nalNePodtv != null || k8 != null || k8dl != null)
            {
                // These reads mirror 1.28, but with lenient parsing and null-conditional access,
                // so missing sections contribute 0.
                double p3_190 = GetDoubleFromString(sumnal_v?.НалВычОбщ);
                double p4_030 = 0.00;
                double p4_040 = 0.00;
                double p5_080 = GetDoubleFromString(nalVyschet?.СумВозмПдтв);
                double p5_090 = GetDoubleFromString(nalVyschet?.СумВозмНеПдтв);
                double p6_060 = GetDoubleFromString(nalNePodtv?.НалВычНеПодИт);
                double p6_090 = 0.00;
                double p6_150 = 0.00;
                decimal pr8_190 = 0.00M;
                decimal pr8_1_190 = 0.00M;
                decimal pr8_1_005 = 0.00M;
                if (k8 != null)
                {
                    pr8_190 = k8.СумНДСВсКПк;
                }
                if (k8dl != null)
                {
                    pr8_1_190 = k8dl.СумНДСИтП1Р8;
                    pr8_1_005 = k8dl.СумНДСИтКПк;
                }
                if (nalPodtv != null && nalPodtv.СумОпер4 != null)
                {
                    foreach (var item in nalPodtv.СумОпер4)
                    {
                        p4_030 += GetDoubleFromString(item.НалВычПод);
                        p4_040 += GetDoubleFromString(item.НалНеПод);
                    }
                }
                if (nalNePodtv != null)
                {
                    if (nalNePodtv.КорНалВозврТов != null)
                    {
                        foreach (var item in nalNePodtv.КорНалВозврТов)
                        {
                            p6_090 += GetDoubleFromString(item.КорИсч16423);
                        }
                    }
                    if (nalNePodtv.КорНалИзмЦен != null)
                    {
                        foreach (var item in nalNePodtv.КорНалИзмЦен)
                        {
                            p6_150 += GetDoubleFromString(item.КорИсч16423Ум);
                        }
                    }
                }

                // Lines 030 and 040 are kept as separate sums, but the total matches the combined
                // p4_030_040 used in 1.28.
                double decl_sum = p3_190 + p4_030 + p4_040 + p5_080 + p5_090 + p6_060 + p6_090 + p6_150;
                // The ledger side is the book total plus the addendum's 190 minus its 005. For
                // example, 1000 + 300 − 200 = 1100.
                decimal knpok_sum = pr8_190 + pr8_1_190 - pr8_1_005;
                // The same rounding applies as in 2.3: the ledger total is rounded to a whole
                // number before an exact double comparison.
                if (decl_sum == Math.Round((double)knpok_sum))
                    AddSuccessResult(results, "2.4", "Разд. 3. строка 190 графа 3 + Сумма Разд. 4. строка 030 графа 3 + Сумма Разд. 4. строка 040 графа 3 + Разд. 5. строка 080 графа 3 (на первой странице Раздела 5.) + Разд. 5. строка 090 графа 3 (на первой странице Раздела 5.) + Разд. 6. строка 060 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 090 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 150 графа 3 (на первой странице Раздела 6.) = Разд. 8. строка 190 графа 3 (на последней странице Раздела 8.) + Приложение 1 к Разделу 8. (строка 190 графа 3 (на последней странице Приложения 1 к Разделу 8.) - строка 005 графа 3 (на первой странице Приложения 1 к Разделу 8.))");
                else
                    AddErrorResult(results, "2.4", "Разд. 3. строка 190 графа 3 + Сумма Разд. 4. строка 030 графа 3 + Сумма Разд. 4. строка 040 графа 3 + Разд. 5. строка 080 графа 3 (на первой странице Раздела 5.) + Разд. 5. строка 090 графа 3 (на первой странице Раздела 5.) + Разд. 6. строка 060 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 090 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 150 графа 3 (на первой странице Раздела 6.) = Разд. 8. строка 190 графа 3 (на последней странице Раздела 8.) + Приложение 1 к Разделу 8. (строка 190 графа 3 (на последней странице Приложения 1 к Разделу 8.) - строка 005 графа 3 (на первой странице Приложения 1 к Разделу 8.))");
            }
            else
                AddNotExecuteResult(results, "2.4");

            if (k8 != null)
            {
                decimal k480 = 0;

                if (k8.КнПокСтр != null)
                    foreach (var item in k8.КнПокСтр)
                    {
                        // The ledger field is already decimal, so Convert.ToDecimal leaves the
                        // value unchanged. Unlike 1.32, any mismatch is an error here.
                        k480 += Convert.ToDecimal(item.СумНДСВыч);
                    }

                if (k480 == k8.СумНДСВсКПк)
                    AddSuccessResult(results, "2.5", "Сумма Раздел 8 строка 180 графа 3 = Раздел 8 строка 190 графа 3 (на последней странице Раздела 8)");
                else
                    AddErrorResult(results, "2.5", "Сумма Раздел 8 строка 180 графа 3 = Раздел 8 строка 190 графа 3 (на последней странице Раздела 8)");
            }
            else
                AddNotExecuteResult(results, "2.5");

            // 2.6 checks the same opening-plus-rows equation as 1.33 but has two outcomes: any
            // mismatch is an error.
            if (k8dl != null)
            {
                decimal k481 = 0;

                if (k8dl.КнПокДЛСтр != null)
                    foreach (var item in k8dl.КнПокДЛСтр)
                    {
                        k481 += Convert.ToDecimal(item.СумНДС);
                    }

                if (k8dl.СумНДСИтКПк + k481 == k8dl.СумНДСИтП1Р8)
                    AddSuccessResult(results, "2.6", "Приложение 1 к Разд. 8. строка 005 графа 3 (на первой странице Приложения 1 к Разд. 8.) + Сумма Приложение 1 к Разд. 8. строка 180 графа 3 = Приложение 1 к Разд. 8. строка 190 графа 3 (на последней странице Приложения 1 к Разд. 8.)");
                else
                    AddErrorResult(results, "2.6", "Приложение 1 к Разд. 8. строка 005 графа 3 (на первой странице Приложения 1 к Разд. 8.) + Сумма Приложение 1 к Разд. 8. строка 180 графа 3 = Приложение 1 к Разд. 8. строка 190 графа 3 (на последней странице Приложения 1 к Разд. 8.)");
            }
            else
                AddNotExecuteResult(results, "2.6");

            // 2.7 sums the 20% tax column over every sales-book row and compares it with the book
            // total. The 1.x row-sum ratios have no 20% counterpart.
            if (k9 != null)
            {
                decimal k500 = 0.00M;

                if (k9.КнПродСтр != null)
                    foreach (var item in k9.КнПродСтр)
                    {
                        k500 += Convert.ToDecimal(item.СумНДССФ20);
                    }

                if (k500 == k9.СумНДСВсКПр20)
                    AddSuccessResult(results, "2.7", "Сумма Раздел 9 строка 200 графа 3 = Раздел 9 строка 260 графа 3 (на последней странице Раздела 9)");
                else
                    AddErrorResult(results, "2.7", "Сумма Раздел 9 строка 200 графа 3 = Раздел 9 строка 260 графа 3 (на последней странице Раздела 9)");
            }
            else
                AddNotExecuteResult(results, "2.7");

            // 2.8 is the two-outcome form of 1.38, for tax at 10%.
            if (k9 != null)
            {
                decimal k500 = 0.00M;

                if (k9.КнПродСтр != null)
                    foreach (var item in k9.КнПродСтр)
                    {
                        k500 += Convert.ToDecimal(item.СумНДССФ10);
                    }

                if (k500 == k9.СумНДСВсКПр10)
                    AddSuccessResult(results, "2.8", "Сумма Раздел 9. строка 210 графа 3 = Раздел 9. строка 270 графа 3 (на последней странице Раздела 9.)");
                else
                    AddErrorResult(results, "2.8", "Сумма Раздел 9. строка 210 графа 3 = Раздел 9. строка 270 графа 3 (на последней странице Раздела 9.)");
            }
            else
                AddNotExecuteResult(results, "2.8");

            // 2.9 is the two-outcome form of 1.37, for tax at 18%.
            if (k9 != null)
            {
                decimal k500 = 0.00M;

                if (k9.КнПродСтр != null)
                    foreach (var item in k9.КнПродСтр)
                    {
                        k500 += Convert.ToDecimal(item.СумНДССФ18);
                    }

                if (k500 == k9.СумНДСВсКПр18)
                    AddSuccessResult(results, "2.9", "Сумма Раздел 9. строка 205 графа 3 = Раздел 9. строка 265 графа 3 (на последней странице Раздела 9.)");
                else
                    AddErrorResult(results, "2.9", "Сумма Раздел 9. строка 205 графа 3 = Раздел 9. строка 265 графа 3 (на последней странице Раздела 9.)");
            }
            else
                AddNotExecuteResult(results, "2.9");

            // 2.10 applies the addendum's opening-plus-rows equation to the 20% tax columns.
            if (k9dl != null)
            {
                decimal k510 = 0.00M;

                if (k9dl.КнПродДЛСтр != null)
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        k510 += Convert.ToDecimal(item.СумНДССФ20);
                    }

                if (k9dl.СумНДСИтКПр20 + k510 == k9dl.СумНДСВсП1Р9_20)
                    AddSuccessResult(results, "2.10", "Приложение 1 к Разд. 9. (строка 050 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 280 графа 3) = Приложение 1 к Разд. 9. строка 340 графа 3 (на последней странице Приложения 1 к Разд. 9.)");
                else
                    AddErrorResult(results, "2.10", "Приложение 1 к Разд. 9. (строка 050 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 280 графа 3) = Приложение 1 к Разд. 9. строка 340 графа 3 (на последней странице Приложения 1 к Разд. 9.)");
            }
            else
                AddNotExecuteResult(results, "2.10");

            // 2.11 is the two-outcome form of 1.43, for addendum tax at 10%.
            if (k9dl != null)
            {
                decimal k510 = 0.00M;

                if (k9dl.КнПродДЛСтр != null)
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        k510 += Convert.ToDecimal(item.СумНДССФ10);
                    }

                if (k9dl.СумНДСИтКПр10 + k510 == k9dl.СумНДСВсП1Р9_10)
                    AddSuccessResult(results, "2.11", "Приложение 1 к Разд. 9. (строка 060 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 290 графа 3) = Приложение 1 к Разд. 9. строка 350 графа 3 (на последней странице Приложения 1 к Разд. 9.)");
                else
                    AddErrorResult(results, "2.11", "Приложение 1 к Разд. 9. (строка 060 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 290 графа 3) = Приложение 1 к Разд. 9. строка 350 графа 3 (на последней странице Приложения 1 к Разд. 9.)");
            }
            else
                AddNotExecuteResult(results, "2.11");

            // 2.12 is the two-outcome form of 1.42, for addendum tax at 18%.
            if (k9dl != null)
            {
                decimal k510 = 0.00M;

                if (k9dl.КнПродДЛСтр != null)
                    foreach (var item in k9dl.КнПродДЛСтр)
                    {
                        k510 += Convert.ToDecimal(item.СумНДССФ18);
                    }

                if (k9dl.СумНДСИтКПр18 + k510 == k9dl.СумНДСВсП1Р9_18)
                    AddSuccessResult(results, "2.12", "Приложение 1 к Разд. 9. (строка 055 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 285 графа 3) = Приложение 1 к Разд. 9. строка 345 графа 3 (на первой странице Приложения 1 к Разд. 9.)");
                else
                    AddErrorResult(results, "2.12", "Приложение 1 к Разд. 9. (строка 055 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 285 графа 3) = Приложение 1 к Разд. 9. строка 345 графа 3 (на первой странице Приложения 1 к Разд. 9.)");
            }
            else
                AddNotExecuteResult(results, "2.12");

            // Ratio 2.13 runs if either source exists. A missing journal gives a sum of 0.00.
            if (utproverka != null || sf != null)
            {
                decimal k510 = 0.00M;

                if (sf != null)
                    foreach (var item in sf)
                    {
                        k510 += Convert.ToDecimal(item.СумНалПокуп);
                    }

                // Convert.ToDecimal(string) returns 0 for null, so a missing section 1 compares as
                // 0. It parses with the invariant culture and throws on malformed text.
                if (Convert.ToDecimal(utproverka?.СумПУ_1735, CultureInfo.InvariantCulture) == k510)
                    AddSuccessResult(results, "2.13", "Раздел 1. строка 030 графа 3 = Сумма Раздел 12. строка 070 графа 3");
                else
                    AddErrorResult(results, "2.13", "Раздел 1. строка 030 графа 3 = Сумма Раздел 12. строка 070 графа 3");
            }
            else
                AddNotExecuteResult(results, "2.13");

            // The null checks come first so that the later branches can dereference the path
            // without ?. safely. The ratio runs only when line 050 is non-positive, and it
            // compares absolute values.
            if (string.IsNullOrEmpty(f.Документ?.НДС?.СумУплНП?.СумЗВ_1761) || string.IsNullOrEmpty(f.Документ?.НДС?.СумУплНП?.СумПУ_1731) || GetDoubleFromString(f.Документ?.НДС?.СумУплНП?.СумПУ_1731) > 0)
                AddNotExecuteResult(results, "1.55");
            else if (Math.Abs(GetDoubleFromString(f.Документ.НДС.СумУплНП.СумЗВ_1761)) <= Math.Abs(GetDoubleFromString(f.Документ.НДС.СумУплНП.СумПУ_1731)))
                AddSuccessResult(results, "1.55", "р. 1 ст. 056 <= р. 1 ст. 050");
            else
                AddErrorResult(results, "1.55", "р. 1 ст. 056 <= р. 1 ст. 050");

            // Ratio 1.56 runs only for a non-negative СумПУ_СЗПК with a present line 118. Absolute
            // values are compared, for example |900| ≤ |1000|.
            if (string.IsNullOrEmpty(f.Документ?.НДС?.СумУплНП?.СумПУ_СЗПК) || string.IsNullOrEmpty(f.Документ?.НДС?.СумУпл164?.СумНалОб?.НалВосстОбщ) || GetDoubleFromString(f.Документ?.НДС?.СумУплНП?.СумПУ_СЗПК) < 0)
                AddNotExecuteResult(results, "1.56");
            else if (Math.Abs(GetDoubleFromString(f.Документ.НДС.СумУплНП.СумПУ_СЗПК)) <= Math.Abs(GetDoubleFromString(f.Документ.НДС.СумУпл164.СумНалОб.НалВосстОбщ)))
                AddSuccessResult(results, "1.56", "р. 1 ст. 090 <= р. 3 ст. 118");
            else
                AddErrorResult(results, "1.56", "р. 1 ст. 090 <= р. 3 ст. 118");

            // Ratio 1.57 is the non-positive counterpart of 1.56 and is compared against line 190.
            // A value of exactly 0 can satisfy both 1.56 and 1.57.
            if (string.IsNullOrEmpty(f.Документ?.НДС?.СумУплНП?.СумПУ_СЗПК) || string.IsNullOrEmpty(f.Документ?.НДС?.СумУпл164?.СумНалВыч?.НалВычОбщ) || GetDoubleFromString(f.Документ?.НДС?.СумУплНП?.СумПУ_СЗПК) > 0)
                AddNotExecuteResult(results, "1.57");
            else if (Math.Abs(GetDoubleFromString(f.Документ.НДС.СумУплНП.СумПУ_СЗПК)) <= Math.Abs(GetDoubleFromString(f.Документ.НДС.СумУпл164.СумНалВыч.НалВычОбщ)))
                AddSuccessResult(results, "1.57", "р. 1 ст. 095 <= р. 3 ст. 190");
            else
                AddErrorResult(results, "1.57", "р. 1 ст. 095 <= р. 3 ст. 190");

            // Entries come back in evaluation order: 1.2 to 1.44, then 2.1 to 2.13, then 1.55 to
            // 1.57. The list is therefore not sorted by ratio number.
            return results;
        }

        /// <summary>
        /// Returns 0 for null and for any text that does not parse. Parsing uses the invariant
        /// culture, so '.' is the decimal point and ',' is accepted as a group separator. A missing
        /// amount and a garbled one are therefore indistinguishable from a real zero.
        /// </summary>
        private double GetDoubleFromString(string value)
        {
            // A null input returns 0 before any parsing, which is what lets the callers pass
            // null-conditional reads straight in.
            if (value == null)
                return 0;

            // NumberStyles.Number allows surrounding whitespace, a leading or trailing sign, a
            // decimal point and group separators, but no exponent or currency symbol. "1e3"
            // returns 0, and " -12.50 " returns −12.5.
            if (double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out double result))
                return result;

            return 0;
        }
    }
}
