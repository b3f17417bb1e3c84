/*
 * Runs a fixed series of numbered control ratios over one property-tax declaration and returns a
 * flat list of outcomes, one or more per check. Execute casts the deserialized declaration to its
 * Файл root and then walks the ИмущНД blocks in turn. Inside each block it visits the nested lists
 * РасОбДеятРФ, РасОБНедИО or ОбъектОблНал. Text amounts are turned into doubles by
 * GetDoubleFromString, and each comparison adds a success, error or not-executed entry to one
 * shared list. Entries keep the order of the regions, then the order of the items. If ИмущНД is
 * null, every region is skipped and the list comes back empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities;
using NO_IMUD_1_084_00_05_06_01 = LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_06_01;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Check class for the NO_IMUD_1_084_00_05_06_01 declaration format, built on
    /// BaseDeclarationCheck, whose helpers record each outcome. It keeps no fields, so all state
    /// lives in locals of Execute.
    /// </summary>
    public class NO_IMUD_1_084_00_05_06_01_Check : BaseDeclarationCheck
    {

        /// <summary>
        /// Builds the result list region by region. Each region is independent and re-reads the
        /// declaration. Result ids are the check number, optionally followed by "-n", where n is a
        /// running counter of the blocks or items that check walks. A bare id such as "1.6" means a
        /// required nested list was missing.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // The predicate accepts any declaration the environment holds. The deserialized object
            // is cast to the Файл root type, so an object of another type stops the method with an
            // InvalidCastException before any check runs.
            var file = (NO_IMUD_1_084_00_05_06_01.Файл)(env.GetDeclaration(d => true).DeserializedRepresentation);

            // The single accumulator shared by every region below; it is returned unchanged at the
            // end.
            var result = new List<ICameralCheckResult>();

            #region 1_2
            // Check 1.2 compares nothing: a not-executed entry is recorded whenever the ИмущНД
            // list is present.
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.2");

            #endregion

            #region 1_2
            if (file.Документ.ИмущНД != null)
            {
                AddNotExecuteResult(result, "1.2");
            }

            #endregion

            #region 1_3
            // Check 1.3 compares each block's total tax for the period with the sum of the same
            // field over all its section 2 items plus all its section 3 items.
            if (file.Документ.ИмущНД != null)
            {
                // k numbers the ИмущНД blocks from 1, so "1.3-2" refers to the second block.
                int k = 0;
                foreach (var reg in file.Документ.ИмущНД)
                {
                    k = k + 1;
                    // A null total is read as 0 directly; any other text goes through
                    // GetDoubleFromString, which also yields 0 for text it cannot parse.
                    var r1 = (reg.НалИсчислПер == null) ? 0 : GetDoubleFromString(reg.НалИсчислПер);
                    double d1 = 0;


                    // Both nested lists are required. When either one is missing, a bare "1.3"
                    // not-executed entry is added, and break leaves the block loop, so later
                    // blocks get no 1.3 entry at all.
                    if (reg.РасОбДеятРФ.IsNull() || reg.РасОБНедИО.IsNull())
                    {
                        AddNotExecuteResult(result, "1.3");
                        break;
                    }

                    // Items without a calculation part or with an empty НалИсчислПер add 0 to the
                    // sum instead of failing. The same applies to any value GetDoubleFromString
                    // cannot parse.
                    foreach (var name in reg.РасОбДеятРФ)
                        d1 += (name.РасчНал == null || !name.РасчНал.НалИсчислПер.IsNotNull()) ? 0 : GetDoubleFromString(name.РасчНал.НалИсчислПер);

                    // d2 is the section 3 part of the sum, gathered the same way as d1.
                    double d2 = 0;
                    foreach (var name in reg.РасОБНедИО)
                        d2 += (!name.НалИсчислПер.IsNotNull()) ? 0 : GetDoubleFromString(name.НалИсчислПер);


                    // The comparison is exact on doubles. Example: a block total of 1000 with
                    // section 2 items 400 and 300 and a section 3 item of 300 gives 1000 == 700 +
                    // 300, so 1.3-k succeeds. Any difference, however small, is an error.
                    if (r1 == d1 + d2)
                        AddSuccessResult(result, string.Format("1.3-{0}", k), "р. 1 ст. 021 = сумма всех р.2 ст. 260 с соответствующими кодами ОКТМО и КБК + сумма всех р.3 ст. 130 с соответствующими кодами ОКТМО и КБК");
                    else
                        AddErrorResult(result, string.Format("1.3-{0}", k), "Если р. 1 ст. 021 ≠ сумма всех р.2 ст. 260 с соответствующими кодами ОКТМО и КБК + сумма всех р.3 ст. 130 с соответствующими кодами ОКТМО и КБК, то возможно некорректно исчислена сумма налога, подлежащая уплате в бюджет за налоговый период по данным налогоплательщика");
                }
            }

            #endregion

            #region 1_4

            // Check 1.4 covers blocks where the period tax minus the three quarterly advance
            // amounts is not negative. The amount payable (НалПУ) must then equal that difference.
            if (file.Документ.ИмущНД != null)
            {
                // Blocks are numbered from 1 again, independently of check 1.3.
                int k = 0;
                foreach (var reg in file.Документ.ИмущНД)
                {
                    k = k + 1;
                    // All five block amounts use the same rule: null or unparseable text counts as
                    // 0.
                    var r1 = (reg.НалИсчислПер == null) ? 0 : GetDoubleFromString(reg.НалИсчислПер);
                    var r2 = (reg.НалПУ == null) ? 0 : GetDoubleFromString(reg.НалПУ);
                    var r3 = (reg.НалИсчисл1кв == null) ? 0 : GetDoubleFromString(reg.НалИсчисл1кв);
                    var r4 = (reg.НалИсчисл2кв == null) ? 0 : GetDoubleFromString(reg.НалИсчисл2кв);
                    var r5 = (reg.НалИсчисл3кв == null) ? 0 : GetDoubleFromString(reg.НалИсчисл3кв);

                    // Example: period tax 1000 and quarterly amounts 200, 200 and 250 give val =
                    // 1000 - 650 = 350. НалПУ "350" succeeds, and any other value is an error.
                    double val = r1 - (r3 + r4 + r5);
                    // Check 1.5 handles the opposite sign using the same formula, so for ordinary
                    // numbers each block is executed by exactly one of 1.4 and 1.5 and marked
                    // not-executed by the other.
                    if (val >= 0)
                    {
                        if (r2 == val)
                            AddSuccessResult(result, string.Format("1.4-{0}", k), "р. 1 ст. 030 = р.1 ст. 021 - (р.1 ст. 023 + р.1 ст. 025 + р.1 ст. 027) данного блока строк 010 - 040, при условии,что  р.1 ст. 021 - (р.1 ст. 023 + р.1 ст. 025 + р.1 ст. 027) ≥ 0 данного блока строк 010 - 040");
                        else
                            AddErrorResult(result, string.Format("1.4-{0}", k), "Если р.1 ст. 021 - (р.1 ст. 023 + р.1 ст. 025 + р.1 ст. 027) ≥ 0 и р. 1 ст. 030 ≠ р.1 ст. 021 - (р.1 ст. 023 + р.1 ст. 025 + р.1 ст. 027) данного блока строк 010 - 040 , то возможно некорректно исчислена сумма налога, подлежащая уплате в бюджет  по итогам налогового периода, либо некорректно исчислена сумма (суммы) авансовых платежей, подлежащие уплате в бюджет за отчетные периоды");
                    }
                    else
                    {
                        // A negative difference is not judged here; the block is recorded as not
                        // executed under its own numbered id.
                        AddNotExecuteResult(result, string.Format("1.4-{0}", k));
                    }
                }
            }
            #endregion

            #region 1_5
            // Check 1.5 covers blocks where the quarterly advance amounts exceed the period tax,
            // and compares the same НалПУ field with the excess.
            if (file.Документ.ИмущНД != null)
            {
                int k = 0;
                foreach (var reg in file.Документ.ИмущНД)
                {
                    k = k + 1;
                    var r1 = (reg.НалИсчислПер == null) ? 0 : GetDoubleFromString(reg.НалИсчислПер);
                    var r2 = (reg.НалПУ == null) ? 0 : GetDoubleFromString(reg.НалПУ);
                    var r3 = (reg.НалИсчисл1кв == null) ? 0 : GetDoubleFromString(reg.НалИсчисл1кв);
                    var r4 = (reg.НалИсчисл2кв == null) ? 0 : GetDoubleFromString(reg.НалИсчисл2кв);
                    var r5 = (reg.НалИсчисл3кв == null) ? 0 : GetDoubleFromString(reg.НалИсчисл3кв);
                    // val decides the branch. val1 is its negation, the positive amount the
                    // quarterly sums exceed the period tax by.
                    double val = r1 - (r3 + r4 + r5);
                    double val1 = r3 + r4 + r5 - r1;
                    // Example: period tax 500 and quarterly amounts 200, 200 and 200 give val =
                    // -100 and val1 = 100, so НалПУ must read 100 for 1.5-k to succeed.
                    if (val < 0)
                    {
                        // The comparison is exact on doubles. When val is zero or positive, the
                        // else branch below records not executed.
                        if (r2 == val1)
                            AddSuccessResult(result, string.Format("1.5-{0}", k), "р. 1 ст. 040 = (р.1 ст. 023 + р.1 ст. 025 + р.1 ст. 027) - р.1 ст. 021 данного блока строк 010 - 040, при условии, что  р.1 ст. 021 - (р.1 ст. 023 + р.1 ст. 025 + р.1 ст. 027) < 0 данного блока строк 010 - 041");
                        else
                            AddErrorResult(result, string.Format("1.5-{0}", k), "Если р.1 ст. 021 - (р.1 ст. 023 + р.1 ст. 025 + р.1 ст. 027 < 0 и р. 1 ст. 040 ≠  (р.1 ст. 023 + р.1 ст. 025 + р.1 ст. 027) - р.1 ст. 021 данного блока строк 010 - 040 , то возможно некорректно исчислена сумма налога, исчисленная к уменьшению  по итогам налогового периода, либо некорректно исчислена сумма (суммы) авансовых платежей, подлежащие уплате в бюджет за отчетные периоды");

                    }
                    else
                        AddNotExecuteResult(result, string.Format("1.5-{0}", k));
                }

            }
            #endregion

            #region 1_6

            // Check 1.6 compares each section 2 item's declared average value (СтИмущ) with the
            // mean of the thirteen residual values СтОстОН, taken from the dated ОстСтом elements
            // of ДанРасСтПер.
            if (file.Документ.ИмущНД != null)
            {
                // Unlike 1.3 to 1.5, k here counts section 2 items across all blocks. If the first
                // block has two items, the first item of the second block is reported as 1.6-3.
                int k = 0;
                foreach (var reg in file.Документ.ИмущНД)
                {
                    // A block without section 2 items adds a bare "1.6" entry and break leaves the
                    // block loop, so no further blocks are examined for this check.
                    if (reg.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.6"); break; }

                    foreach (var name in reg.РасОбДеятРФ)
                    {
                        k = k + 1;
                        // An item without the ДанРасСтПер group is recorded as not executed under
                        // its own numbered id; the counter has already advanced, so numbering
                        // stays aligned with item positions.
                        if (name.ДанРасСтПер.IsNotNull())
                        {
                            // Each of the thirteen dated elements contributes 0 when the element
                            // itself is missing, when IsNotNull rejects its value, or when the
                            // text cannot be parsed.
                            var r1 = (name.ДанРасСтПер.ОстСтом0101 == null || !name.ДанРасСтПер.ОстСтом0101.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0101.СтОстОН);
                            var r2 = (name.ДанРасСтПер.ОстСтом0102 == null || !name.ДанРасСтПер.ОстСтом0102.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0102.СтОстОН);
                            var r3 = (name.ДанРасСтПер.ОстСтом0103 == null || !name.ДанРасСтПер.ОстСтом0103.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0103.СтОстОН);
                            var r4 = (name.ДанРасСтПер.ОстСтом0104 == null || !name.ДанРасСтПер.ОстСтом0104.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0104.СтОстОН);
                            var r5 = (name.ДанРасСтПер.ОстСтом0105 == null || !name.ДанРасСтПер.ОстСтом0105.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0105.СтОстОН);
                            var r6 = (name.ДанРасСтПер.ОстСтом0106 == null || !name.ДанРасСтПер.ОстСтом0106.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0106.СтОстОН);
                            var r7 = (name.ДанРасСтПер.ОстСтом0107 == null || !name.ДанРасСтПер.ОстСтом0107.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0107.СтОстОН);
                            var r8 = (name.ДанРасСтПер.ОстСтом0108 == null || !name.ДанРасСтПер.ОстСтом0108.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0108.СтОстОН);
                            var r9 = (name.ДанРасСтПер.ОстСтом0109 == null || !name.ДанРасСтПер.ОстСтом0109.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0109.СтОстОН);
                            var r10 = (name.ДанРасСтПер.ОстСтом0110 == null || !name.ДанРасСтПер.ОстСтом0110.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0110.СтОстОН);
                            var r11 = (name.ДанРасСтПер.ОстСтом0111 == null || !name.ДанРасСтПер.ОстСтом0111.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0111.СтОстОН);
                            var r12 = (name.ДанРасСтПер.ОстСтом0112 == null || !name.ДанРасСтПер.ОстСтом0112.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0112.СтОстОН);
                            var r13 = (name.ДанРасСтПер.ОстСтом3112 == null || !name.ДанРасСтПер.ОстСтом3112.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом3112.СтОстОН);
                            // r14 is the declared figure being checked; a missing РасчНал group
                            // makes it 0.
                            var r14 = (name.РасчНал == null || !name.РасчНал.СтИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.РасчНал.СтИмущ);
                            // Missing dates still count in the divisor of 13. Example: twelve
                            // values of 1300 and one missing give 15600 / 13 = 1200. The exact
                            // double result is compared, so a total of 100 gives 7.6923..., and a
                            // declared 8 falls into the "greater" branch.
                            double rf = (r1 + r2 + r3 + r4 + r5 + r6 + r7 + r8 + r9 + r10 + r11 + r12 + r13) / 13;

                            // Three outcomes: equal succeeds, while a declared value below or
                            // above the mean produces separate error texts.
                            if (r14 == rf)
                                AddSuccessResult(result, string.Format("1.6-{0}", k), "р.2 ст. 150 = (р.2 гр.3 ст. 020+ р.2 гр. 3 ст. 030+ р.2 гр. 3 ст. 040+ р.2 гр. 3 ст. 050+ р.2 гр. 3 ст. 060+ р.2 гр. 3 ст. 070 + р.2 гр. 3 ст. 080 + р.2 гр. 3 ст. 090 + р.2 гр. 3 ст. 100 + р.2 гр. 3 ст. 110 + р.2 гр. 3 ст. 120 + р.2 гр. 3 ст.130 + р.2 гр. 3 ст.140) : 13");
                            else if (r14 < rf)
                                AddErrorResult(result, string.Format("1.6-{0}", k), "Если р.2 ст. 150 < (р.2 гр.3 ст. 020+ р.2 гр. 3 ст. 030+ р.2 гр. 3 ст. 040+ р.2 гр. 3 ст. 050+ р.2 гр. 3 ст. 060+ р.2 гр. 3 ст. 070 + р.2 гр. 3 ст. 080 + р.2 гр. 3 ст. 090 + р.2 гр. 3 ст. 100 + р.2 гр. 3 ст. 110 + р.2 гр. 3 ст. 120 + р.2 гр. 3 ст.130 + р.2 гр. 3 ст.140) : 13, то занижена среднегодовая стоимость имущества за налоговый период ");
                            else
                                AddErrorResult(result, string.Format("1.6-{0}", k), "Если р.2 ст. 150 > (р.2 гр.3 ст. 020+ р.2 гр. 3 ст. 030+ р.2 гр. 3 ст. 040+ р.2 гр. 3 ст. 050+ р.2 гр. 3 ст. 060+ р.2 гр. 3 ст. 070 + р.2 гр. 3 ст. 080 + р.2 гр. 3 ст. 090 + р.2 гр. 3 ст. 100 + р.2 гр. 3 ст. 110 + р.2 гр. 3 ст. 120 + р.2 гр. 3 ст.130 + р.2 гр. 3 ст.140) : 13, то завышена среднегодовая стоимость имущества за налоговый период ");

                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.6-{0}", k));

                    }
                }
            }

            #endregion

            #region 1_7
            // Check 1.7 repeats the 1.6 pattern for the exempt-property columns: the thirteen
            // СтЛьгИмущ values are averaged and compared with СтИмущНеобл.
            if (file.Документ.ИмущНД != null)
            {
                // Same numbering as 1.6: k runs over section 2 items across all blocks, not per
                // block.
                int k = 0;
                foreach (var reg in file.Документ.ИмущНД)
                {
                    // As in 1.6, a missing section 2 list ends this check for all remaining blocks
                    // after one bare entry.
                    if (reg.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.7"); break; }
                    foreach (var name in reg.РасОбДеятРФ)
                    {
                        k = k + 1;
                        if (name.ДанРасСтПер.IsNotNull())
                        {
                            // Null dated elements, rejected values and unparseable text each
                            // contribute 0 but are still counted in the divisor below.
                            var r1 = (name.ДанРасСтПер.ОстСтом0101 == null || !name.ДанРасСтПер.ОстСтом0101.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0101.СтЛьгИмущ);
                            var r2 = (name.ДанРасСтПер.ОстСтом0102 == null || !name.ДанРасСтПер.ОстСтом0102.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0102.СтЛьгИмущ);
                            var r3 = (name.ДанРасСтПер.ОстСтом0103 == null || !name.ДанРасСтПер.ОстСтом0103.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0103.СтЛьгИмущ);
                            var r4 = (name.ДанРасСтПер.ОстСтом0104 == null || !name.ДанРасСтПер.ОстСтом0104.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0104.СтЛьгИмущ);
                            var r5 = (name.ДанРасСтПер.ОстСтом0105 == null || !name.ДанРасСтПер.ОстСтом0105.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0105.СтЛьгИмущ);
                            var r6 = (name.ДанРасСтПер.ОстСтом0106 == null || !name.ДанРасСтПер.ОстСтом0106.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0106.СтЛьгИмущ);
                            var r7 = (name.ДанРасСтПер.ОстСтом0107 == null || !name.ДанРасСтПер.ОстСтом0107.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0107.СтЛьгИмущ);
                            var r8 = (name.ДанРасСтПер.ОстСтом0108 == null || !name.ДанРасСтПер.ОстСтом0108.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0108.СтЛьгИмущ);
                            var r9 = (name.ДанРасСтПер.ОстСтом0109 == null || !name.ДанРасСтПер.ОстСтом0109.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0109.СтЛьгИмущ);
                            var r10 = (name.ДанРасСтПер.ОстСтом0110 == null || !name.ДанРасСтПер.ОстСтом0110.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0110.СтЛьгИмущ);
                            var r11 = (name.ДанРасСтПер.ОстСтом0111 == null || !name.ДанРасСтПер.ОстСтом0111.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0111.СтЛьгИмущ);
                            var r12 = (name.ДанРасСтПер.ОстСтом0112 == null || !name.ДанРасСтПер.ОстСтом0112.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом0112.СтЛьгИмущ);
                            var r13 = (name.ДанРасСтПер.ОстСтом3112 == null || !name.ДанРасСтПер.ОстСтом3112.СтЛьгИмущ.IsNotNull()) ? 0 : GetDoubleFromString(name.ДанРасСтПер.ОстСтом3112.СтЛьгИмущ);
                            // The declared average value of exempt property, read from the РасчНал
                            // group; it is 0 when that group is absent.
                            var r14 = (name.РасчНал == null || !name.РасчНал.СтИмущНеобл.IsNotNull()) ? 0 : GetDoubleFromString(name.РасчНал.СтИмущНеобл);
                            // Example: thirteen values of 26 give 338 / 13 = 26, so СтИмущНеобл
                            // "26" succeeds and "25" is reported as understated.
                            double rf = (r1 + r2 + r3 + r4 + r5 + r6 + r7 + r8 + r9 + r10 + r11 + r12 + r13) / 13;

                            if (r14 == rf)
                                AddSuccessResult(result, string.Format("1.7-{0}", k), "р.2 ст. 170 = (р.2 гр.4 ст. 020+ р.2 гр. 4 ст. 030+ р.2 гр. 4 ст. 040+ р.2 гр. 4 ст. 050+ р.2 гр. 4 ст. 060+ р.2 гр. 4 ст. 070 + р.2 гр. 4 ст. 080 + р.2 гр. 4 ст. 090 + р.2 гр. 4 ст. 100 + р.2 гр. 4 ст. 110 + р.2 гр. 4 ст. 120 + р.2 гр. 4 ст.130 + р.2 гр. 4 ст.140) : 13");
                            else if (r14 < rf)
                                AddErrorResult(result, string.Format("1.7-{0}", k), "Если р.2 ст. 170 < (р.2 гр.4 ст. 020+ р.2 гр. 4 ст. 030+ р.2 гр. 4 ст. 040+ р.2 гр. 4 ст. 050+ р.2 гр. 4 ст. 060+ р.2 гр. 4 ст. 070 + р.2 гр. 4 ст. 080 + р.2 гр. 4 ст. 090 + р.2 гр. 4 ст. 100 + р.2 гр. 4 ст. 110 + р.2 гр. 4 ст. 120 + р.2 гр. 4 ст.130 + р.2 гр. 4 ст.140) : 13, то занижена среднегодовая стоимость необлагаемого налогом имущества за налоговый период ");
                            else
                                AddErrorResult(result, string.Format("1.7-{0}", k), "Если р.2 ст. 170 > (р.2 гр.4 ст. 020+ р.2 гр. 4 ст. 030+ р.2 гр. 4 ст. 040+ р.2 гр. 4 ст. 050+ р.2 гр. 4 ст. 060+ р.2 гр. 4 ст. 070 + р.2 гр. 4 ст. 080 + р.2 гр. 4 ст. 090 + р.2 гр. 4 ст. 100 + р.2 гр. 4 ст. 110 + р.2 гр. 4 ст. 120 + р.2 гр. 4 ст.130 + р.2 гр. 4 ст.140) : 13, то завышена среднегодовая стоимость необлагаемого налогом имущества за налоговый период ");

                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.7-{0}", k));
                    }
                }
            }
            #endregion

            #region 1_8

            // Check 1.8 requires the benefit code in РасчНал.КодНалЛьг and the exempt value
            // СтИмущНеобл to be both zero or both nonzero for every section 2 item.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks, the same way as k in 1.6 and 1.7.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.8"); break; }

                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;
                        // When the code holds a '/', only the text after the first '/' is parsed.
                        // Example: "2012000/5" gives 5, while "2012000/" or a non-numeric tail
                        // gives 0. A code without '/' is parsed whole, and a numeric one counts as
                        // nonzero.
                        var r1 = (reg.РасчНал == null || reg.РасчНал.КодНалЛьг == null || !reg.РасчНал.КодНалЛьг.IsNotNull()) ? 0 : reg.РасчНал.КодНалЛьг.Contains('/') ? GetDoubleFromString(reg.РасчНал.КодНалЛьг.Split('/')[1]) : GetDoubleFromString(reg.РасчНал.КодНалЛьг);
                        // A missing РасчНал group makes both values 0, which satisfies the rule
                        // below.
                        var r2 = (reg.РасчНал == null || !reg.РасчНал.СтИмущНеобл.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СтИмущНеобл);

                        // The && binds tighter than ||, so the test reads as (both zero) or (both
                        // nonzero). Example: r1 = 5 and r2 = 0 is an error.
                        if (r1 == 0 && r2 == 0 || r1 != 0 && r2 != 0)
                            AddSuccessResult(result, string.Format("1.8-{0}", p), "Если р.2. ст. 160 ≠ 0, то р.2.ст.170 ≠ 0;  если р.2. ст. 160 = 0, то р.2.ст.170 = 0");
                        else
                            AddErrorResult(result, string.Format("1.8-{0}", p), "Если р.2. ст. 160 = 0  и р.2.ст.170 ≠ 0, то возможно неправомерное применение льготы по налогу");
                    }
                }
            }

            #endregion

            #region 1_9
            // Check 1.9 recomputes the tax base of section 2 items whose property-type code is
            // "02" from the average value, the exempt value and the share.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks; items with other codes still
                // consume a number.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.9"); break; }
                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;
                        // Average value and exempt value default to 0 when the РасчНал group or
                        // the field is missing.
                        var r1 = (reg.РасчНал == null || !reg.РасчНал.СтИмущ.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СтИмущ);
                        var r2 = (reg.РасчНал == null || !reg.РасчНал.СтИмущНеобл.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СтИмущНеобл);
                        // The part after the '/' of the share is used as the multiplier, so "1/2"
                        // yields 2. A share that contains no '/' is parsed whole.
                        var r3 = (reg.РасчНал == null || reg.РасчНал.ДолСт == null) ? 0 : reg.РасчНал.ДолСт.Contains('/') ? GetDoubleFromString(reg.РасчНал.ДолСт.Split('/')[1]) : GetDoubleFromString(reg.РасчНал.ДолСт);
                        // r4 is the declared tax base.
                        var r4 = (reg.РасчНал == null || !reg.РасчНал.НалБаза.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.НалБаза);

                        // Only the exact text "02" runs the check; any other code, including a
                        // null one, is recorded as not executed for that item.
                        if (reg.ВидИмущ == "02")
                        {
                            // Example: average value 1000, exempt 200 and share "1/2" give (1000 -
                            // 200) × 2 = 1600, so НалБаза must be 1600. A share with no text after
                            // its '/' parses to 0, and the expected base becomes 0.
                            if (r4 == (r1 - r2) * r3)
                                AddSuccessResult(result, string.Format("1.9-{0}", p), "Если код вида имущества = '02', то р.2. ст.190. = (р.2.ст.150 - р.2.ст. 170) х р.2. ст. 180");
                            else if (r4 > (r1 - r2) * r3)
                                AddErrorResult(result, string.Format("1.9-{0}", p), "Если р.2. ст.190. > (р.2.ст.150 - р.2.ст. 170) х р.2. ст. 180, то завышена налоговая база");
                            else
                                AddErrorResult(result, string.Format("1.9-{0}", p), "Если р.2. ст.190. < (р.2.ст.150 - р.2.ст. 170) х р.2. ст. 180, то занижена налоговая база ");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.9-{0}", p));
                    }
                }
            }
            #endregion

            #region 1_10
            // Check 1.10 requires the tax base to equal average value minus exempt value for
            // section 2 items with the listed property-type codes, with no share applied.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.10"); break; }
                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;
                        var r1 = (reg.РасчНал == null || !reg.РасчНал.СтИмущ.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СтИмущ);
                        var r2 = (reg.РасчНал == null || !reg.РасчНал.СтИмущНеобл.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СтИмущНеобл);
                        var r3 = (reg.РасчНал == null || !reg.РасчНал.НалБаза.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.НалБаза);
                        var r4 = reg.ВидИмущ;

                        // "02" is handled by 1.9, and "04" and "06" are not in this list, so those
                        // items are marked not executed here.
                        if (r4 == "01" || r4 == "03" || r4 == "04" || r4 == "05" || r4 == "07" || r4 == "08" || r4 == "09" || r4 == "10")
                        {
                            // Example: СтИмущ 1000 and СтИмущНеобл 250 give 750. A base of 800
                            // reports an overstated base, and 700 an understated one.
                            if (r3 == r1 - r2)
                                AddSuccessResult(result, string.Format("1.10-{0}", p), "Если код вида имущества = '01' или код вида имущества = '03' или код вида имущества = '04' или код вида имущества = '05' или код вида имущества ='07' или код вида имущества ='08'  или код вида имущества = '09' или код вида имущества ='10', то р.2. ст.190. = р.2.ст.150 - р.2.ст. 170");
                            else if (r3 > r1 - r2)
                                AddErrorResult(result, string.Format("1.10-{0}", p), "Если р.2. ст.190. > р.2.ст.150 - р.2.ст. 170, то завышена налоговая база ");
                            else
                                AddErrorResult(result, string.Format("1.10-{0}", p), "Если р.2. ст.190. < р.2.ст.150 - р.2.ст. 170, то занижена налоговая база  ");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.10-{0}", p));
                    }
                }
            }
            #endregion

            #region 1_11
            // Check 1.11 recomputes the tax of section 2 items with property-type code "09" from
            // the tax base, the rate and the Кжд factor.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.11"); break; }
                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;

                        var r1 = (reg.РасчНал == null || !reg.РасчНал.НалБаза.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.НалБаза);
                        var r3 = (reg.РасчНал == null) ? 0 : Convert.ToDouble(reg.РасчНал.НалСтав, CultureInfo.InvariantCulture);
                        var r1215 = (reg.РасчНал == null) ? 0 : Convert.ToDouble(reg.РасчНал.Кжд, CultureInfo.InvariantCulture);
                        var r4 = (reg.РасчНал == null || !reg.РасчНал.СумНалИсчисл.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумНалИсчисл);

                        if (reg.ВидИмущ == "09")
                        {
                            // Example: base 1,000,000, rate 2 and Кжд 0.5 give 1,000,000 × 2 × 0.5
                            // / 100 = 10,000. The declared tax must equal that exact double.
                            if (r4 == (r1 * r3 * r1215) / 100)
                                AddSuccessResult(result, string.Format("1.11-{0}", p), "Если код вида имущества = '09', то р.2. ст.220. = р.2.стр.190 х р.2. стр. 210 х р.2. стр. 215:100");
                            else if (r4 > (r1 * r3 * r1215) / 100)
                                AddErrorResult(result, string.Format("1.11-{0}", p), "Если р.2 ст. 220 > р.2 ст. 190 х р. 2 ст. 210 х р.2 стр. 215 : 100, то завышена сумма налога");
                            else
                                AddErrorResult(result, string.Format("1.11-{0}", p), "Если р.2 ст. 220 < р.2 ст. 190 х р. 2 ст. 210 х р.2 ст. 215 : 100, то занижена сумма налога");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.11-{0}", p));
                    }
                }
            }
            #endregion

            #region 1_12
            // Check 1.12 recomputes the tax of every other section 2 item as tax base times rate
            // divided by 100.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.12"); break; }
                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;

                        var r1 = (reg.РасчНал == null || !reg.РасчНал.НалБаза.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.НалБаза);
                        var r3 = (reg.РасчНал == null) ? 0 : Convert.ToDouble(reg.РасчНал.НалСтав, CultureInfo.InvariantCulture);
                        var r4 = (reg.РасчНал == null || !reg.РасчНал.СумНалИсчисл.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумНалИсчисл);

                        // Complements 1.11: every item whose code is not exactly "09", including a
                        // null code, is executed here, and "09" items are marked not executed.
                        if (reg.ВидИмущ != "09")
                        {
                            // Example: base 500,000 and rate 2 give 500,000 × 2 / 100 = 10,000. A
                            // declared tax of 10,500 is reported as overstated.
                            if (r4 == (r1 * r3) / 100)
                                AddSuccessResult(result, string.Format("1.12-{0}", p), "Если код вида имущества ≠ '09', то р.2 ст. 220 = р.2 ст. 190 х р. 2 ст. 210 : 100");
                            else if (r4 > (r1 * r3) / 100)
                                AddErrorResult(result, string.Format("1.12-{0}", p), "Если р.2 ст. 220 > р.2 ст. 190 х р. 2 ст. 210 : 100, то завышена сумма налога");
                            else
                                AddErrorResult(result, string.Format("1.12-{0}", p), "Если р.2 ст. 220 < р.2 ст. 190 х р. 2 ст. 210 : 100, то занижена сумма налога");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.12-{0}", p));
                    }
                }
            }
            #endregion

            #region 1_13
            // Check 1.13 requires a nonzero reduction amount (СумЛгУмен) whenever a section 2
            // item's reduction code starts with one of the listed values.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.13"); break; }
                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;

                        // The nine accepted code prefixes. The same list is repeated in checks
                        // 1.31 and 1.35.
                        string[] list = { "2012500", "2010501", "2010502", "2010503", "2010504", "2010505", "2010506", "2010507", "2010508" };
                        // A missing calculation part or code is replaced with a text that never
                        // appears in the list, so such items are reported as not performed.
                        string rCheck = (reg.РасчНал == null || reg.РасчНал.КодЛгУмен == null) ? "Нет значения" : reg.РасчНал.КодЛгУмен.Split('/')[0];
                        // Only a null РасчНал group is tested here; a null СумЛгУмен still becomes
                        // 0 inside GetDoubleFromString.
                        var r5 = (reg.РасчНал == null) ? 0 : GetDoubleFromString(reg.РасчНал.СумЛгУмен);

                        // Only the text before the first '/' is compared. Example: "2010501/300"
                        // gives "2010501", which is in the list, so a reduction amount of 0 is an
                        // error. Codes outside the list are not executed.
                        if (list.Contains(rCheck))
                        {
                            if (r5 != 0)
                                AddSuccessResult(result, string.Format("1.13-{0}", p), "Если р.2. ст. 230 ='2012500, 2010501, 2010502, 2010503, 2010504, 2010505, 2010506, 2010507, 2010508', то р.2.ст.240 ≠ 0");
                            else
                                AddErrorResult(result, string.Format("1.13-{0}", p), "Если р.2.ст.240 = 0, то  завышена сумма налога");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.13-{0}", p));
                    }
                }
            }
            #endregion

            #region 1_14
            // Checks 1.14 to 1.18 compare nothing; each records one not-executed entry when ИмущНД
            // is present.
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.14");

            #endregion

            #region 1_15
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.15");
            #endregion

            #region 1_16
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.16");
            #endregion

            #region 1_17
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.17");
            #endregion

            #region 1_18
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.18");
            #endregion

            #region 1_19
            // Check 1.19 covers section 2 items with property-type code "04" where СумНалПред is
            // at least the computed tax minus the reduction. The payable tax НалИсчислПер must
            // then be 0.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.19"); break; }
                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;
                        // The four amounts default to 0 when the РасчНал group or the field is
                        // missing.
                        var r1 = (reg.РасчНал == null || !reg.РасчНал.СумЛгУмен.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумЛгУмен);
                        var r2 = (reg.РасчНал == null || !reg.РасчНал.СумНалИсчисл.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумНалИсчисл);
                        var r3 = (reg.РасчНал == null || !reg.РасчНал.СумНалПред.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумНалПред);
                        var r4 = (reg.РасчНал == null || !reg.РасчНал.НалИсчислПер.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.НалИсчислПер);

                        // Example: computed tax 1000, reduction 100 and СумНалПред 950 give 950 ≥
                        // 900, so the item is checked here. With СумНалПред 300 it falls to 1.20
                        // instead.
                        if (reg.ВидИмущ == "04" && r3 >= (r2 - r1))
                        {
                            // Any nonzero payable tax, higher or lower, produces the same error
                            // text.
                            if (r4 == 0)
                                AddSuccessResult(result, string.Format("1.19-{0}", p), "Если код вида имущества = '04' и р. 2 ст. 250 ≥ р.2. ст. 220 - р.2 ст.240, то р.2. ст. 260 = 0");
                            else
                                AddErrorResult(result, string.Format("1.19-{0}", p), "Если (код вида имущества = '04' и р. 2 ст. 250 ≥ р.2. ст. 220 - р.2 ст.240) и р.2. ст. 260 ≠ 0, то возможно  неправильное исчисление суммы налога, подлежащей уплате в бюджет");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.19-{0}", p));
                    }
                }
            }
            #endregion

            #region 1_20

            // Check 1.20 covers "04" items where СумНалПред is below computed tax minus reduction.
            // The payable tax must equal the remaining difference.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks, so ids match those of 1.19 for the
                // same item.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОбДеятРФ.IsNull()) { AddNotExecuteResult(result, "1.20"); break; }
                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;
                        var r1 = (reg.РасчНал == null || !reg.РасчНал.СумЛгУмен.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумЛгУмен);
                        var r2 = (reg.РасчНал == null || !reg.РасчНал.СумНалИсчисл.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумНалИсчисл);
                        var r3 = (reg.РасчНал == null || !reg.РасчНал.СумНалПред.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумНалПред);
                        var r4 = (reg.РасчНал == null || !reg.РасчНал.НалИсчислПер.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.НалИсчислПер);

                        // Complements 1.19: for ordinary numbers each "04" item is executed by
                        // exactly one of the two checks.
                        if (reg.ВидИмущ == "04" && r3 < (r2 - r1))
                        {
                            // Example: computed tax 1000, reduction 100 and СумНалПред 300 give
                            // (1000 - 100) - 300 = 600. A payable tax of 550 is understated, and
                            // 650 overstated.
                            if (r4 == (r2 - r1) - r3)
                                AddSuccessResult(result, string.Format("1.20-{0}", p), "Если код вида имущества = '04' и р. 2 ст. 250 <р.2. ст. 220 - р.2 ст.240, то р.2. ст. 260 = р.2. ст. 220 - р.2 ст.240 - р.ст. 250");
                            else if (r4 < (r2 - r1) - r3)
                                AddErrorResult(result, string.Format("1.20-{0}", p), "Если (код вида имущества = '04' и р. 2 ст. 250 <р.2. ст. 220 - р.2 ст.240) и р.2. ст. 260 < р.2. ст. 220 - р.2 ст.240 - р.ст. 250, то возможно занижение суммы налога, подлежащей уплате в бюджет");
                            else
                                AddErrorResult(result, string.Format("1.20-{0}", p), "Если (код вида имущества = '04' и р. 2 ст. 250 <р.2. ст. 220 - р.2 ст.240) и р.2. ст. 260 > р.2. ст. 220 - р.2 ст.240 - р.ст. 250, то возможно завышение суммы налога, подлежащей уплате в бюджет");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.20-{0}", p));
                    }
                }
            }

            #endregion

            #region 1_21

            // Check 1.21 requires payable tax = computed tax - reduction for section 2 items whose
            // property-type code is in the list.
            if (file.Документ.ИмущНД != null)
            {
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    // Unlike the neighbouring checks, a block without section 2 items adds a bare
                    // "1.21" entry and the loop goes on to the next block instead of stopping.
                    if (name.РасОбДеятРФ != null)
                    {
                        foreach (var reg in name.РасОбДеятРФ)
                        {
                            p = p + 1;
                            var r1 = (reg.РасчНал == null || !reg.РасчНал.СумЛгУмен.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумЛгУмен);
                            var r2 = (reg.РасчНал == null || !reg.РасчНал.СумНалИсчисл.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.СумНалИсчисл);
                            var r3 = (reg.РасчНал == null || !reg.РасчНал.НалИсчислПер.IsNotNull()) ? 0 : GetDoubleFromString(reg.РасчНал.НалИсчислПер);
                            var r4 = reg.ВидИмущ;

                            // "04" is left out because 1.19 and 1.20 handle it; "06" is also
                            // absent, so such items are recorded as not executed.
                            var list = new[] { "01", "02", "03", "05", "07", "08", "09", "10" };

                            if (list.Contains(r4))
                            {
                                // Example: computed tax 12,000 and reduction 2,000 give 10,000. A
                                // payable tax of 10,000 succeeds, and 9,000 is reported as
                                // understated.
                                if (r3 == r2 - r1)
                                    AddSuccessResult(result, string.Format("1.21-{0}", p), "Если р. 2 ст. 001 = '01' или '02' или '03' или '05' или '07' или '08' или '09' или '10', то р.2 ст. 260 = р.2 ст. 220 - р.2 ст. 240 ");
                                else if (r3 > r2 - r1)
                                    AddErrorResult(result, string.Format("1.21-{0}", p), "Если р. 2 ст. 001 = '01' или '02' или '03' или '05' или '07' или '08' или '09' или '10' и р.2 ст. 260 > р.2 ст. 220 - р.2 ст. 240, то возможно завышена сумма налога, подлежащая уплате в бюджет ");
                                else
                                    AddErrorResult(result, string.Format("1.21-{0}", p), "Если р. 2 ст. 001 = '01' или '02' или '03' или '05' или '07' или '08' или '09' или '10' и р.2 ст. 260 < р.2 ст. 220 - р.2 ст. 240, то возможно занижена сумма налога, подлежащая уплате в бюджет ");
                            }
                            else
                                AddNotExecuteResult(result, string.Format("1.21-{0}", p));
                        }
                    }
                    else
                    {
                        AddNotExecuteResult(result, "1.21");
                    }
                }
            }
            #endregion

            #region 1_22
            // Check 1.22 compares, per block, the total residual value of all ОбъектОблНал objects
            // with each section 2 item's year-end residual value, allowing up to 0.49 per object.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 2 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    // r1 and r2 are declared inside the block loop, so totals and counts start
                    // from zero for each block.
                    double r1 = 0;
                    double r2 = 0;

                    // Both lists are required. The first block missing either one adds a bare
                    // "1.22" entry and ends this check.
                    if (name.ОбъектОблНал.IsNull() || name.РасОбДеятРФ.IsNull())
                    {
                        AddNotExecuteResult(result, "1.22");
                        break;
                    }
                    // r2 counts every object, even those whose value is missing or unparseable and
                    // adds 0 to r1.
                    foreach (var name1 in name.ОбъектОблНал)
                    {
                        r2 = r2 + 1;
                        r1 = r1 + (!name1.СтОст3112.IsNotNull() ? 0 : GetDoubleFromString(name1.СтОст3112));
                    }

                    foreach (var reg in name.РасОбДеятРФ)
                    {
                        p = p + 1;
                        // The year-end residual value of the section 2 item; any missing link in
                        // the chain makes it 0.
                        var r3 = (reg.ДанРасСтПер == null || reg.ДанРасСтПер.ОстСтом3112 == null || !reg.ДанРасСтПер.ОстСтом3112.СтОстОН.IsNotNull()) ? 0 : GetDoubleFromString(reg.ДанРасСтПер.ОстСтом3112.СтОстОН);

                        // The three ifs are independent, but for ordinary numbers exactly one
                        // fires. Example: objects 100, 200 and 300.5 give r1 = 600.5 and a limit
                        // of 3 × 0.49 = 1.47. A value of 600 leaves 0.5, which succeeds, while 601
                        // leaves -0.5, which is an error.
                        if (0 <= (r1 - r3) && (r1 - r3) <= 0.49 * r2)
                            AddSuccessResult(result, string.Format("1.22-{0}", p), "0 ≤[Сумма р.2.1. ст. 050 всех разделов 2.1 - р.2 ст. 140 гр.3] ≤ 0,49 х количество разделов 2.1");
                        if (r1 - r3 < 0)
                            AddErrorResult(result, string.Format("1.22-{0}", p), "Если [Сумма р.2.1. ст. 050 всех разделов 2.1 - р.2 ст. 140 гр.3] < 0, то возможно неполное указание информации об объектах недвижимого имущества в разделе 2.1 ");
                        if (r1 - r3 > 0.49 * r2)
                            AddErrorResult(result, string.Format("1.22-{0}", p), "Если [Сумма р.2.1. ст. 050 всех разделов 2.1- р.2 ст. 140 гр.3] > 0,49 х количество блоков строк 050 , то возможно неправильное указание информации об объектах недвижимого имущества в разделе 2.1 (например, о выбывших объектах)");
                    }
                }
            }
            #endregion

            #region 1_23
            // Check 1.23 applies only to blocks without section 3 items. At least one object in
            // ОбъектОблНал must then carry a nonzero residual value СтОст3112.
            if (file.Документ.ИмущНД != null)
            {
                foreach (var name in file.Документ.ИмущНД)
                {
                    // A block that has section 3 items is recorded as not executed with the bare
                    // "1.23" id, and the loop continues.
                    if (name.РасОБНедИО == null)
                    {
                        // A block missing both section 3 and the object list adds a bare entry and
                        // ends the check for the remaining blocks.
                        if (name.ОбъектОблНал.IsNull()) { AddNotExecuteResult(result, "1.23"); break; }
                        Boolean rr = false;
                        // The scan stops at the first object whose value parses to a nonzero
                        // number. Null objects and missing values count as 0.
                        foreach (var name1 in name.ОбъектОблНал)
                            if ((name1.IsNotNull() ? (name1.СтОст3112.IsNotNull() ? GetDoubleFromString(name1.СтОст3112) : 0) : 0) != 0)
                            {
                                rr = true;
                                break;
                            }

                        // Results here carry the fixed id "1-23", with no running counter, so
                        // several qualifying blocks produce entries with the same id.
                        if (rr)
                            AddSuccessResult(result, "1-23", "если в дНИО отсутствует р. 3, то хотя бы один показатель р.2.1 ст.050 ≠ 0");
                        else
                            AddErrorResult(result, "1-23", "если во всех блоках строк р.2.1 ст.050= 0, то вероятно неверно указана остаточная стоимость объекта недвижимого имущества");

                    }
                    else
                        AddNotExecuteResult(result, "1.23");

                }
            }
            #endregion

            #region 1_24
            // Checks 1.24 to 1.30 compare nothing; each records one not-executed entry when ИмущНД
            // is present.
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.24");
            #endregion

            #region 1_25
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.25");
            #endregion

            #region 1_26
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.26");
            #endregion

            #region 1_27
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.27");
            #endregion

            #region 1_28
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.28");
            #endregion

            #region 1_29
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.29");
            #endregion

            #region 1_30
            if (file.Документ.ИмущНД != null)
                AddNotExecuteResult(result, "1.30");
            #endregion

            #region 1_31
            // Check 1.31 repeats the 1.13 rule for section 3 items: a listed reduction code
            // requires a nonzero СумЛгУмен.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 3 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    // A missing section 3 list adds a bare "1.31" entry and ends the check for the
                    // remaining blocks.
                    if (name.РасОБНедИО.IsNull()) { AddNotExecuteResult(result, "1.31"); break; }
                    foreach (var reg in name.РасОБНедИО)
                    {
                        p = p + 1;
                        string[] list = { "2012500", "2010501", "2010502", "2010503", "2010504", "2010505", "2010506", "2010507", "2010508" };
                        // A null code is replaced by a text that is not in the list, so such items
                        // are recorded as not executed.
                        string rCheck = (reg.КодЛгУмен == null) ? "Нет значения" : reg.КодЛгУмен.Split('/')[0];
                        double r1 = (reg.СумЛгУмен == null) ? 0 : GetDoubleFromString(reg.СумЛгУмен);

                        // Example: "2012500/10" yields "2012500", which is listed, so a reduction
                        // amount of 0 is an error.
                        if (list.Contains(rCheck))
                        {
                            if (r1 != 0)
                                AddSuccessResult(result, string.Format("1.31-{0}", p), "Если р.3. ст. 110 ='2012500, 2010501, 2010502, 2010503, 2010504, 2010505, 2010506, 2010507, 2010508', то р.3.ст.120 ≠ 0");
                            else
                                AddErrorResult(result, string.Format("1.31-{0}", p), "Если р.3.ст.120 = 0, то  завышена сумма налога");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.31-{0}", p));
                    }
                }
            }
            #endregion

            #region 1_32

            // Check 1.32 validates the format of each section 3 cadastral number, НомКад.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 3 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОБНедИО.IsNull()) { AddNotExecuteResult(result, "1.32"); break; }
                    foreach (var reg in name.РасОБНедИО)
                    {
                        p = p + 1;

                        // A null number becomes an empty string. That is not "0" and fails the
                        // pattern, so it is reported as an error, not skipped.
                        string r1 = (reg.НомКад == null) ? "" : reg.НомКад;
                        // Entries are matched as plain substrings exactly as written, including
                        // the spaces around some of them. Any hit fails the item, even when the
                        // pattern below matches.
                        string[] list = { ".", ",", ";", "\"", "/", "!", "@", "#", "$", "%", "^", "&", "*",
                        "(", ")", "_", "+", "|", "\\", "-", "'", "]", "[", "}", "{ ", "`", "~", "№", " ? ",
                        " < ", " > ", "О", "З"};

                        // The pattern requires, from the start of the text, 2 characters, ':', 2
                        // characters, ':', 6 or 7 characters, ':' and at least one more character,
                        // each from the digits, A-Z or А-Я. It is case-sensitive and not anchored
                        // at the end, so trailing text is allowed.
                        var r2 = "(^[0-9A-ZА-Я]{2}:[0-9A-ZА-Я]{2}:[0-9A-ZА-Я]{6,7}:[0-9A-ZА-Я]){1,100}";
                        var match = System.Text.RegularExpressions.Regex.Match(r1, r2);
                        bool rr = false;

                        // The scan stops at the first forbidden substring found.
                        foreach (var name1 in list)
                            if (r1.Contains(name1))
                            {
                                rr = true;
                                break;
                            }

                        // The first else belongs to the inner if and the second to the outer one.
                        // Example: "77:01:0001001:1234" contains no forbidden text and matches, so
                        // it succeeds. A number of exactly "0" is not executed.
                        if (r1 != "0")
                            if (!rr && match.Success)
                                AddSuccessResult(result, string.Format("1.32-{0}", p), "Если р.3 ст. 015 ≠ 0, то р.3 ст. 015 не содержит символы . , ;\"/ ! @ # $ % ^ & * ( ) _ + |\\ - ' + ] [ } {  ` ~ № ? < >, буквы О, З и р.3 ст. 015 = текстовое поле, содержащее 1- 100 знаков десятичных чисел с тремя разделителями :, последняя фасета которого не равна нулю");
                            else
                                AddErrorResult(result, string.Format("1.32-{0}", p), "Если р.3 ст. 015 содержит символы . , ;\"/ ! @ # $ % ^ & * ( ) _ + |\\ - ' + ] [ } {  ` ~ № ? < >, буквы О, Зи (или) не соответствует структуре '2 знака: 2 знака: 6 или 7 знаков: любое количество знаков', то возможно неправильно указан кадастровый номер");
                        else
                            AddNotExecuteResult(result, string.Format("1.32-{0}", p));
                    }
                }
            }
            #endregion

            #region 1_33
            // Check 1.33 requires the section 3 benefit code КодНалЛьг to begin with "2012000"
            // whenever it has a second part other than "0".
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 3 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОБНедИО.IsNull()) { AddNotExecuteResult(result, "1.33"); break; }
                    foreach (var reg in name.РасОБНедИО)
                    {
                        p = p + 1;

                        var r1 = reg.КодНалЛьг;

                        // Example: "2012000/1" succeeds, "1234567/1" is an error, and "2012000/0"
                        // or a code without '/' is not executed.
                        if (r1.IsNotNull() && r1.Contains('/') && r1.Split('/')[1] != "0")
                        {
                            if (r1.Split('/')[0] == "2012000")
                                AddSuccessResult(result, string.Format("1.33-{0}", p), "Если р.3 ст. 040 ≠ 0 и заполнена вторая часть показателя р.3 ст. 040, то первые 7 знаков р.3 ст. 040 = '2012000'");
                            else
                                AddErrorResult(result, string.Format("1.33-{0}", p), "Если р.3 ст. 040 ≠ 0 и заполнена вторая часть показателя р.3 ст. 040, а первые 7 знаков р.3 ст. 040 ≠'2012000', то неправильно указан код льготы 2012000");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.33-{0}", p));
                    }
                }

            }

            #endregion

            #region 1_34
            // Check 1.34 requires any section 3 code КодЛгПНС to begin with "2012400".
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 3 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОБНедИО.IsNull()) { AddNotExecuteResult(result, "1.34"); break; }
                    foreach (var reg in name.РасОБНедИО)
                    {
                        p = p + 1;

                        var r1 = reg.КодЛгПНС;

                        // Only null skips the item. A code without '/' is compared whole, so it
                        // must be exactly "2012400".
                        if (r1 != null)
                        {
                            if (r1.Split('/')[0] == "2012400")
                                AddSuccessResult(result, string.Format("1.34-{0}", p), "Если р.3 ст. 070 ≠ 0 , то первые 7 знаков р.3 ст. 070 = '2012400'");
                            else
                                AddErrorResult(result, string.Format("1.34-{0}", p), "Если р.3 ст. 070 ≠ 0 и первые 7 знаков р.3 ст. 070 ≠'2012400', то неправильно указан код льготы");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.34-{0}", p));
                    }
                }

            }

            #endregion

            #region 1_35
            // Check 1.35 requires any section 3 reduction code КодЛгУмен to begin with one of the
            // nine listed values.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 3 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОБНедИО.IsNull()) { AddNotExecuteResult(result, "1.35"); break; }
                    foreach (var reg in name.РасОБНедИО)
                    {
                        p = p + 1;

                        var r1 = reg.КодЛгУмен;
                        string[] list = { "2012500", "2010501", "2010502", "2010503", "2010504", "2010505", "2010506", "2010507", "2010508" };

                        // When IsNotNull rejects the code, the item is not executed. Otherwise the
                        // text before the first '/' must be in the list.
                        if (r1.IsNotNull())
                        {
                            var r2 = r1.Split('/')[0];
                            if (list.Contains(r2))
                                AddSuccessResult(result, string.Format("1.35-{0}", p), "Если р.3 ст. 110 ≠ 0 , то первые 7 знаков р.3 ст. 110 = 2012500, 2010501, 2010502, 2010503, 2010504, 2010505, 2010506, 2010507, 2010508");
                            else
                                AddErrorResult(result, string.Format("1.35-{0}", p), "Если р.3 ст. 110 ≠ 0 и р.3 ст. 110 первые 7 знаков ≠ 2012500, 2010501, 2010502, 2010503, 2010504, 2010505, 2010506, 2010507, 2010508, то неправильно указан код налоговой льготы");
                        }
                        else
                            AddNotExecuteResult(result, string.Format("1.35-{0}", p));
                    }
                }
            }

            #endregion

            #region 1_36
            // Check 1.36 requires each section 3 item's payable tax to equal its computed tax
            // minus its reduction.
            if (file.Документ.ИмущНД != null)
            {
                // p numbers section 3 items across all blocks.
                int p = 0;
                foreach (var name in file.Документ.ИмущНД)
                {
                    if (name.РасОБНедИО.IsNull()) { AddNotExecuteResult(result, "1.36"); break; }
                    foreach (var reg in name.РасОБНедИО)
                    {
                        p = p + 1;
                        double r1 = (reg.НалИсчислПер == null) ? 0 : GetDoubleFromString(reg.НалИсчислПер);
                        double r2 = (reg.СумЛгУмен == null) ? 0 : GetDoubleFromString(reg.СумЛгУмен);
                        double r3 = (reg.СумНалИсчисл == null) ? 0 : GetDoubleFromString(reg.СумНалИсчисл);

                        // Example: computed tax 5000 and reduction 1000 give 4000. A payable tax
                        // of 3900 is understated, and 4100 overstated. Unlike most checks, every
                        // item is judged, with no not-executed case.
                        if (r1 == r3 - r2)
                            AddSuccessResult(result, string.Format("1.36-{0}", p), "р.3 ст. 130 = р.3 ст. 100 - р.3 ст. 120");
                        else if (r1 < r3 - r2)
                            AddErrorResult(result, string.Format("1.36-{0}", p), "Если р.3 ст. 130 < р.3 ст. 100 - р.3 ст. 120, то занижена исчисленная сумма налога, подлежащая уплате в бюджет за налоговый период");
                        else
                            AddErrorResult(result, string.Format("1.36-{0}", p), "Если р.3 ст. 130 > р.3 ст. 100 - р.3 ст. 120, то завышена исчисленная сумма налога, подлежащая уплате в бюджет за налоговый период");

                    }
                }

            }
            #endregion

            // Returns every accumulated entry, in region order and then item order.
            return result;
        }

        /// <summary>
        /// Turns declaration text into a number, returning 0 both for null and for any text that
        /// does not parse. A missing value and an explicit zero therefore look the same to every
        /// check.
        /// </summary>
        private Double GetDoubleFromString(String value)
        {
            if (value is null)
            {
                return 0;
            }

            // The invariant culture reads '.' as the decimal point and ',' as a group separator.
            // NumberStyles.Number allows surrounding spaces and a sign but not an exponent.
            // Example: " -12.50 " gives -12.5, while "1e3" gives 0.
            if (Double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var dubleValue))
            {
                return dubleValue;
            }

            // Reached only when parsing fails; the failure is not reported, so the calling check
            // compares 0 instead.
            return 0;
        }
    }
}
