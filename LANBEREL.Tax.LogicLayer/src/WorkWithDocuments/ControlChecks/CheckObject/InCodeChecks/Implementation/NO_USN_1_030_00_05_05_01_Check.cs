/*
 * Runs the in-code control ratios for one simplified-tax declaration and returns their verdicts.
 * Execute takes the declaration from env.GetDeclaration(d => true) and casts its
 * DeserializedRepresentation to NO_USN_1_030_00_05_05_01, so a representation of another type
 * throws at the cast. It then tests rows of р. 1.1, 1.2, 2.1.1, 2.1.2 and 2.2 and the rows of the
 * р. 3 report against each other, rule by rule, in a fixed order. Each rule checks its own rows
 * for null and its own condition. It then appends success, error or not-executed entries to one
 * local list through the AddSuccessResult, AddErrorResult and AddNotExecuteResult helpers of
 * BaseDeclarationCheck. The rule code reads only the declaration, never the list, and the document
 * and relatedDocuments parameters are not read.
 */
using System;
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_USN;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Класс реализации контроля для 1.030_00.05.05_01.xml
    /// </summary>
    public class NO_USN_1_030_00_05_05_01_Check : BaseDeclarationCheck
    {
        #region Реализация BaseDeclarationCheck

        /// <summary>
        /// Проверки для 1.030_00.05.05_01.xml
        /// </summary>
        /// <param name="env">Окружение проверок</param>
        /// <param name="document">ТД документа</param>
        /// <param name="relatedDocuments">ТД связанных документов</param>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            #region переменные

            //получаем текущую декларацию
            var decl = (NO_USN_1_030_00_05_05_01)env.GetDeclaration(d => true).DeserializedRepresentation;

            //результат
            IList<ICameralCheckResult> checkResult = new List<ICameralCheckResult>();
            #endregion

            #region контрольные соотношения

            #region правила 1.0 - 1.10

            //1.0
            if (decl.Строка020Раздел11 != null && decl.Строка130Раздел211 != null && decl.Строка140Раздел211 != null
                && decl.Строка160Раздел212 != null)
            {
                // sum is the declared р. 1.1 ст. 020, the figure under test; sum1 and sum2 below
                // build the expected value it must match.
                var sum = decl.Строка020Раздел11;
                // First stage of the expected value: р. 2.1.1 ст. 130 less ст. 140, before the р.
                // 2.1.2 ст. 160 deduction.
                var sum1 = decl.Строка130Раздел211 - decl.Строка140Раздел211;
                // Example: 130 = 5 000, 140 = 2 000, 160 = 1 000 gives 2 000, so 020 must be 2
                // 000. Every operand was checked for null above, so no lifted null reaches the ==.
                var sum2 = sum1 - decl.Строка160Раздел212;

                // Exact equality is required, so a gap of any size in either direction is an
                // error; a negative expected value passes only if 020 holds that same negative
                // value.
                if (sum == sum2)
                {
                    // The success and error texts state the relation in section/row notation and
                    // differ only in = versus <>; the rule id is passed separately as the first
                    // argument.
                    AddSuccessResult(checkResult, "1.0", "р. 1.1 ст. 020 = р. 2.1.1 (ст. 130 - ст. 140) - р. 2.1.2 ст. 160");
                }
                else
                {
                    // With 130 - 140 equal to 160 the expected value here is 0, so a non-zero 020
                    // fails both 1.0 and 1.1 for the same rows.
                    AddErrorResult(checkResult, "1.0", "р. 1.1 ст. 020 <> р. 2.1.1 (ст. 130 - ст. 140) - р. 2.1.2 ст. 160");
                }
            }
            else
            {
                // Not-executed is the same outcome whether a figure is missing or the rule's
                // condition does not hold. The entry carries only the rule id.
                AddNotExecuteResult(checkResult, "1.0");
            }

            //1.1
            if (decl.Строка020Раздел11 != null && decl.Строка130Раздел211 != null && decl.Строка140Раздел211 != null
                && decl.Строка160Раздел212 != null)
            {
                // This runs only when 130 - 140 equals 160 exactly; any other difference gives
                // not-executed, and 1.0 covers it.
                var sum = (decl.Строка130Раздел211 - decl.Строка140Раздел211);
                // Only the difference is tested here; 020 is read after it holds, and a positive
                // or negative gap both send 1.1 to not-executed.
                if (sum == decl.Строка160Раздел212)
                {
                    // When 1.1 passes, 1.0 passes for the same rows too, because 130 - 140 - 160
                    // is then 0 as well.
                    if (decl.Строка020Раздел11 == 0L)
                        AddSuccessResult(checkResult, "1.1",
                            "р. 1.1 ст. 020 = 0, если р. 2.1.1 (ст. 130 - ст. 140) = р. 2.1.2 ст. 160");
                    else
                        AddErrorResult(checkResult, "1.1",
                            "р. 1.1 ст. 020 <> 0, если р. 2.1.1 (ст. 130 - ст. 140) = р. 2.1.2 ст. 160");
                }
                else
                    AddNotExecuteResult(checkResult, "1.1");
            }
            else
            {
                // Reached when any of р. 1.1 ст. 020, р. 2.1.1 ст. 130 or 140, or р. 2.1.2 ст. 160
                // is null; the same four rows gate 1.0.
                AddNotExecuteResult(checkResult, "1.1");
            }

            //1.2
            if (decl.Строка040Раздел11 != null && decl.Строка131Раздел211 != null && decl.Строка141Раздел211 != null
                && decl.Строка161Раздел212 != null && decl.Строка020Раздел11 != null)
            {
                // A sum of exactly 0 passes both this >= 0 and the <= 0 of 1.3, so both rules run
                // and both expect 040 = 0. Example: 131 = 1 000, 141 = 100, 161 = 0, 020 = 300
                // needs 040 = 600.
                var sum = decl.Строка131Раздел211 - decl.Строка141Раздел211 - decl.Строка161Раздел212 - decl.Строка020Раздел11;
                // The test includes zero; strictly negative sums are left to 1.3 and 1.4, which
                // use the same expression.
                if (sum >= 0L)
                {
                    // 040 must match the signed sum exactly; with a sum of 0 this reduces to 040 =
                    // 0, the same demand 1.3 makes.
                    if (decl.Строка040Раздел11 == sum)
                        AddSuccessResult(checkResult, "1.2", "р. 1.1 ст. 040 = р. 2.1.1 (ст. 131 - ст. 141) - р. 2.1.2 ст. 161 - р. 1.1 ст. 020, если р. 2.1.1 (ст. 131 - ст. 141) - р. 2.1.2 ст. 161 - р. 1.1 ст. 020 => 0");
                    else
                        AddErrorResult(checkResult, "1.2", "р. 1.1 ст. 040 <> р. 2.1.1 (ст. 131 - ст. 141) - р. 2.1.2 ст. 161 - р. 1.1 ст. 020, если р. 2.1.1 (ст. 131 - ст. 141) - р. 2.1.2 ст. 161 - р. 1.1 ст. 020 => 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.2");
            }
            else
            {
                // Reached when any of р. 1.1 ст. 040 or 020, р. 2.1.1 ст. 131 or 141, or р. 2.1.2
                // ст. 161 is null. Because 040 is in the gate, an empty 040 skips the rule rather
                // than failing it.
                AddNotExecuteResult(checkResult, "1.2");
            }

            //1.3
            if (decl.Строка040Раздел11 != null && decl.Строка131Раздел211 != null && decl.Строка141Раздел211 != null
                && decl.Строка161Раздел212 != null && decl.Строка020Раздел11 != null)
            {
                // Recomputed from the same operands as 1.2, so both rules decide on the same
                // value.
                var sum = decl.Строка131Раздел211 - decl.Строка141Раздел211 - decl.Строка161Раздел212 - decl.Строка020Раздел11;
                // Includes zero, which overlaps 1.2; a positive sum sends 1.3 to not-executed.
                if (sum <= 0)
                {
                    // Example: 131 = 100, 141 = 0, 161 = 0, 020 = 300 gives -200, so 040 must be
                    // 0, and 1.4 then checks 050 against -200.
                    if (decl.Строка040Раздел11 == 0L)
                        AddSuccessResult(checkResult, "1.3", "р. 1.1 ст. 040 = 0, если р. 2.1.1 (ст. 131 - ст. 141) - р. 2.1.2 ст. 161 - р. 1.1 ст. 020 <= 0");
                    else
                        AddErrorResult(checkResult, "1.3", "р. 1.1 ст. 040 <> 0, если р. 2.1.1 (ст. 131 - ст. 141) - р. 2.1.2 ст. 161 - р. 1.1 ст. 020 <= 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.3");
            }
            else
            {
                // Same five-row gate as 1.2: р. 1.1 ст. 040 and 020, р. 2.1.1 ст. 131 and 141, р.
                // 2.1.2 ст. 161.
                AddNotExecuteResult(checkResult, "1.3");
            }

            //1.4
            if (decl.Строка050Раздел11 != null && decl.Строка020Раздел11 != null && decl.Строка131Раздел211 != null
                && decl.Строка141Раздел211 != null && decl.Строка161Раздел212 != null)
            {
                // eq is the same expression as the sum in 1.2 and 1.3 and is used only to choose
                // the case.
                var eq =
                    decl.Строка131Раздел211 - decl.Строка141Раздел211 - decl.Строка161Раздел212 - decl.Строка020Раздел11;
                // Strictly negative; a zero sum belongs to 1.2 and 1.3, so 050 is not checked
                // then.
                if (eq < 0L)
                {
                    // This repeats the value of eq. 050 must hold the negative value itself.
                    // Example: 131 = 100, 141 = 0, 161 = 0, 020 = 300 gives -200, so 050 must be
                    // -200.
                    var sum = decl.Строка131Раздел211 - decl.Строка141Раздел211 - decl.Строка161Раздел212 - decl.Строка020Раздел11;
                    // The comparison is against the signed value, so a positive figure in 050 for
                    // a negative sum is an error.
                    if (decl.Строка050Раздел11 == sum)
                        AddSuccessResult(checkResult, "1.4", "р. 1.1 ст. 050 = р. 2.1.1 ст. 131 - р. 2.1.1 ст. 141 - р. 2.1.2 ст. 161 - р. 1.1 ст. 020, если р. 2.1.1 ст. 131 - р. 2.1.1 ст. 141 - р. 2.1.2 ст. 161 - р. 1.1 ст. 020 < 0");
                    else
                        AddErrorResult(checkResult, "1.4", "р. 1.1 ст. 050 <> р. 2.1.1 ст. 131 - р. 2.1.1 ст. 141 - р. 2.1.2 ст. 161 - р. 1.1 ст. 020, если р. 2.1.1 ст. 131 - р. 2.1.1 ст. 141 - р. 2.1.2 ст. 161 - р. 1.1 ст. 020 < 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.4");
            }
            else
            {
                // Here 050 takes the place that 040 holds in the gates of 1.2 and 1.3, so an empty
                // 050 skips 1.4 even when the sum is negative.
                AddNotExecuteResult(checkResult, "1.4");
            }

            //1.5
            //первая часть
            if (decl.Строка070Раздел11 != null && decl.Строка132Раздел211 != null && decl.Строка142Раздел211 != null && decl.Строка162Раздел212 != null
                && decl.Строка020Раздел11 != null && (decl.Строка040Раздел11 != null || decl.Строка050Раздел11 != null))
            {
                // ?? takes 040 when it is filled and falls back to 050 only when 040 is null. If
                // both are filled, 050 takes no part in the sum. Example: 132 = 1 000, 142 = 100,
                // 162 = 0, 020 = 300, 040 = 200 gives 400, so 070 must be 400.
                var sum =
                    decl.Строка132Раздел211 - decl.Строка142Раздел211 - decl.Строка162Раздел212 - decl.Строка020Раздел11 - (decl.Строка040Раздел11 ?? decl.Строка050Раздел11);
                // Includes zero; negative sums go to the second part below, reported as 1.6, and
                // to 1.7.
                if (sum >= 0L)
                {
                    // Since 1.4 expects 050 to be negative, subtracting 050 when 040 is null adds
                    // its magnitude: 050 = -200 raises the sum by 200.
                    if (decl.Строка070Раздел11 == sum)
                        AddSuccessResult(checkResult, "1.5", "р. 1.1 ст. 070 = р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050, если р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 => 0");
                    else
                        AddErrorResult(checkResult, "1.5", "р. 1.1 ст. 070 <> р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050, если р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 => 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.5");
            }
            else
            {
                // Reached when any of 070, 132, 142, 162 or 020 is null, or when 040 and 050 are
                // both null.
                AddNotExecuteResult(checkResult, "1.5");
            }

            //вторая часть
            if (decl.Строка070Раздел11 != null && decl.Строка132Раздел211 != null && decl.Строка142Раздел211 != null && decl.Строка162Раздел212 != null
                && decl.Строка020Раздел11 != null && (decl.Строка040Раздел11 != null || decl.Строка050Раздел11 != null))
            {
                // The second part reports under id 1.6 and uses the same sum as 1.5. A sum of 0
                // runs both and expects 070 = 0.
                var sum =
                    decl.Строка132Раздел211 - decl.Строка142Раздел211 - decl.Строка162Раздел212 - decl.Строка020Раздел11 - (decl.Строка040Раздел11 ?? decl.Строка050Раздел11);
                // Same expression as the first part, with only the test changed; a sum of exactly
                // 0 satisfies both tests.
                if (sum <= 0L)
                {
                    // Example: 132 = 500, 142 = 0, 162 = 0, 020 = 300, 040 = 400 gives -200, so
                    // 070 must be 0, and 1.7 expects 080 = -200.
                    if (decl.Строка070Раздел11 == 0L)
                        AddSuccessResult(checkResult, "1.6", "р. 1.1 ст. 070 = 0, если р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 <= 0");
                    else
                        AddErrorResult(checkResult, "1.6", "р. 1.1 ст. 070 <> 0, если р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 <= 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.6");
            }
            else
            {
                // This not-executed entry is labelled 1.6, matching the success and error entries
                // of the second part rather than the 1.5 heading.
                AddNotExecuteResult(checkResult, "1.6");
            }

            //1.7
            if (decl.Строка080Раздел11 != null && decl.Строка020Раздел11 != null
                && (decl.Строка040Раздел11 != null || decl.Строка050Раздел11 != null) && decl.Строка132Раздел211 != null && decl.Строка142Раздел211 != null
                && decl.Строка162Раздел212 != null)
            {
                // The sum matches 1.5. Only a negative result runs here, and 080 must carry it
                // with its sign.
                var sum =
                    decl.Строка132Раздел211 - decl.Строка142Раздел211 - decl.Строка162Раздел212 - decl.Строка020Раздел11 - (decl.Строка040Раздел11 ?? decl.Строка050Раздел11);
                // Strictly below zero; a zero sum is handled only by the two parts above.
                if (sum < 0L)
                {
                    // On this path sum is negative, so a zero or positive 080 cannot pass.
                    if (decl.Строка080Раздел11 == sum)
                        AddSuccessResult(checkResult, "1.7", "р. 1.1 ст. 080 = р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050, если р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 < 0");
                    else
                        AddErrorResult(checkResult, "1.7", "р. 1.1 ст. 080 <> р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050, если р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142 - р. 2.1.2 ст. 162 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 < 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.7");
            }
            else
            {
                // The gate differs from that of 1.5 only in needing 080 instead of 070; an empty
                // 080 skips this rule.
                AddNotExecuteResult(checkResult, "1.7");
            }

            //1.8
            if (decl.Строка100Раздел11 != null && decl.Строка133Раздел211 != null && decl.Строка143Раздел211 != null
                && decl.Строка163Раздел212 != null && decl.Строка020Раздел11 != null
                && (decl.Строка040Раздел11 != null || decl.Строка050Раздел11 != null) && (decl.Строка070Раздел11 != null
                || decl.Строка080Раздел11 != null))
            {
                // Each pair adds one term: 040, else 050, and 070, else 080, with the later row
                // used only when the earlier is null. Example: 133 = 2 000, 143 = 200, 163 = 0,
                // 020 = 300, 040 = 200, 070 = 400 gives 900, so 100 must be 900.
                var sum =
                    decl.Строка133Раздел211 - decl.Строка143Раздел211 - decl.Строка163Раздел212 - decl.Строка020Раздел11 -
                    (decl.Строка040Раздел11 ?? decl.Строка050Раздел11) - (decl.Строка070Раздел11 ?? decl.Строка080Раздел11);
                // Includes zero; 1.9 and 1.10 cover the non-positive and the negative cases with
                // the same sum.
                if (sum >= 0L)
                {
                    // If 070 is null, 080 is subtracted with its sign; with 1.7 expecting a
                    // negative 080, that adds its magnitude, as 050 does in 1.5.
                    if (decl.Строка100Раздел11 == sum)
                        AddSuccessResult(checkResult, "1.8", "р. 1.1 ст. 100 = р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080, если р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 => 0");
                    else
                        AddErrorResult(checkResult, "1.8", "р. 1.1 ст. 100 <> р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080, если р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 => 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.8");
            }
            else
            {
                // Reached when 100, 133, 143, 163 or 020 is null, or when either pair 040/050 or
                // 070/080 has no filled row.
                AddNotExecuteResult(checkResult, "1.8");
            }

            //1.9
            if (decl.Строка100Раздел11 != null && decl.Строка133Раздел211 != null && decl.Строка143Раздел211 != null
                && decl.Строка163Раздел212 != null && decl.Строка020Раздел11 != null
                && (decl.Строка040Раздел11 != null || decl.Строка050Раздел11 != null) && (decl.Строка070Раздел11 != null
                || decl.Строка080Раздел11 != null))
            {
                // Same sum as 1.8. A sum of 0 runs both 1.8 and 1.9.
                var sum =
                    decl.Строка133Раздел211 - decl.Строка143Раздел211 - decl.Строка163Раздел212 - decl.Строка020Раздел11 -
                    (decl.Строка040Раздел11 ?? decl.Строка050Раздел11) - (decl.Строка070Раздел11 ?? decl.Строка080Раздел11);
                // Recomputes the 1.8 sum; at exactly 0 both 1.8 and 1.9 expect 100 = 0.
                if (sum <= 0L)
                {
                    // Example: 133 = 500, 143 = 0, 163 = 0, 020 = 300, 040 = 200, 070 = 100 gives
                    // -100, so 100 must be 0, and 1.10 expects 110 = -100.
                    if (decl.Строка100Раздел11 == 0L)
                        AddSuccessResult(checkResult, "1.9", "р. 1.1 ст. 100 = 0, если р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 <= 0");
                    else
                        AddErrorResult(checkResult, "1.9", "р. 1.1 ст. 100 <> 0, если р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 <= 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.9");
            }
            else
            {
                // Same gate as 1.8; this entry means a missing row, not a failed relation.
                AddNotExecuteResult(checkResult, "1.9");
            }

            //1.10
            if (decl.Строка110Раздел11 != null && decl.Строка020Раздел11 != null
                && (decl.Строка040Раздел11 != null || decl.Строка050Раздел11 != null) && (decl.Строка070Раздел11 != null
                || decl.Строка080Раздел11 != null) && decl.Строка133Раздел211 != null && decl.Строка143Раздел211 != null
                && decl.Строка163Раздел212 != null)
            {
                // Same sum as 1.8. Only a negative result runs here, and 110 must carry it with
                // its sign.
                var sum =
                    decl.Строка133Раздел211 - decl.Строка143Раздел211 - decl.Строка163Раздел212 - decl.Строка020Раздел11 -
                    (decl.Строка040Раздел11 ?? decl.Строка050Раздел11) - (decl.Строка070Раздел11 ?? decl.Строка080Раздел11);
                // Strictly negative; at zero this rule is skipped while 1.8 and 1.9 both run.
                if (sum < 0L)
                {
                    // The match is against the signed value, so 110 filled with the absolute
                    // amount fails.
                    if (decl.Строка110Раздел11 == sum)
                        AddSuccessResult(checkResult, "1.10", "р. 1.1 ст. 110 = р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080, если р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 < 0");
                    else
                        AddErrorResult(checkResult, "1.10", "р. 1.1 ст. 110 <> р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080, если р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143 - р. 2.1.2 ст. 163 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 < 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.10");
            }
            else
            {
                // The gate needs 110 instead of 100; the other rows are those of 1.8.
                AddNotExecuteResult(checkResult, "1.10");
            }

            #endregion

            #region правила 1.11 - 1.20

            //1.11
            if (decl.Строка020Раздел12 != null && decl.Строка270Раздел22 != null)
            {
                // Rows 020 of р. 1.2 and 270 of р. 2.2 must be equal; no sign or range condition
                // applies, so an equal pair of negative values still passes.
                if (decl.Строка020Раздел12 == decl.Строка270Раздел22)
                    AddSuccessResult(checkResult, "1.11", "р. 1.2 ст. 020 = р. 2.2 ст. 270 ");
                else
                    AddErrorResult(checkResult, "1.11", "р. 1.2 ст. 020 <> р. 2.2 ст. 270 ");
            }
            else
            {
                // Reached when either р. 1.2 ст. 020 or р. 2.2 ст. 270 is null.
                AddNotExecuteResult(checkResult, "1.11");
            }

            //1.12
            if (decl.Строка020Раздел12 != null && decl.Строка210Раздел22 != null && decl.Строка220Раздел22 != null)
            {
                // When 210 equals 220, 020 must be 0. Any other pair gives not-executed.
                if (decl.Строка210Раздел22 == decl.Строка220Раздел22)
                {
                    // Example: 210 = 800 and 220 = 800 require 020 = 0; 1.11 separately still
                    // requires 020 to equal 270.
                    if (decl.Строка020Раздел12 == 0L)
                        AddSuccessResult(checkResult, "1.12",
                            "р. 1.2 ст. 020 = 0, если р. 2.2 ст. 210 = р. 2. ст. 220");
                    else
                        AddErrorResult(checkResult, "1.12",
                            "р. 1.2 ст. 020 <> 0, если р. 2.2 ст. 210 = р. 2. ст. 220");
                }
                else
                    AddNotExecuteResult(checkResult, "1.12");
            }
            else
            {
                // Reached when р. 1.2 ст. 020 or р. 2.2 ст. 210 or 220 is null.
                AddNotExecuteResult(checkResult, "1.12");
            }

            //1.13
            if (decl.Строка040Раздел12 != null && decl.Строка271Раздел22 != null && decl.Строка020Раздел12 != null)
            {
                // Example: 271 = 800 and 020 = 300 need 040 = 500. A difference of exactly 0 also
                // satisfies 1.14, so both rules expect 040 = 0.
                var sum = decl.Строка271Раздел22 - decl.Строка020Раздел12;

                // Includes zero; the strictly negative case belongs to 1.15.
                if (sum >= 0L)
                {
                    // 040 must match the signed difference exactly, with no rounding.
                    if (decl.Строка040Раздел12 == sum)
                        AddSuccessResult(checkResult, "1.13", "р. 1.2 ст. 040 = р. 2.2 ст. 271 - р. 1.2 ст. 020, если р. 2.2 ст. 271 - р. 1.2 ст. 020 => 0");
                    else
                        AddErrorResult(checkResult, "1.13", "р. 1.2 ст. 040 <> р. 2.2 ст. 271 - р. 1.2 ст. 020, если р. 2.2 ст. 271 - р. 1.2 ст. 020 => 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.13");
            }
            else
            {
                // Reached when р. 1.2 ст. 040 or 020 or р. 2.2 ст. 271 is null; an empty 040 skips
                // the rule rather than failing it.
                AddNotExecuteResult(checkResult, "1.13");
            }

            //1.14
            if (decl.Строка040Раздел12 != null && decl.Строка271Раздел22 != null && decl.Строка020Раздел12 != null)
            {
                // Same difference as 1.13, recomputed from the same two rows.
                var sum = decl.Строка271Раздел22 - decl.Строка020Раздел12;
                // Includes zero; a positive difference sends this rule to not-executed.
                if (sum <= 0L)
                {
                    // Example: 271 = 100 and 020 = 300 give -200, so 040 must be 0, and 1.15
                    // expects 050 = -200.
                    if (decl.Строка040Раздел12 == 0L)
                        AddSuccessResult(checkResult, "1.14", "р. 1.2 ст. 040 = 0, если если р. 2.2 ст. 271 - р. 1.2 ст. 020 <= 0");
                    else
                        AddErrorResult(checkResult, "1.14", "р. 1.2 ст. 040 <> 0, если если р. 2.2 ст. 271 - р. 1.2 ст. 020 <= 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.14");
            }
            else
            {
                // Same three-row gate as 1.13.
                AddNotExecuteResult(checkResult, "1.14");
            }

            //1.15
            if (decl.Строка050Раздел12 != null && decl.Строка020Раздел12 != null && decl.Строка271Раздел22 != null)
            {
                // 050 must hold the negative value itself. Example: 271 = 100 and 020 = 300 need
                // 050 = -200.
                var sum = decl.Строка271Раздел22 - decl.Строка020Раздел12;
                // Strictly negative; at zero only 1.13 and 1.14 run.
                if (sum < 0L)
                {
                    // sum is negative on this path, so a positive 050 cannot pass.
                    if (decl.Строка050Раздел12 == sum)
                        AddSuccessResult(checkResult, "1.15", "р. 1.2 ст. 050 = р. 2.2 ст. 271 - р. 1.2 ст. 020, если р. 2.2 ст. 271 - р. 1.2 ст. 020 < 0");
                    else
                        AddErrorResult(checkResult, "1.15", "р. 1.2 ст. 050 <> р. 2.2 ст. 271 - р. 1.2 ст. 020, если р. 2.2 ст. 271 - р. 1.2 ст. 020 < 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.15");
            }
            else
            {
                // Reached when р. 1.2 ст. 050 or 020 or р. 2.2 ст. 271 is null.
                AddNotExecuteResult(checkResult, "1.15");
            }

            //1.16
            if (decl.Строка070Раздел12 != null && decl.Строка272Раздел22 != null && decl.Строка020Раздел12 != null
                && (decl.Строка040Раздел12 != null || decl.Строка050Раздел12 != null))
            {
                // Example: 272 = 1 000, 020 = 300, 040 = 200 gives 500, so 070 must be 500. A sum
                // of exactly 0 also runs 1.17.
                var sum = decl.Строка272Раздел22 - decl.Строка020Раздел12 - (decl.Строка040Раздел12 ?? decl.Строка050Раздел12);
                // Compared with the int literal 0 where most rules use 0L; the literal is
                // converted, so the outcome is the same.
                if (sum >= 0)
                {
                    // When 040 is filled, 050 is ignored; when 040 is null, subtracting a negative
                    // 050, as 1.15 expects, adds its magnitude.
                    if (decl.Строка070Раздел12 == sum)
                        AddSuccessResult(checkResult, "1.16", "р. 1.2 ст. 070 = р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 => 0");
                    else
                        AddErrorResult(checkResult, "1.16", "р. 1.2 ст. 070 <> р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 => 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.16");
            }
            else
            {
                // Reached when 070, 272 or 020 is null, or when 040 and 050 are both null.
                AddNotExecuteResult(checkResult, "1.16");
            }

            //1.17
            if (decl.Строка070Раздел12 != null && decl.Строка272Раздел22 != null && decl.Строка020Раздел12 != null
                && (decl.Строка040Раздел12 != null || decl.Строка050Раздел12 != null))
            {
                // Same sum as 1.16: 040 is subtracted, or 050 when 040 is null.
                var sum = decl.Строка272Раздел22 - decl.Строка020Раздел12 - (decl.Строка040Раздел12 ?? decl.Строка050Раздел12);
                // Includes zero, which overlaps 1.16.
                if (sum <= 0L)
                {
                    // Example: 272 = 300, 020 = 300, 040 = 200 gives -200, so 070 must be 0, and
                    // 1.18 expects 080 = -200.
                    if (decl.Строка070Раздел12 == 0L)
                        AddSuccessResult(checkResult, "1.17", "р. 1.2 ст. 070 = 0, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 <= 0");
                    else
                        AddErrorResult(checkResult, "1.17", "р. 1.2 ст. 070 <> 0, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 <= 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.17");
            }
            else
            {
                // Same gate as 1.16.
                AddNotExecuteResult(checkResult, "1.17");
            }

            //1.18
            if (decl.Строка080Раздел12 != null && decl.Строка020Раздел12 != null && (decl.Строка040Раздел12 != null || decl.Строка050Раздел12 != null)
                && decl.Строка272Раздел22 != null)
            {
                // A negative sum must appear in 080 with its sign. Example: 272 = 300, 020 = 300,
                // 040 = 200 gives -200.
                var sum = decl.Строка272Раздел22 - decl.Строка020Раздел12 - (decl.Строка040Раздел12 ?? decl.Строка050Раздел12);

                // Strictly negative; compared with the int literal 0, as in 1.16.
                if (sum < 0)
                {
                    // Exact match of 080 against the negative sum, sign included.
                    if (decl.Строка080Раздел12 == sum)
                        AddSuccessResult(checkResult, "1.18", "р. 1.2 ст. 080 = р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 < 0");
                    else
                        AddErrorResult(checkResult, "1.18", "р. 1.2 ст. 080 <> р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 < 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.18");
            }
            else
            {
                // Reached when 080, 020 or 272 is null, or when 040 and 050 are both null.
                AddNotExecuteResult(checkResult, "1.18");
            }

            //1.19
            if (decl.Строка100Раздел12 != null && decl.Строка273Раздел22 != null && decl.Строка020Раздел12 != null
                && (decl.Строка040Раздел12 != null || decl.Строка050Раздел12 != null) &&
                (decl.Строка070Раздел12 != null || decl.Строка080Раздел12 != null) && decl.Строка280Раздел22 != null)
            {
                // Each ?? takes the first filled row of its pair; the gate guarantees at least one
                // filled row in each pair, so sum is not null.
                var sum = decl.Строка273Раздел22 - decl.Строка020Раздел12 - (decl.Строка040Раздел12 ?? decl.Строка050Раздел12)
                          - (decl.Строка070Раздел12 ?? decl.Строка080Раздел12);
                // Includes zero. Unlike 1.20, this rule also needs р. 2.2 ст. 280 in its gate.
                if (sum >= 0L)
                {
                    // 1.19 needs both a sum >= 0 and 273 >= 280; each failed condition gives
                    // not-executed. Example: 273 = 1 200, 280 = 700, 020 = 500, 040 = 100, 070 =
                    // 200 gives 400, so 100 must be 400.
                    if (decl.Строка273Раздел22 >= decl.Строка280Раздел22)
                    {
                        // 280 takes part only in the condition above; the expected value for 100
                        // is the signed sum alone.
                        if (decl.Строка100Раздел12 == sum)
                            AddSuccessResult(checkResult, "1.19", "р. 1.2 ст. 100 = р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 => 0 и р. 2.2 ст. 273 => р. 2.2 ст. 280");
                        else
                            AddErrorResult(checkResult, "1.19", "р. 1.2 ст. 100 <> р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 => 0 и р. 2.2 ст. 273 => р. 2.2 ст. 280");
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.19");
                }
                else
                    AddNotExecuteResult(checkResult, "1.19");
            }
            else
            {
                // Reached when 100, 273, 020 or 280 is null, or when either pair 040/050 or
                // 070/080 has no filled row.
                AddNotExecuteResult(checkResult, "1.19");
            }

            //1.20
            if (decl.Строка100Раздел12 != null && decl.Строка273Раздел22 != null && decl.Строка020Раздел12 != null
                && (decl.Строка040Раздел12 != null || decl.Строка050Раздел12 != null)
                && (decl.Строка070Раздел12 != null || decl.Строка080Раздел12 != null))
            {
                // Same sum as 1.19: 040, else 050, and 070, else 080, are subtracted. Missing both
                // values of a pair gives not-executed.
                var sum = decl.Строка273Раздел22 - decl.Строка020Раздел12 - (decl.Строка040Раздел12 ?? decl.Строка050Раздел12) -
                          (decl.Строка070Раздел12 ?? decl.Строка080Раздел12);
                // Includes zero, where 1.19 may run too; 280 plays no part in 1.20.
                if (sum <= 0)
                {
                    // Example: 273 = 500, 020 = 500, 040 = 100, 070 = 0 gives -100, so 100 must be
                    // 0.
                    if (decl.Строка100Раздел12 == 0L)
                        AddSuccessResult(checkResult, "1.20", "р. 1.2 ст. 100 = 0, если р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 <= 0");
                    else
                        AddErrorResult(checkResult, "1.20", "р. 1.2 ст. 100 <> 0, если р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 <= 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.20");
            }
            else
            {
                // This gate lacks 280, so 1.20 can still run when 1.19 is skipped for an empty
                // 280.
                AddNotExecuteResult(checkResult, "1.20");
            }

            #endregion

            #region правила 1.21 - 1.31.12
            //1.21
            if (decl.Строка110Раздел12 != null && decl.Строка020Раздел12 != null && (decl.Строка040Раздел12 != null ||
                 decl.Строка050Раздел12 != null) && (decl.Строка070Раздел12 != null || decl.Строка080Раздел12 != null) &&
                decl.Строка273Раздел22 != null && decl.Строка280Раздел22 != null)
            {
                // Same expression as in 1.19 and 1.20.
                var sum = decl.Строка273Раздел22 - decl.Строка020Раздел12 - (decl.Строка040Раздел12 ?? decl.Строка050Раздел12) -
                          (decl.Строка070Раздел12 ?? decl.Строка080Раздел12);
                // The first form needs both a negative sum and 273 >= 280. When 273 < 280, the
                // second form is tried instead. A sum >= 0 with 273 >= 280 ends as not executed.
                if (sum < 0L && decl.Строка273Раздел22 >= decl.Строка280Раздел22)
                {
                    // Example: 273 = 700, 280 = 700, 020 = 500, 040 = 100, 070 = 200 gives -100
                    // with 273 >= 280, so 110 must be -100.
                    if (decl.Строка110Раздел12 == sum)
                        AddSuccessResult(checkResult, "1.21", "р. 1.2 ст. 110 = р. 2. ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2. ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 < 0 и р. 2.2 ст. 273 => р. 2.2 ст. 280");
                    else
                        AddErrorResult(checkResult, "1.21", "р. 1.2 ст. 110 <> р. 2. ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2. ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 < 0 и р. 2.2 ст. 273 => р. 2.2 ст. 280");
                }
                else if (decl.Строка273Раздел22 < decl.Строка280Раздел22)
                {
                    // This threshold takes 050 and 080 by magnitude: 040 or |050|, plus 070 or
                    // |080|. The ?? 0L inside is never used, because the outer test already
                    // requires one value of each pair. Example: 020 = 500, 040 null, 050 = -200,
                    // 070 = 100 gives 500 + 200 + 100 = 800, and this must exceed 280.
                    if (decl.Строка020Раздел12 + (decl.Строка040Раздел12 ?? Math.Abs(decl.Строка050Раздел12 ?? 0L)) +
                        (decl.Строка070Раздел12 ?? Math.Abs(decl.Строка080Раздел12 ?? 0L)) > decl.Строка280Раздел22)
                    {
                        // The expected 110 here starts from 280, not 273. It subtracts the chosen
                        // 040/050 and 070/080 values as they stand, without Math.Abs. Example: 273
                        // = 600, 280 = 700, 020 = 500, 040 = 150, 070 = 100 passes the threshold
                        // (750 > 700), so 110 must be 700 - 750 = -50.
                        if (decl.Строка110Раздел12 ==
                            (decl.Строка280Раздел22 - decl.Строка020Раздел12 - (decl.Строка040Раздел12 ?? decl.Строка050Раздел12)
                             - (decl.Строка070Раздел12 ?? decl.Строка080Раздел12)))
                            AddSuccessResult(checkResult, "1.21",
                                "р. 1.2 ст. 110 = р. 2.2 ст. 280- р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 273 < р. 2.2 ст. 280 и р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080 > р. 2.2 ст. 280");

                        else
                            AddErrorResult(checkResult, "1.21",
                                "р. 1.2 ст. 110 <> р. 2.2 ст. 280- р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 273 < р. 2.2 ст. 280 и р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080 > р. 2.2 ст. 280");
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.21");
                }
                else
                    AddNotExecuteResult(checkResult, "1.21");
            }
            else
            {
                // Reached when 110, 020, 273 or 280 is null, or when either pair 040/050 or
                // 070/080 has no filled row.
                AddNotExecuteResult(checkResult, "1.21");
            }

            //1.22
            if (decl.Строка120Раздел12 != null && decl.Строка280Раздел22 != null && decl.Строка020Раздел12 != null &&
                (decl.Строка040Раздел12 != null || decl.Строка050Раздел12 != null) && (decl.Строка070Раздел12 != null ||
                                                                                    decl.Строка080Раздел12 != null) &&
                decl.Строка273Раздел22 != null)
            {
                // 1.22 runs only when 280 exceeds both 273 and 020 + (040 or |050|) + (070 or
                // |080|). Example: 280 = 1 000, 273 = 600, 020 = 500, 040 = 100, 070 = 200 gives a
                // threshold of 800, so 120 must be 1 000 - 800 = 200. A threshold equal to 280 is
                // not executed.
                if (decl.Строка280Раздел22 > decl.Строка273Раздел22)
                {
                    // The second form of 1.21 needs this threshold above 280, and 1.22 needs it
                    // below 280, so at most one of them runs when 280 > 273; at equality neither
                    // runs.
                    if (decl.Строка280Раздел22 >
                        (decl.Строка020Раздел12 + (decl.Строка040Раздел12 ?? Math.Abs(decl.Строка050Раздел12 ?? 0L)) +
                         (decl.Строка070Раздел12 ?? Math.Abs(decl.Строка080Раздел12 ?? 0L))))
                    {
                        // Example with 050: 280 = 1 000, 273 = 600, 020 = 500, 040 null, 050 =
                        // -100, 070 = 200 gives a threshold of 800, and 120 must be 1 000 - 500 +
                        // 100 - 200 = 400.
                        if (decl.Строка120Раздел12 ==
                            decl.Строка280Раздел22 - decl.Строка020Раздел12 - (decl.Строка040Раздел12 ?? decl.Строка050Раздел12)
                            - (decl.Строка070Раздел12 ?? decl.Строка080Раздел12))
                            AddSuccessResult(checkResult, "1.22", "р. 1.2 ст. 120 = р. 2.2 ст. 280 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 280 > р. 2.2 ст. 273 и р. 2.2 ст. 280 > р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080");
                        else
                            AddErrorResult(checkResult, "1.22", "р. 1.2 ст. 120 <> р. 2.2 ст. 280 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 280 > р. 2.2 ст. 273 и р. 2.2 ст. 280 > р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080");
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.22");
                }
                else
                    AddNotExecuteResult(checkResult, "1.22");
            }
            else
            {
                // Reached when 120, 280, 020 or 273 is null, or when either pair 040/050 or
                // 070/080 has no filled row.
                AddNotExecuteResult(checkResult, "1.22");
            }

            //1.23
            if (decl.СумНалПУ_НП != null && decl.СумНалПУ_НП.РасчНал1 != null)
            {
                // 102 must be exactly "1" or "2". Null, empty, padded or any other text is an
                // error, not a skip. The rule runs only when СумНалПУ_НП and its РасчНал1 are
                // present.
                if (!string.IsNullOrEmpty(decl.Строка102Раздел211) &&
                    (decl.Строка102Раздел211 == "1" || decl.Строка102Раздел211 == "2"))
                    AddSuccessResult(checkResult, "1.23", "р. 2.1.1 ст. 102 = \"1\" или \"2\"");
                else
                    AddErrorResult(checkResult, "1.23", "р. 2.1.1 ст. 102 <> \"1\" или \"2\"");
            }
            else
            {
                // Reached when the СумНалПУ_НП object or its РасчНал1 part is null; only then is
                // 102 left untested.
                AddNotExecuteResult(checkResult, "1.23");
            }

            //1.24
            if (decl.Строка130Раздел211 != null && decl.Строка110Раздел211 != null)
            {
                // The rate row is tested in a nested if, so a missing rate and a missing 130 or
                // 110 both end in a not-executed 1.24.
                if (decl.Строка120Раздел211 != null)
                {
                    // Halves round away from zero here. Example: 110 = 1 025 and 120 = 6 give
                    // 61.5, so 130 must be 62. 110 = 1 005 gives 60.3, so 130 must be 60.
                    if (decl.Строка130Раздел211 ==
                        Math.Round(decl.Строка110Раздел211.Value*decl.Строка120Раздел211.Value/100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.24", "р. 2.1.1 ст. 130 = р. 2.1.1 ст. 110 x р. 2.1.1 ст. 120 / 100");
                    else
                        AddErrorResult(checkResult, "1.24", "р. 2.1.1 ст. 130 <> р. 2.1.1 ст. 110 x р. 2.1.1 ст. 120 / 100");
                }
                else
                    AddNotExecuteResult(checkResult, "1.24");
            }
            else
            {
                // Reached when р. 2.1.1 ст. 130 or 110 is null.
                AddNotExecuteResult(checkResult, "1.24");
            }

            //1.25
            if (decl.Строка131Раздел211 != null && decl.Строка111Раздел211 != null)
            {
                // Same nesting as 1.24: a missing rate 121 gives not-executed.
                if (decl.Строка121Раздел211 != null)
                {
                    // Halves round away from zero, as in 1.24. 61.5 becomes 62, and 62.5 becomes
                    // 63. 131 is checked against that result.
                    if (decl.Строка131Раздел211 ==
                        Math.Round(decl.Строка111Раздел211.Value * decl.Строка121Раздел211.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.25", "р. 2.1.1 ст. 131 = р. 2.1.1 ст. 111 x р. 2.1.1 ст. 121 / 100");
                    else
                        AddErrorResult(checkResult, "1.25", "р. 2.1.1 ст. 131 <> р. 2.1.1 ст. 111 x р. 2.1.1 ст. 121 / 100");
                }
                else
                    AddNotExecuteResult(checkResult, "1.25");
            }
            else
            {
                // Reached when р. 2.1.1 ст. 131 or 111 is null.
                AddNotExecuteResult(checkResult, "1.25");
            }

            //1.26
            if (decl.Строка132Раздел211 != null && decl.Строка112Раздел211 != null)
            {
                // Rate row 122 is checked on its own; null gives not-executed.
                if (decl.Строка122Раздел211 != null)
                {
                    // Halves round away from zero, as in 1.24.
                    if (decl.Строка132Раздел211 ==
                        Math.Round(decl.Строка112Раздел211.Value * decl.Строка122Раздел211.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.26", "р. 2.1.1 ст. 132 = р. 2.1.1 ст. 112 x р. 2.1.1 ст. 122 / 100");
                    else
                        AddErrorResult(checkResult, "1.26", "р. 2.1.1 ст. 132 <> р. 2.1.1 ст. 112 x р. 2.1.1 ст. 122 / 100");
                }
                else
                    AddNotExecuteResult(checkResult, "1.26");
            }
            else
            {
                // Reached when р. 2.1.1 ст. 132 or 112 is null.
                AddNotExecuteResult(checkResult, "1.26");
            }

            //1.27
            if (decl.Строка133Раздел211 != null && decl.Строка113Раздел211 != null)
            {
                // Rate row 123 is checked on its own; null gives not-executed.
                if (decl.Строка123Раздел211 != null)
                {
                    // Halves round away from zero, as in 1.24.
                    if (decl.Строка133Раздел211 ==
                        Math.Round(decl.Строка113Раздел211.Value * decl.Строка123Раздел211.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.27", "р. 2.1.1 ст. 133 = р. 2.1.1 ст. 113 x р. 2.1.1 ст. 123 / 100");
                    else
                        AddErrorResult(checkResult, "1.27", "р. 2.1.1 ст. 133 <> р. 2.1.1 ст. 113 x р. 2.1.1 ст. 123 / 100");
                }
                else
                    AddNotExecuteResult(checkResult, "1.27");
            }
            else
            {
                // Reached when р. 2.1.1 ст. 133 or 113 is null.
                AddNotExecuteResult(checkResult, "1.27");
            }

            //1.28
            if (decl.Строка140Раздел211 != null && decl.Строка130Раздел211 != null &&
                !string.IsNullOrEmpty(decl.Строка102Раздел211))
            {
                // The sign in 102 sets the limit. With "1", 140 may be at most half of 130; with
                // "2", at most all of 130. Any other value gives not-executed here, while 1.23
                // reports it as an error. Example: 130 = 1 000 with sign "1" allows 140 up to 500.
                if (decl.Строка102Раздел211 == "1")
                {
                    // Example: 130 = 1 000 and 140 = 600 is an error under sign "1" but passes
                    // under sign "2".
                    if (decl.Строка140Раздел211 <= decl.Строка130Раздел211/2)
                        AddSuccessResult(checkResult, "1.28",
                            "р. 2.1.1 ст. 140 <= р. 2.1.1 ст. 130 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                    else
                        AddErrorResult(checkResult, "1.28",
                            "р. 2.1.1 ст. 140 > р. 2.1.1 ст. 130 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                }
                else if (decl.Строка102Раздел211 == "2")
                {
                    // Under sign "2", 140 may equal all of 130.
                    if (decl.Строка140Раздел211 <= decl.Строка130Раздел211)
                        AddSuccessResult(checkResult, "1.28",
                            "р. 2.1.1 ст. 140 <= р. 2.1.1 ст. 130, если р. 2.1.1 ст. 102 = \"2\"");
                    else
                        AddErrorResult(checkResult, "1.28",
                            "р. 2.1.1 ст. 140 > р. 2.1.1 ст. 130, если р. 2.1.1 ст. 102 = \"2\"");
                }
                else
                    AddNotExecuteResult(checkResult, "1.28");
            }
            else
            {
                // Reached when 140 or 130 is null, or when 102 is null or empty.
                AddNotExecuteResult(checkResult, "1.28");
            }

            //1.29
            if (decl.Строка141Раздел211 != null && decl.Строка131Раздел211 != null &&
                !string.IsNullOrEmpty(decl.Строка102Раздел211))
            {
                // Same limit rule as 1.28, for rows 141 and 131.
                if (decl.Строка102Раздел211 == "1")
                {
                    // Sign "1" caps 141 at half of 131; example: 131 = 800 allows 141 up to 400.
                    if (decl.Строка141Раздел211 <= decl.Строка131Раздел211/2)
                        AddSuccessResult(checkResult, "1.29",
                            "р. 2.1.1 ст. 141 <= р. 2.1.1 ст. 131 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                    else
                        AddErrorResult(checkResult, "1.29",
                            "р. 2.1.1 ст. 141 > р. 2.1.1 ст. 131 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                }
                else if (decl.Строка102Раздел211 == "2")
                {
                    // Sign "2" caps 141 at the full 131.
                    if (decl.Строка141Раздел211 <= decl.Строка131Раздел211)
                        AddSuccessResult(checkResult, "1.29",
                            "р. 2.1.1 ст. 141 <= р. 2.1.1 ст. 131, если р. 2.1.1 ст. 102 = \"2\"");
                    else
                        AddErrorResult(checkResult, "1.29",
                            "р. 2.1.1 ст. 141 > р. 2.1.1 ст. 131, если р. 2.1.1 ст. 102 = \"2\"");
                }
                else
                    AddNotExecuteResult(checkResult, "1.29");
            }
            else
            {
                // Reached when 141 or 131 is null, or when 102 is null or empty.
                AddNotExecuteResult(checkResult, "1.29");
            }

            //1.30
            if (decl.Строка142Раздел211 != null && decl.Строка132Раздел211 != null &&
                !string.IsNullOrEmpty(decl.Строка102Раздел211))
            {
                // Same limit rule as 1.28, for rows 142 and 132.
                if (decl.Строка102Раздел211 == "1")
                {
                    // Sign "1": 142 may be at most half of 132.
                    if (decl.Строка142Раздел211 <= decl.Строка132Раздел211/2)
                        AddSuccessResult(checkResult, "1.30",
                            "р. 2.1.1 ст. 142 <= р. 2.1.1 ст. 132 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                    else
                        AddErrorResult(checkResult, "1.30",
                            "р. 2.1.1 ст. 142 > р. 2.1.1 ст. 132 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                }
                else if (decl.Строка102Раздел211 == "2")
                {
                    // Sign "2": 142 may be at most all of 132.
                    if (decl.Строка142Раздел211 <= decl.Строка132Раздел211)
                        AddSuccessResult(checkResult, "1.30",
                            "р. 2.1.1 ст. 142 <= р. 2.1.1 ст. 132, если р. 2.1.1 ст. 102 = \"2\"");
                    else
                        AddErrorResult(checkResult, "1.30",
                            "р. 2.1.1 ст. 142 > р. 2.1.1 ст. 132, если р. 2.1.1 ст. 102 = \"2\"");
                }
                else
                    AddNotExecuteResult(checkResult, "1.30");
            }
            else
            {
                // Reached when 142 or 132 is null, or when 102 is null or empty.
                AddNotExecuteResult(checkResult, "1.30");
            }

            //1.31
            if (decl.Строка143Раздел211 != null && decl.Строка133Раздел211 != null &&
                !string.IsNullOrEmpty(decl.Строка102Раздел211))
            {
                // Same limit rule as 1.28, for rows 143 and 133.
                if (decl.Строка102Раздел211 == "1")
                {
                    // Sign "1": 143 may be at most half of 133.
                    if (decl.Строка143Раздел211 <= decl.Строка133Раздел211/2)
                        AddSuccessResult(checkResult, "1.31",
                            "р. 2.1.1 ст. 143 <= р. 2.1.1 ст. 133 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                    else
                        AddErrorResult(checkResult, "1.31",
                            "р. 2.1.1 ст. 143 > р. 2.1.1 ст. 133 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                }
                else if (decl.Строка102Раздел211 == "2")
                {
                    // Sign "2": 143 may be at most all of 133.
                    if (decl.Строка143Раздел211 <= decl.Строка133Раздел211)
                        AddSuccessResult(checkResult, "1.31",
                            "р. 2.1.1 ст. 143 <= р. 2.1.1 ст. 133, если р. 2.1.1 ст. 102 = \"2\"");
                    else
                        AddErrorResult(checkResult, "1.31",
                            "р. 2.1.1 ст. 143 > р. 2.1.1 ст. 133, если р. 2.1.1 ст. 102 = \"2\"");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31");
            }
            else
            {
                // Reached when 143 or 133 is null, or when 102 is null or empty.
                AddNotExecuteResult(checkResult, "1.31");
            }

            //1.31.1
            if (decl.Строка130Раздел212 != null && decl.Строка110Раздел212 != null)
            {
                if (decl.Строка120Раздел211 != null)
                {
                    // The amount in р. 2.1.2 is checked against the rate taken from р. 2.1.1 ст.
                    // 120. A missing rate gives not-executed even when 110 and 130 of р. 2.1.2 are
                    // filled.
                    if (decl.Строка130Раздел212 ==
                        Math.Round(decl.Строка110Раздел212.Value * decl.Строка120Раздел211.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.31.1", "р. 2.1.2 ст. 130 = р. 2.1.2 ст. 110 x р. 2.1.1 ст. 120 / 100");
                    else
                        AddErrorResult(checkResult, "1.31.1", "р. 2.1.2 ст. 130 <> р. 2.1.2 ст. 110 x р. 2.1.1 ст. 120 / 100");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.1");
            }
            else
            {
                // Reached when р. 2.1.2 ст. 130 or 110 is null; the rate from р. 2.1.1 is tested
                // only after these.
                AddNotExecuteResult(checkResult, "1.31.1");
            }

            //1.31.2
            if (decl.Строка131Раздел212 != null && decl.Строка111Раздел212 != null)
            {
                if (decl.Строка121Раздел211 != null)
                {
                    // Uses the rate from р. 2.1.1 ст. 121; halves round away from zero, as in 1.24.
                    if (decl.Строка131Раздел212 ==
                        Math.Round(decl.Строка111Раздел212.Value * decl.Строка121Раздел211.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.31.2", "р. 2.1.2 ст. 131 = р. 2.1.2 ст. 111 x р. 2.1.1 ст. 121 / 100");
                    else
                        AddErrorResult(checkResult, "1.31.2", "р. 2.1.2 ст. 131 <> р. 2.1.2 ст. 111 x р. 2.1.1 ст. 121 / 100");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.2");
            }
            else
            {
                // Reached when р. 2.1.2 ст. 131 or 111 is null.
                AddNotExecuteResult(checkResult, "1.31.2");
            }

            //1.31.3
            if (decl.Строка132Раздел212 != null && decl.Строка112Раздел212 != null)
            {
                if (decl.Строка122Раздел211 != null)
                {
                    // Uses the rate from р. 2.1.1 ст. 122; halves round away from zero, as in 1.24.
                    if (decl.Строка132Раздел212 ==
                        Math.Round(decl.Строка112Раздел212.Value * decl.Строка122Раздел211.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.31.3", "р. 2.1.2 ст. 132 = р. 2.1.2 ст. 112 x р. 2.1.1 ст. 122 / 100");
                    else
                        AddErrorResult(checkResult, "1.31.3", "р. 2.1.2 ст. 132 <> р. 2.1.2 ст. 112 x р. 2.1.1 ст. 122 / 100");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.3");
            }
            else
            {
                // Reached when р. 2.1.2 ст. 132 or 112 is null.
                AddNotExecuteResult(checkResult, "1.31.3");
            }

            //1.31.4
            if (decl.Строка133Раздел212 != null && decl.Строка113Раздел212 != null)
            {
                if (decl.Строка123Раздел211 != null)
                {
                    // Uses the rate from р. 2.1.1 ст. 123; halves round away from zero, as in 1.24.
                    if (decl.Строка133Раздел212 ==
                        Math.Round(decl.Строка113Раздел212.Value * decl.Строка123Раздел211.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.31.4", "р. 2.1.2 ст. 133 = р. 2.1.2 ст. 113 x р. 2.1.1 ст. 123 / 100");
                    else
                        AddErrorResult(checkResult, "1.31.4", "р. 2.1.2 ст. 133 <> р. 2.1.2 ст. 113 x р. 2.1.1 ст. 123 / 100");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.4");
            }
            else
            {
                // Reached when р. 2.1.2 ст. 133 or 113 is null.
                AddNotExecuteResult(checkResult, "1.31.4");
            }

            //1.31.5
            if (decl.Строка140Раздел212 != null && decl.Строка130Раздел212 != null &&
                !string.IsNullOrEmpty(decl.Строка102Раздел211))
            {
                // Same limit rule as 1.28 for р. 2.1.2 rows 140 and 130. The sign still comes from
                // р. 2.1.1 ст. 102.
                if (decl.Строка102Раздел211 == "1")
                {
                    // Example: р. 2.1.2 ст. 130 = 800 under sign "1" allows ст. 140 up to 400.
                    if (decl.Строка140Раздел212 <= decl.Строка130Раздел212/2)
                        AddSuccessResult(checkResult, "1.31.5",
                            "р. 2.1.2 ст. 140 <= р. 2.1.2 ст. 130 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                    else
                        AddErrorResult(checkResult, "1.31.5",
                            "р. 2.1.2 ст. 140 > р. 2.1.2 ст. 130 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                }
                else if (decl.Строка102Раздел211 == "2")
                {
                    // Sign "2" allows 140 up to the full 130 of р. 2.1.2.
                    if (decl.Строка140Раздел212 <= decl.Строка130Раздел212)
                        AddSuccessResult(checkResult, "1.31.5",
                            "р. 2.1.2 ст. 140 <= р. 2.1.2 ст. 130, если р. 2.1.1 ст. 102 = \"2\"");
                    else
                        AddErrorResult(checkResult, "1.31.5",
                            "р. 2.1.2 ст. 140 > р. 2.1.2 ст. 130, если р. 2.1.1 ст. 102 = \"2\"");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.5");
            }
            else
            {
                // Reached when р. 2.1.2 ст. 140 or 130 is null, or when р. 2.1.1 ст. 102 is null
                // or empty.
                AddNotExecuteResult(checkResult, "1.31.5");
            }

            //1.31.6
            if (decl.Строка141Раздел212 != null && decl.Строка131Раздел212 != null &&
                !string.IsNullOrEmpty(decl.Строка102Раздел211))
            {
                // Same limit rule as 1.28 for р. 2.1.2 rows 141 and 131, with the sign from р.
                // 2.1.1.
                if (decl.Строка102Раздел211 == "1")
                {
                    // Sign "1": 141 of р. 2.1.2 at most half of its 131.
                    if (decl.Строка141Раздел212 <= decl.Строка131Раздел212 / 2)
                        AddSuccessResult(checkResult, "1.31.6",
                            "р. 2.1.2 ст. 141 <= р. 2.1.2 ст. 131 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                    else
                        AddErrorResult(checkResult, "1.31.6",
                            "р. 2.1.2 ст. 141 > р. 2.1.2 ст. 131 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                }
                else if (decl.Строка102Раздел211 == "2")
                {
                    // Sign "2": 141 at most the full 131 of р. 2.1.2.
                    if (decl.Строка141Раздел212 <= decl.Строка131Раздел212)
                        AddSuccessResult(checkResult, "1.31.6",
                            "р. 2.1.2 ст. 141 <= р. 2.1.2 ст. 131, если р. 2.1.1 ст. 102 = \"2\"");
                    else
                        AddErrorResult(checkResult, "1.31.6",
                            "р. 2.1.2 ст. 141 > р. 2.1.2 ст. 131, если р. 2.1.1 ст. 102 = \"2\"");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.6");
            }
            else
            {
                // Reached when р. 2.1.2 ст. 141 or 131 is null, or 102 is null or empty.
                AddNotExecuteResult(checkResult, "1.31.6");
            }

            //1.31.7
            if (decl.Строка142Раздел212 != null && decl.Строка132Раздел212 != null &&
                !string.IsNullOrEmpty(decl.Строка102Раздел211))
            {
                // Same limit rule as 1.28 for р. 2.1.2 rows 142 and 132, with the sign from р.
                // 2.1.1.
                if (decl.Строка102Раздел211 == "1")
                {
                    // Sign "1": 142 of р. 2.1.2 at most half of its 132.
                    if (decl.Строка142Раздел212 <= decl.Строка132Раздел212 / 2)
                        AddSuccessResult(checkResult, "1.31.7",
                            "р. 2.1.2 ст. 142 <= р. 2.1.2 ст. 132 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                    else
                        AddErrorResult(checkResult, "1.31.7",
                            "р. 2.1.2 ст. 142 > р. 2.1.2 ст. 132 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                }
                else if (decl.Строка102Раздел211 == "2")
                {
                    // Sign "2": 142 at most the full 132 of р. 2.1.2.
                    if (decl.Строка142Раздел212 <= decl.Строка132Раздел212)
                        AddSuccessResult(checkResult, "1.31.7",
                            "р. 2.1.2 ст. 142 <= р. 2.1.2 ст. 132, если р. 2.1.1 ст. 102 = \"2\"");
                    else
                        AddErrorResult(checkResult, "1.31.7",
                            "р. 2.1.2 ст. 142 > р. 2.1.2 ст. 132, если р. 2.1.1 ст. 102 = \"2\"");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.7");
            }
            else
            {
                // Reached when р. 2.1.2 ст. 142 or 132 is null, or 102 is null or empty.
                AddNotExecuteResult(checkResult, "1.31.7");
            }

            //1.31.8
            if (decl.Строка143Раздел212 != null && decl.Строка133Раздел212 != null &&
                !string.IsNullOrEmpty(decl.Строка102Раздел211))
            {
                // Same limit rule as 1.28 for р. 2.1.2 rows 143 and 133, with the sign from р.
                // 2.1.1.
                if (decl.Строка102Раздел211 == "1")
                {
                    // Sign "1": 143 of р. 2.1.2 at most half of its 133.
                    if (decl.Строка143Раздел212 <= decl.Строка133Раздел212 / 2)
                        AddSuccessResult(checkResult, "1.31.8",
                            "р. 2.1.2 ст. 143 <= р. 2.1.2 ст. 133 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                    else
                        AddErrorResult(checkResult, "1.31.8",
                            "р. 2.1.2 ст. 143 > р. 2.1.2 ст. 133 / 2, если р. 2.1.1 ст. 102 = \"1\"");
                }
                else if (decl.Строка102Раздел211 == "2")
                {
                    // Sign "2": 143 at most the full 133 of р. 2.1.2.
                    if (decl.Строка143Раздел212 <= decl.Строка133Раздел212)
                        AddSuccessResult(checkResult, "1.31.8",
                            "р. 2.1.2 ст. 143 <= р. 2.1.2 ст. 133, если р. 2.1.1 ст. 102 = \"2\"");
                    else
                        AddErrorResult(checkResult, "1.31.8",
                            "р. 2.1.2 ст. 143 > р. 2.1.2 ст. 133, если р. 2.1.1 ст. 102 = \"2\"");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.8");
            }
            else
            {
                // Reached when р. 2.1.2 ст. 143 or 133 is null, or 102 is null or empty.
                AddNotExecuteResult(checkResult, "1.31.8");
            }

            //1.31.9
            if (decl.Строка160Раздел212 != null && decl.Строка130Раздел212 != null && decl.Строка140Раздел212 != null
                && decl.Строка150Раздел212 != null && decl.Строка130Раздел211 != null && decl.Строка140Раздел211 != null)
            {
                // 1.31.9 has two forms, chosen by comparing 130 - 140 of р. 2.1.2 with 150. Below
                // 150, 160 must equal that difference; at or above 150, 160 must equal 150. Either
                // form runs only while 160 stays within 130 - 140 of р. 2.1.1. Example: 130 = 900,
                // 140 = 100, 150 = 1 000 needs 160 = 800; with 150 = 500, 160 must be 500.
                if ((decl.Строка130Раздел212 - decl.Строка140Раздел212) < decl.Строка150Раздел212)
                {
                    // If 160 exceeds 130 - 140 of р. 2.1.1, the rule is reported as not executed
                    // rather than failed.
                    if (decl.Строка160Раздел212 <= decl.Строка130Раздел211 - decl.Строка140Раздел211)
                    {
                        // Example: р. 2.1.2 130 = 900, 140 = 100, 150 = 1 000, with a р. 2.1.1
                        // difference of 2 000, means 160 = 800 passes and 700 fails.
                        if (decl.Строка160Раздел212 ==
                            (decl.Строка130Раздел212 - decl.Строка140Раздел212))
                            AddSuccessResult(checkResult, "1.31.9",
                                "р. 2.1.2 ст. 160 = р. 2.1.2 ст. 130 - р. 2.1.2 ст. 140, если р. 2.1.2 ст. 130 - р. 2.1.2 ст. 140 < р. 2.1.2 ст. 150, и р. 2.1.2 ст. 160 <= р. 2.1.1 ст. 130 - р. 2.1.1 ст. 140");
                        else
                            AddErrorResult(checkResult, "1.31.9",
                                "р. 2.1.2 ст. 160 <> р. 2.1.2 ст. 130 - р. 2.1.2 ст. 140, если р. 2.1.2 ст. 130 - р. 2.1.2 ст. 140 < р. 2.1.2 ст. 150, и р. 2.1.2 ст. 160 <= р. 2.1.1 ст. 130 - р. 2.1.1 ст. 140");
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.31.9");
                }
                else if ((decl.Строка130Раздел212 - decl.Строка140Раздел212) >= decl.Строка150Раздел212)
                {
                    // Same upper bound as in the first form; a 160 above 130 - 140 of р. 2.1.1
                    // gives not-executed in either form.
                    if (decl.Строка160Раздел212 <= decl.Строка130Раздел211 - decl.Строка140Раздел211)
                    {
                        // A difference exactly equal to 150 lands in this form, where 160 must
                        // equal 150 and so the difference as well.
                        if (decl.Строка160Раздел212 == decl.Строка150Раздел212)
                        {
                            // Example: р. 2.1.2 130 = 900, 140 = 100, 150 = 500, with a р. 2.1.1
                            // difference of 2 000, means 160 = 500 passes.
                            AddSuccessResult(checkResult, "1.31.9",
                                "р. 2.1.2 ст. 160 = р. 2.1.2 ст. 150, если р. 2.1.2 ст. 130 - р. 2.1.2 ст. 140 >= р. 2.1.2 ст. 150, и р. 2.1.2 ст. 160 <= р. 2.1.1 ст. 130 - р. 2.1.1 ст. 140");
                        }
                        else
                        {
                            // In the same example, 160 = 800 is an error here, although it matches
                            // the р. 2.1.2 difference.
                            AddErrorResult(checkResult, "1.31.9",
                                "р. 2.1.2 ст. 160 <> р. 2.1.2 ст. 150, если р. 2.1.2 ст. 130 - р. 2.1.2 ст. 140 >= р. 2.1.2 ст. 150, и р. 2.1.2 ст. 160 <= р. 2.1.1 ст. 130 - р. 2.1.1 ст. 140");
                        }
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.31.9");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.9");
            }
            else
            {
                // Reached when any of six rows is null: р. 2.1.2 ст. 160, 130, 140, 150 or р.
                // 2.1.1 ст. 130, 140.
                AddNotExecuteResult(checkResult, "1.31.9");
            }

            //1.31.10
            if (decl.Строка161Раздел212 != null && decl.Строка131Раздел212 != null && decl.Строка141Раздел212 != null
                && decl.Строка151Раздел212 != null && decl.Строка131Раздел211 != null && decl.Строка141Раздел211 != null)
            {
                // Same two-form rule as 1.31.9, for rows 131, 141, 151 and 161.
                if (decl.Строка131Раздел212 - decl.Строка141Раздел212 < decl.Строка151Раздел212)
                {
                    // Upper bound against 131 - 141 of р. 2.1.1; exceeding it gives not-executed.
                    if (decl.Строка161Раздел212 <= decl.Строка131Раздел211 - decl.Строка141Раздел211)
                    {
                        // Example: р. 2.1.2 131 = 600, 141 = 100, 151 = 700 needs 161 = 500,
                        // provided 500 is within the р. 2.1.1 difference.
                        if (decl.Строка161Раздел212 ==
                            (decl.Строка131Раздел212 - decl.Строка141Раздел212))
                            AddSuccessResult(checkResult, "1.31.10",
                                "р. 2.1.2 ст. 161 = р. 2.1.2 ст. 131 - р. 2.1.2 ст. 141, если р. 2.1.2 ст. 131 - р. 2.1.2 ст. 141 < р. 2.1.2 ст. 151, и р. 2.1.2 ст. 161 <= р. 2.1.1 ст. 131 - р. 2.1.1 ст. 141");
                        else
                            AddErrorResult(checkResult, "1.31.10",
                                "р. 2.1.2 ст. 161 <> р. 2.1.2 ст. 131 - р. 2.1.2 ст. 141, если р. 2.1.2 ст. 131 - р. 2.1.2 ст. 141 < р. 2.1.2 ст. 151, и р. 2.1.2 ст. 161 <= р. 2.1.1 ст. 131 - р. 2.1.1 ст. 141");
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.31.10");
                }
                else if (decl.Строка131Раздел212 - decl.Строка141Раздел212 >= decl.Строка151Раздел212)
                {
                    // Same upper bound as the first form of 1.31.10.
                    if (decl.Строка161Раздел212 <= decl.Строка131Раздел211 - decl.Строка141Раздел211)
                    {
                        // Example: р. 2.1.2 131 = 600, 141 = 100, 151 = 300 needs 161 = 300.
                        if (decl.Строка161Раздел212 == decl.Строка151Раздел212)
                        {
                            // A difference equal to 151 lands here, where 161 must equal both.
                            AddSuccessResult(checkResult, "1.31.10",
                                "р. 2.1.2 ст. 161 = р. 2.1.2 ст. 151, если р. 2.1.2 ст. 131 - р. 2.1.2 ст. 141 >= р. 2.1.2 ст. 151, и р. 2.1.2 ст. 161 <= р. 2.1.1 ст. 131 - р. 2.1.1 ст. 141");
                        }
                        else
                        {
                            AddErrorResult(checkResult, "1.31.10",
                                "р. 2.1.2 ст. 161 <> р. 2.1.2 ст. 151, если р. 2.1.2 ст. 131 - р. 2.1.2 ст. 141 >= р. 2.1.2 ст. 151, и р. 2.1.2 ст. 161 <= р. 2.1.1 ст. 131 - р. 2.1.1 ст. 141");
                        }
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.31.10");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.10");
            }
            else
            {
                // Reached when any of р. 2.1.2 ст. 161, 131, 141, 151 or р. 2.1.1 ст. 131, 141 is
                // null.
                AddNotExecuteResult(checkResult, "1.31.10");
            }

            //1.31.11
            if (decl.Строка162Раздел212 != null && decl.Строка132Раздел212 != null && decl.Строка142Раздел212 != null
                && decl.Строка152Раздел212 != null && decl.Строка132Раздел211 != null && decl.Строка142Раздел211 != null)
            {
                // Same two-form rule as 1.31.9, for rows 132, 142, 152 and 162.
                if (decl.Строка132Раздел212 - decl.Строка142Раздел212 < decl.Строка152Раздел212)
                {
                    // Upper bound against 132 - 142 of р. 2.1.1; exceeding it gives not-executed.
                    if (decl.Строка162Раздел212 <= decl.Строка132Раздел211 - decl.Строка142Раздел211)
                    {
                        // Example: р. 2.1.2 132 = 400, 142 = 0, 152 = 1 000 needs 162 = 400.
                        if (decl.Строка162Раздел212 ==
                            (decl.Строка132Раздел212 - decl.Строка142Раздел212))
                            AddSuccessResult(checkResult, "1.31.11",
                                "р. 2.1.2 ст. 162 = р. 2.1.2 ст. 132 - р. 2.1.2 ст. 142, если р. 2.1.2 ст. 132 - р. 2.1.2 ст. 142 < р. 2.1.2 ст. 152, и р. 2.1.2 ст. 162 <= р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142");
                        else
                            AddErrorResult(checkResult, "1.31.11",
                                "р. 2.1.2 ст. 162 <> р. 2.1.2 ст. 132 - р. 2.1.2 ст. 142, если р. 2.1.2 ст. 132 - р. 2.1.2 ст. 142 < р. 2.1.2 ст. 152, и р. 2.1.2 ст. 162 <= р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142");
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.31.11");
                }
                else if (decl.Строка132Раздел212 - decl.Строка142Раздел212 >= decl.Строка152Раздел212)
                {
                    // Same upper bound as the first form of 1.31.11.
                    if (decl.Строка162Раздел212 <= decl.Строка132Раздел211 - decl.Строка142Раздел211)
                    {
                        // Example: р. 2.1.2 132 = 400, 142 = 0, 152 = 250 needs 162 = 250.
                        if (decl.Строка162Раздел212 == decl.Строка152Раздел212)
                        {
                            AddSuccessResult(checkResult, "1.31.11",
                                "р. 2.1.2 ст. 162 = р. 2.1.2 ст. 152, если р. 2.1.2 ст. 132 - р. 2.1.2 ст. 142 >= р. 2.1.2 ст. 152, и р. 2.1.2 ст. 162 <= р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142");
                        }
                        else
                        {
                            AddErrorResult(checkResult, "1.31.11",
                                "р. 2.1.2 ст. 162 <> р. 2.1.2 ст. 152, если р. 2.1.2 ст. 132 - р. 2.1.2 ст. 142 >= р. 2.1.2 ст. 152, и р. 2.1.2 ст. 162 <= р. 2.1.1 ст. 132 - р. 2.1.1 ст. 142");
                        }
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.31.11");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.11");
            }
            else
            {
                // Reached when any of р. 2.1.2 ст. 162, 132, 142, 152 or р. 2.1.1 ст. 132, 142 is
                // null.
                AddNotExecuteResult(checkResult, "1.31.11");
            }

            //1.31.12
            if (decl.Строка163Раздел212 != null && decl.Строка133Раздел212 != null && decl.Строка143Раздел212 != null
                && decl.Строка153Раздел212 != null && decl.Строка133Раздел211 != null && decl.Строка143Раздел211 != null)
            {
                // Same two-form rule as 1.31.9, for rows 133, 143, 153 and 163.
                if (decl.Строка133Раздел212 - decl.Строка143Раздел212 < decl.Строка153Раздел212)
                {
                    // Upper bound against 133 - 143 of р. 2.1.1; exceeding it gives not-executed.
                    if (decl.Строка163Раздел212 <= decl.Строка133Раздел211 - decl.Строка143Раздел211)
                    {
                        // Example: р. 2.1.2 133 = 700, 143 = 200, 153 = 900 needs 163 = 500.
                        if (decl.Строка163Раздел212 ==
                            (decl.Строка133Раздел212 - decl.Строка143Раздел212))
                            AddSuccessResult(checkResult, "1.31.12",
                                "р. 2.1.2 ст. 163 = р. 2.1.2 ст. 133 - р. 2.1.2 ст. 143, если р. 2.1.2 ст. 133 - р. 2.1.2 ст. 143 < р. 2.1.2 ст. 153, и р. 2.1.2 ст. 163 <= р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143");
                        else
                            AddErrorResult(checkResult, "1.31.12",
                                "р. 2.1.2 ст. 163 <> р. 2.1.2 ст. 133 - р. 2.1.2 ст. 143, если р. 2.1.2 ст. 133 - р. 2.1.2 ст. 143 < р. 2.1.2 ст. 153, и р. 2.1.2 ст. 163 <= р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143");
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.31.12");
                }
                else if (decl.Строка133Раздел212 - decl.Строка143Раздел212 >= decl.Строка153Раздел212)
                {
                    // Same upper bound as the first form of 1.31.12.
                    if (decl.Строка163Раздел212 <= decl.Строка133Раздел211 - decl.Строка143Раздел211)
                    {
                        // Example: р. 2.1.2 133 = 700, 143 = 200, 153 = 400 needs 163 = 400.
                        if (decl.Строка163Раздел212 == decl.Строка153Раздел212)
                        {
                            AddSuccessResult(checkResult, "1.31.12",
                                "р. 2.1.2 ст. 163 = р. 2.1.2 ст. 153, если р. 2.1.2 ст. 133 - р. 2.1.2 ст. 143 >= р. 2.1.2 ст. 153, и р. 2.1.2 ст. 163 <= р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143");
                        }
                        else
                        {
                            AddErrorResult(checkResult, "1.31.12",
                                "р. 2.1.2 ст. 163 <> р. 2.1.2 ст. 153, если р. 2.1.2 ст. 133 - р. 2.1.2 ст. 143 >= р. 2.1.2 ст. 153, и р. 2.1.2 ст. 163 <= р. 2.1.1 ст. 133 - р. 2.1.1 ст. 143");
                        }
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.31.12");
                }
                else
                    AddNotExecuteResult(checkResult, "1.31.12");
            }
            else
            {
                // Reached when any of р. 2.1.2 ст. 163, 133, 143, 153 or р. 2.1.1 ст. 133, 143 is
                // null.
                AddNotExecuteResult(checkResult, "1.31.12");
            }
            #endregion

            #region правила 1.32 - 1.46
            //1.32
            if (decl.Строка240Раздел22 != null && decl.Строка210Раздел22 != null && decl.Строка220Раздел22 != null)
            {
                // The difference must be strictly positive. When 210 equals 220, neither 1.32 nor
                // 1.36 runs, and 1.12 applies instead.
                if ((decl.Строка210Раздел22 - decl.Строка220Раздел22) > 0)
                {
                    // Example: 210 = 900 and 220 = 300 need 240 = 600.
                    if (decl.Строка240Раздел22 == (decl.Строка210Раздел22 - decl.Строка220Раздел22))
                        AddSuccessResult(checkResult, "1.32", "р. 2.2 ст. 240 = р. 2.2 ст. 210 - р. 2.2 ст. 220, если р. 2.2 ст. 210 - р. 2.2 ст. 220 > 0");
                    else
                        AddErrorResult(checkResult, "1.32", "р. 2.2 ст. 240 <> р. 2.2 ст. 210 - р. 2.2 ст. 220, если р. 2.2 ст. 210 - р. 2.2 ст. 220 > 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.32");
            }
            else
            {
                // Reached when р. 2.2 ст. 240, 210 or 220 is null.
                AddNotExecuteResult(checkResult, "1.32");
            }

            //1.33
            if (decl.Строка241Раздел22 != null && decl.Строка211Раздел22 != null && decl.Строка221Раздел22 != null)
            {
                // Strictly positive; equal rows skip both 1.33 and 1.37.
                if ((decl.Строка211Раздел22 - decl.Строка221Раздел22) > 0)
                {
                    // Example: 211 = 500 and 221 = 200 need 241 = 300.
                    if (decl.Строка241Раздел22 == (decl.Строка211Раздел22 - decl.Строка221Раздел22))
                        AddSuccessResult(checkResult, "1.33", "р. 2.2 ст. 241 = р. 2.2 ст. 211 - р. 2.2 ст. 221, если р. 2.2 ст. 211 - р. 2.2 ст. 221 > 0");
                    else
                        AddErrorResult(checkResult, "1.33", "р. 2.2 ст. 241 <> р. 2.2 ст. 211 - р. 2.2 ст. 221, если р. 2.2 ст. 211 - р. 2.2 ст. 221 > 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.33");
            }
            else
            {
                // Reached when р. 2.2 ст. 241, 211 or 221 is null.
                AddNotExecuteResult(checkResult, "1.33");
            }

            //1.34
            if (decl.Строка242Раздел22 != null && decl.Строка212Раздел22 != null && decl.Строка222Раздел22 != null)
            {
                // Strictly positive; equal rows skip both 1.34 and 1.38.
                if ((decl.Строка212Раздел22 - decl.Строка222Раздел22) > 0)
                {
                    // Example: 212 = 1 200 and 222 = 200 need 242 = 1 000.
                    if (decl.Строка242Раздел22 == (decl.Строка212Раздел22 - decl.Строка222Раздел22))
                        AddSuccessResult(checkResult, "1.34", "р. 2.2 ст. 242 = р. 2.2 ст. 212 - р. 2.2 ст. 222, если р. 2.2 ст. 212 - р. 2.2 ст. 222 > 0");
                    else
                        AddErrorResult(checkResult, "1.34", "р. 2.2 ст. 242 <> р. 2.2 ст. 212 - р. 2.2 ст. 222, если р. 2.2 ст. 212 - р. 2.2 ст. 222 > 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.34");
            }
            else
            {
                // Reached when р. 2.2 ст. 242, 212 or 222 is null.
                AddNotExecuteResult(checkResult, "1.34");
            }

            //1.35
            if (decl.Строка243Раздел22 != null && decl.Строка213Раздел22 != null && decl.Строка223Раздел22 != null &&
                decl.Строка230Раздел22 != null)
            {
                // This row also subtracts 230. Example: 213 = 5 000, 223 = 1 000, 230 = 500 needs
                // 243 = 3 500.
                if ((decl.Строка213Раздел22 - decl.Строка223Раздел22 - decl.Строка230Раздел22) > 0)
                {
                    // Example: 213 = 1 000, 223 = 500, 230 = 600 gives -100, so 1.35 is skipped,
                    // and 1.39 is skipped too because 213 is not below 223.
                    if (decl.Строка243Раздел22 ==
                        (decl.Строка213Раздел22 - decl.Строка223Раздел22 - decl.Строка230Раздел22))
                        AddSuccessResult(checkResult, "1.35", "р. 2.2 ст. 243 = р. 2.2 ст. 213 - р. 2.2 ст. 223 - р. 2.2 ст. 230, если р. 2.2 ст. 213 - р. 2.2 ст. 223 - р. 2.2 ст. 230 > 0");
                    else
                        AddErrorResult(checkResult, "1.35", "р. 2.2 ст. 243 <> р. 2.2 ст. 213 - р. 2.2 ст. 223 - р. 2.2 ст. 230, если р. 2.2 ст. 213 - р. 2.2 ст. 223 - р. 2.2 ст. 230 > 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.35");
            }
            else
            {
                // Reached when р. 2.2 ст. 243, 213, 223 or 230 is null.
                AddNotExecuteResult(checkResult, "1.35");
            }

            //1.36
            if (decl.Строка250Раздел22 != null && decl.Строка220Раздел22 != null && decl.Строка210Раздел22 != null)
            {
                // 250 must hold the negative difference itself. Example: 210 = 300 and 220 = 500
                // need 250 = -200.
                if (decl.Строка210Раздел22 < decl.Строка220Раздел22)
                {
                    // Equal rows fail the < test and give not-executed, as they do in 1.32.
                    if (decl.Строка250Раздел22 == (decl.Строка210Раздел22 - decl.Строка220Раздел22))
                        AddSuccessResult(checkResult, "1.36", "р. 2.2 ст. 250 = р. 2.2 ст. 210 - р. 2.2 ст. 220, если р. 2.2 ст. 210 < р. 2.2 ст. 220");
                    else
                        AddErrorResult(checkResult, "1.36", "р. 2.2 ст. 250 <> р. 2.2 ст. 210 - р. 2.2 ст. 220, если р. 2.2 ст. 210 < р. 2.2 ст. 220");
                }
                else
                    AddNotExecuteResult(checkResult, "1.36");
            }
            else
            {
                // Reached when р. 2.2 ст. 250, 220 or 210 is null.
                AddNotExecuteResult(checkResult, "1.36");
            }

            //1.37
            if (decl.Строка251Раздел22 != null && decl.Строка221Раздел22 != null && decl.Строка211Раздел22 != null)
            {
                // Equal rows fail the < test and give not-executed.
                if (decl.Строка211Раздел22 < decl.Строка221Раздел22)
                {
                    // Example: 211 = 100 and 221 = 400 need 251 = -300.
                    if (decl.Строка251Раздел22 == (decl.Строка211Раздел22 - decl.Строка221Раздел22))
                        AddSuccessResult(checkResult, "1.37", "р. 2.2 ст. 251 = р. 2.2 ст. 211 - р. 2.2 ст. 221, если р. 2.2 ст. 211 < р. 2.2 ст. 221");
                    else
                        AddErrorResult(checkResult, "1.37", "р. 2.2 ст. 251 <> р. 2.2 ст. 211 - р. 2.2 ст. 221, если р. 2.2 ст. 211 < р. 2.2 ст. 221");
                }
                else
                    AddNotExecuteResult(checkResult, "1.37");
            }
            else
            {
                // Reached when р. 2.2 ст. 251, 221 or 211 is null.
                AddNotExecuteResult(checkResult, "1.37");
            }

            //1.38
            if (decl.Строка252Раздел22 != null && decl.Строка222Раздел22 != null && decl.Строка212Раздел22 != null)
            {
                // Equal rows fail the < test and give not-executed.
                if (decl.Строка212Раздел22 < decl.Строка222Раздел22)
                {
                    // Example: 212 = 0 and 222 = 150 need 252 = -150.
                    if (decl.Строка252Раздел22 == (decl.Строка212Раздел22 - decl.Строка222Раздел22))
                        AddSuccessResult(checkResult, "1.38", "р. 2.2 ст. 252 = р. 2.2 ст. 212 - р. 2.2 ст. 222, если р. 2.2 ст. 212 < р. 2.2 ст. 222");
                    else
                        AddErrorResult(checkResult, "1.38", "р. 2.2 ст. 252 <> р. 2.2 ст. 212 - р. 2.2 ст. 222, если р. 2.2 ст. 212 < р. 2.2 ст. 222");
                }
                else
                    AddNotExecuteResult(checkResult, "1.38");
            }
            else
            {
                // Reached when р. 2.2 ст. 252, 222 or 212 is null.
                AddNotExecuteResult(checkResult, "1.38");
            }

            //1.39
            if (decl.Строка253Раздел22 != null && decl.Строка223Раздел22 != null && decl.Строка213Раздел22 != null)
            {
                // Only 213 and 223 are compared here; 230 takes no part.
                if (decl.Строка213Раздел22 < decl.Строка223Раздел22)
                {
                    // Example: 213 = 200 and 223 = 500 need 253 = -300.
                    if (decl.Строка253Раздел22 == (decl.Строка213Раздел22 - decl.Строка223Раздел22))
                        AddSuccessResult(checkResult, "1.39", "р. 2.2 ст. 253 = р. 2.2 ст. 213 - р. 2.2 ст. 223, если р. 2.2 ст. 213 < р. 2.2 ст. 223");
                    else
                        AddErrorResult(checkResult, "1.39", "р. 2.2 ст. 253 <> р. 2.2 ст. 213 - р. 2.2 ст. 223, если р. 2.2 ст. 213 < р. 2.2 ст. 223");
                }
                else
                    AddNotExecuteResult(checkResult, "1.39");
            }
            else
            {
                // Reached when р. 2.2 ст. 253, 223 or 213 is null.
                AddNotExecuteResult(checkResult, "1.39");
            }

            //1.40
            if (decl.Строка270Раздел22 != null && decl.Строка240Раздел22 != null && decl.Строка260Раздел22 != null)
            {
                // Runs only for a positive base; halves round away from zero. Example: 240 = 150
                // 050 and 260 = 15 give 22 507.5, so 270 must be 22 508.
                if (decl.Строка240Раздел22 > 0)
                {
                    // Example: 240 = 1 000 and 260 = 6 need 270 = 60.
                    if (decl.Строка270Раздел22 ==
                        Math.Round(decl.Строка240Раздел22.Value*decl.Строка260Раздел22.Value/100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.40", "р. 2.2 ст. 270 = р. 2.2 ст. 240 x р. 2.2 ст. 260 / 100, если р. 2.2 ст. 240 > 0");
                    else
                        AddErrorResult(checkResult, "1.40", "р. 2.2 ст. 270 <> р. 2.2 ст. 240 x р. 2.2 ст. 260 / 100, если р. 2.2 ст. 240 > 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.40");
            }
            else
            {
                // Reached when р. 2.2 ст. 270, 240 or 260 is null.
                AddNotExecuteResult(checkResult,"1.40");
            }

            //1.41
            if (decl.Строка271Раздел22 != null && decl.Строка241Раздел22 != null && decl.Строка261Раздел22 != null)
            {
                // Runs only for a positive base; halves round away from zero, as in 1.40.
                if (decl.Строка241Раздел22 > 0)
                {
                    // Example: 241 = 2 000 and 261 = 15 need 271 = 300.
                    if (decl.Строка271Раздел22 ==
                        Math.Round(decl.Строка241Раздел22.Value * decl.Строка261Раздел22.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.41", "р. 2.2 ст. 271 = р. 2.2 ст. 241 x р. 2.2 ст. 261 / 100, если р. 2.2 ст. 241 > 0");
                    else
                        AddErrorResult(checkResult, "1.41", "р. 2.2 ст. 271 <> р. 2.2 ст. 241 x р. 2.2 ст. 261 / 100, если р. 2.2 ст. 241 > 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.41");
            }
            else
            {
                // Reached when р. 2.2 ст. 271, 241 or 261 is null.
                AddNotExecuteResult(checkResult, "1.41");
            }

            //1.42
            if (decl.Строка272Раздел22 != null && decl.Строка242Раздел22 != null && decl.Строка262Раздел22 != null)
            {
                // Strictly positive base, as in 1.40; zero or a negative base gives not-executed.
                if (decl.Строка242Раздел22 > 0)
                {
                    // Halves round away from zero, as in 1.40.
                    if (decl.Строка272Раздел22 ==
                        Math.Round(decl.Строка242Раздел22.Value * decl.Строка262Раздел22.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.42", "р. 2.2 ст. 272 = р. 2.2 ст. 242 x р. 2.2 ст. 262 / 100, если р. 2.2 ст. 242 > 0");
                    else
                        AddErrorResult(checkResult, "1.42", "р. 2.2 ст. 272 <> р. 2.2 ст. 242 x р. 2.2 ст. 262 / 100, если р. 2.2 ст. 242 > 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.42");
            }
            else
            {
                // Reached when р. 2.2 ст. 272, 242 or 262 is null.
                AddNotExecuteResult(checkResult, "1.42");
            }

            //1.43
            if (decl.Строка273Раздел22 != null && decl.Строка243Раздел22 != null && decl.Строка263Раздел22 != null)
            {
                // Unlike 1.40-1.42, a zero base also runs here; with 243 = 0, 273 must be 0.
                if (decl.Строка243Раздел22 >= 0)
                {
                    // Example: 243 = 3 500 and 263 = 1 give 35, so 273 must be 35.
                    if (decl.Строка273Раздел22 ==
                        Math.Round(decl.Строка243Раздел22.Value * decl.Строка263Раздел22.Value / 100, MidpointRounding.AwayFromZero))
                        AddSuccessResult(checkResult, "1.43", "р. 2.2 ст. 273 = р. 2.2 ст. 243 x р. 2.2 ст. 263 / 100, если р. 2.2 ст. 243 >= 0");
                    else
                        AddErrorResult(checkResult, "1.43", "р. 2.2 ст. 273 <> р. 2.2 ст. 243 x р. 2.2 ст. 263 / 100, если р. 2.2 ст. 243 >= 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.43");
            }
            else
            {
                // Reached when р. 2.2 ст. 273, 243 or 263 is null.
                AddNotExecuteResult(checkResult, "1.43");
            }

            //1.44
            if (decl.Строка280Раздел22 != null && decl.Строка213Раздел22 != null)
            {
                // Both sides are compared as double within 0.001, so only an exact whole-number
                // match passes. Halves round away from zero, as in 1.24. Example: 213 = 12 345
                // gives 123.45, which becomes 123. 213 = 250 gives 2.5, which becomes 3, and 350
                // gives 3.5, which becomes 4.
                if (Math.Abs((double)decl.Строка280Раздел22 - Math.Round(decl.Строка213Раздел22.Value * 1 / 100.0, MidpointRounding.AwayFromZero)) < 0.001)
                    AddSuccessResult(checkResult, "1.44", "р. 2.2 ст. 280 = р. 2 ст. 213 x 1 / 100");
                else
                    AddErrorResult(checkResult, "1.44", "р. 2.2 ст. 280 <> р. 2 ст. 213 x 1 / 100");
            }
            else
            {
                // Reached when р. 2.2 ст. 280 or 213 is null.
                AddNotExecuteResult(checkResult, "1.44");
            }

            //1.45
            if (decl.Строка280Раздел22 != null && decl.Строка213Раздел22 != null)
            {
                // Runs only when 213 is exactly 0; any other value gives not-executed.
                if (decl.Строка213Раздел22 == 0L)
                {
                    // With 213 = 0 the 1.44 formula also gives 0, so 1.44 and 1.45 agree here.
                    if (decl.Строка280Раздел22 == 0L)
                        AddSuccessResult(checkResult, "1.45", "р. 2.2 ст. 280 = 0, если р. 2.2 ст. 213 = 0");
                    else
                        AddErrorResult(checkResult, "1.45", "р. 2.2 ст. 280 <> 0, если р. 2.2 ст. 213 = 0");
                }
                else
                    AddNotExecuteResult(checkResult, "1.45");
            }
            else
            {
                // Same two-row gate as 1.44.
                AddNotExecuteResult(checkResult, "1.45");
            }

            //1.46
            if (decl.Документ.УСН != null && decl.Документ.УСН.ОтчетИсп != null &&
                decl.Документ.УСН.ОтчетИсп.ОтчетИспКод != null)
            {
                // One 1.46 result is added per row of the targeted-funds report, so the list can
                // hold several entries with id 1.46. A present but empty row list adds none. The
                // not-executed entry below is written only when the report or its row list is
                // absent.
                foreach (var spr in decl.Документ.УСН.ОтчетИсп.ОтчетИспКод)
                {
                    // long.Parse runs on every non-empty amount in the row. Text that is not an
                    // integer, or that does not fit in a long, throws. The exception then leaves
                    // Execute, so no results at all come back for the return. Empty or null text
                    // becomes null and only leads to a not-executed entry for this row.
                    long? сумНеИспСрок = string.IsNullOrEmpty(spr.СумНеИспСрок) ? (long?) null : long.Parse(spr.СумНеИспСрок);
                    // Column 3 of the row, the amount the two deductions below come off.
                    long? сумДенСред = string.IsNullOrEmpty(spr.СумДенСред) ? (long?)null : long.Parse(spr.СумДенСред);
                    // Column 4 of the row, subtracted from column 3.
                    long? сумИспСрок = string.IsNullOrEmpty(spr.СумИспСрок) ? (long?)null : long.Parse(spr.СумИспСрок);
                    // Column 6 of the row, also subtracted; no column 5 value is read by this
                    // rule.
                    long? сумИспНеСрок = string.IsNullOrEmpty(spr.СумИспНеСрок) ? (long?)null : long.Parse(spr.СумИспНеСрок);

                    // Checked row by row, so a row with an empty amount adds a not-executed 1.46
                    // while other rows may still add success or error.
                    if (сумНеИспСрок != null && сумДенСред != null && сумИспСрок != null && сумИспНеСрок != null)
                    {
                        // Example: 3 = 10 000, 4 = 6 000 and 6 = 1 000 give 3 000, so 7 must be 3
                        // 000. All four amounts must be filled, or this row is not executed.
                        if (сумНеИспСрок ==
                            (сумДенСред - сумИспСрок - сумИспНеСрок))
                            AddSuccessResult(checkResult, "1.46",
                                "р. 3 гр. 7 = р. 3 гр. 3 - р. 3 гр. 4 - р. 3 гр. 6");
                        else
                            AddErrorResult(checkResult, "1.46",
                                "р. 3 гр. 7 <> р. 3 гр. 3 - р. 3 гр. 4 - р. 3 гр. 6");
                    }
                    else
                        AddNotExecuteResult(checkResult, "1.46");
                }
            }
            else
            {
                // Reached when УСН, its ОтчетИсп or the ОтчетИспКод list is null; decl.Документ
                // itself is read without a null test, so a null Документ throws here.
                AddNotExecuteResult(checkResult, "1.46");
            }
            #endregion

            #endregion
            // Results follow the order of the rules above. Each rule adds exactly one entry,
            // except the 1.5 block, which adds 1.5 and 1.6, and 1.46, which adds one per report
            // row.
            return checkResult;
        }
        #endregion
    }
}
