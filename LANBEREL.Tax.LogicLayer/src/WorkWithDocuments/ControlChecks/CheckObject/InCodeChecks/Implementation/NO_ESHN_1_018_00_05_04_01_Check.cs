/*
 * Reads one agricultural tax declaration from the environment, copies the numbers it needs into
 * local doubles, and then runs a fixed series of arithmetic consistency checks across sections 1,
 * 2, 2.1 and 3. The first region only gathers values: each section is read if it is present, and
 * any missing section or unparsable field is left at 0. The second region runs each check under a
 * guard that requires the sections it reads, and compares the values with exact equality or
 * ordering. Every outcome is appended through the base-class helpers AddSuccessResult,
 * AddErrorResult and AddNotExecuteResult, so the returned list follows the order in which the
 * checks appear.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;

using LANBEREL.Utility.Extensions;

using LANBEREL.CameralCheckModel.Entities.NO_ESHN_1_018_00_05_04_01;


namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
    {
    /// <summary>
    /// Desk-audit checks for one agricultural tax return; every check id always gets exactly one
    /// result, pass, failure or not applicable.
    /// </summary>
    public class NO_ESHN_1_018_00_05_04_01_Check : BaseDeclarationCheck
        {
        /// <summary>
        /// Builds the result list by appending only, so the entries come back in code order: 1.1 to
        /// 1.8, then 1.8.1, then 1.9 to 1.16. Each check reads only the locals filled in the first
        /// region, and the declaration object itself is used only for the section presence tests.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
            {
            // Shared out target for every TryParse below; each ternary reads it right after its
            // own parse, so no value carries over from one field to the next.
            double tempValue;
            // Takes whatever declaration the environment returns first; the cast fails if it is
            // not this form version.
            var declaration = (LANBEREL.CameralCheckModel.Entities.NO_ESHN_1_018_00_05_04_01.NO_ESHN_1_018_00_05_04_01)env.GetDeclaration(d => true).DeserializedRepresentation;
            // Collects the results, with one entry added per check id in the order of the code
            // below.
            List<ICameralCheckResult> results = new List<ICameralCheckResult>();
            #region Вычитыавем данные из формы
            // Section 1 values. In the checks, 004 is compared with 050 - 002 when that difference
            // is not negative, and 005 is compared with 002 - 050 when it is positive. When
            // section 1 is absent, these values stay 0.
            double Раздел1_стр002 = 0;
            double Раздел1_стр004 = 0;
            double Раздел1_стр005 = 0;

            // Section 2 values as the checks use them: 030 is checked against 010 - 020, 040 must
            // not exceed 030, 045 is a rate limited to 0..6, and 050 is checked against (030 -
            // 040) x 045 / 100.
            double Раздел2_стр010 = 0;
            double Раздел2_стр020 = 0;
            double Раздел2_стр030 = 0;
            double Раздел2_стр040 = 0;
            double Раздел2_стр045 = 0;
            double Раздел2_стр050 = 0;

            double Раздел2_1_стр010 = 0;
            double Раздел2_1_стр120 = 0;
            double Раздел2_1_стр130 = 0;

            // These lists start empty and are filled only when section 2.1 has content. The loops
            // that sum them run under the same IsNotEmpty test.
            List<double> Раздел2_1_Строки020_110 = new List<double>();
            List<double> Раздел2_1_Строки140_230 = new List<double>();

            // Rows of section 3. Only check 1.16 reads them, and only under the same IsNotEmpty
            // test used when they are filled.
            List<СтрокаРазд3> Раздел3 = new List<СтрокаРазд3>();

            // Section 1 is read only when the IsNotNull extension reports it present. Otherwise
            // its three locals keep their initial 0.
            if (declaration.Раздел1.IsNotNull())
                {
                // Values are parsed with the invariant culture (dot decimal separator); unparsable
                // text yields 0.
                Раздел1_стр002 = double.TryParse(declaration.Раздел1.Стр002, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел1_стр004 = double.TryParse(declaration.Раздел1.Стр004, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел1_стр005 = double.TryParse(declaration.Раздел1.Стр005, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                }

            if (declaration.Раздел2.IsNotNull())
                {
                Раздел2_стр010 = double.TryParse(declaration.Раздел2.Стр010, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел2_стр020 = double.TryParse(declaration.Раздел2.Стр020, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел2_стр030 = double.TryParse(declaration.Раздел2.Стр030, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел2_стр040 = double.TryParse(declaration.Раздел2.Стр040, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел2_стр045 = double.TryParse(declaration.Раздел2.Стр045, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел2_стр050 = double.TryParse(declaration.Раздел2.Стр050, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                }


            // Section 2.1 and section 3 are tested with IsNotEmpty rather than a null check, so an
            // empty section counts as absent.
            if (declaration.Раздел2_1.IsNotEmpty)
                {
                Раздел2_1_стр010 = double.TryParse(declaration.Раздел2_1.Стр010, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел2_1_стр120 = double.TryParse(declaration.Раздел2_1.Стр120, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;
                Раздел2_1_стр130 = double.TryParse(declaration.Раздел2_1.Стр130, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0;

                // Each text line becomes one double, with 0 for unparsable lines, so the sum in
                // 1.12 simply ignores them.
                Раздел2_1_Строки020_110 = declaration.Раздел2_1.Строки020_110.With(o => { List<double> l = new List<double>(); foreach (string d in o) { l.Add(double.TryParse(d, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0); } return l; });
                Раздел2_1_Строки140_230 = declaration.Раздел2_1.Строки140_230.With(o => { List<double> l = new List<double>(); foreach (string d in o) { l.Add(double.TryParse(d, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue) ? tempValue : 0); } return l; });

                }

            // Section 3 rows are used as the declaration supplies them. Their columns are compared
            // directly in 1.16 without any text parsing.
            if (declaration.Раздел3.IsNotEmpty)
                Раздел3 = declaration.Раздел3.СтрокиРаздела3;
            #endregion

            #region Количественные проверки
            // Checks 1.1 to 1.4 each need both section 1 and section 2. If either one is missing,
            // all four are reported as not applicable.
            if (declaration.Раздел1 != null && declaration.Раздел2 != null)
                {
                // 1.1 and 1.2 split on the same difference: at a difference of exactly 0 both run
                // and both demand 004 = 0.
                if (Раздел2_стр050 - Раздел1_стр002 >= 0)
                    {
                    // Exact comparison with the difference. For example, 050 = 800 and 002 = 500
                    // require 004 = 300.
                    if (Раздел1_стр004 == (Раздел2_стр050 - Раздел1_стр002))
                        AddSuccessResult(results, "1.1", @"р. 1 ст. 004 = р. 2 ст. 050 - р. 1 ст. 002, если р. 2 ст. 050 - р. 1 ст. 002 > = 0");
                    else
                        AddErrorResult(results, "1.1", @"р. 1 ст. 004 <> р. 2 ст. 050 - р. 1 ст. 002, если р. 2 ст. 050 - р. 1 ст. 002 > = 0");
                    }
                else
                    AddNotExecuteResult(results, "1.1");
                }
            else
                AddNotExecuteResult(results, "1.1");

            if (declaration.Раздел1 != null && declaration.Раздел2 != null)
                {

                // For example, 050 = 300 and 002 = 500 fall here, and then 004 must be 0, while
                // 1.1 is not applicable.
                if (Раздел2_стр050 <= Раздел1_стр002)
                    {
                    if (Раздел1_стр004 == 0)
                        AddSuccessResult(results, "1.2", @"р. 1 ст. 004 = 0, если р. 2 ст. 050 <= р. 1 ст. 002");
                    else
                        AddErrorResult(results, "1.2", @"р. 1 ст. 004 <> 0, если р. 2 ст. 050 <= р. 1 ст. 002");
                    }
                else
                    AddNotExecuteResult(results, "1.2");
                }
            else
                AddNotExecuteResult(results, "1.2");

            if (declaration.Раздел1 != null && declaration.Раздел2 != null)
                {
                // Strict less-than here while 1.4 uses >=, so exactly one of 1.3 and 1.4 runs for
                // any pair of values.
                if (Раздел2_стр050 < Раздел1_стр002)
                    {
                    // Absolute values make the sign of 005 irrelevant; for example 002 = 500 and
                    // 050 = 300 accepts 005 = 200 or -200.
                    if (Math.Abs(Раздел1_стр005) == Math.Abs(Раздел1_стр002 - Раздел2_стр050))
                        AddSuccessResult(results, "1.3", @"|р. 1 ст. 005| = |р. 1 ст. 002 - р. 2 ст. 050, если р. 1 ст. 002 > р. 2 ст. 050|");
                    else
                        AddErrorResult(results, "1.3", @"|р. 1 ст. 005| <> |р. 1 ст. 002 - р. 2 ст. 050, если р. 1 ст. 002 > р. 2 ст. 050|");
                    }
                else
                    AddNotExecuteResult(results, "1.3");
                }
            else
                AddNotExecuteResult(results, "1.3");

            if (declaration.Раздел1 != null && declaration.Раздел2 != null)
                {
                // For example, 050 = 500 and 002 = 500 fall here, so 005 must be 0. For that same
                // pair, 1.1 and 1.2 also run, and both expect 004 = 0.
                if (Раздел2_стр050 >= Раздел1_стр002)
                    {
                    if (Раздел1_стр005 == 0)
                        AddSuccessResult(results, "1.4", @"р. 1 ст. 005 = 0, если р. 2 ст. 050 => р. 1 ст. 002");
                    else
                        AddErrorResult(results, "1.4", @"р. 1 ст. 005 <> 0, если р. 2 ст. 050 => р. 1 ст. 002");
                    }
                else
                    AddNotExecuteResult(results, "1.4");
                }
            else
                AddNotExecuteResult(results, "1.4");

            // Checks 1.5, 1.6 and 1.8 to 1.10 depend only on section 2. If it is missing, each of
            // them is reported as not applicable.
            if (declaration.Раздел2 != null)
                {
                // When 010 equals 020 both 1.5 and 1.6 run and both expect 030 = 0; the rule text
                // says ">" but the code uses >=.
                if (Раздел2_стр010 >= Раздел2_стр020)
                    {
                    // For example, 010 = 1000 and 020 = 400 require 030 = 600.
                    if (Раздел2_стр030 == Раздел2_стр010 - Раздел2_стр020)
                        AddSuccessResult(results, "1.5", @"р. 2 ст. 030 = р. 2 ст. 010 - р. 2 ст. 020, если р. 2 ст. 010 > р. 2 ст. 020");
                    else
                        AddErrorResult(results, "1.5", @"р. 2 ст. 030 <> р. 2 ст. 010 - р. 2 ст. 020, если р. 2 ст. 010 > р. 2 ст. 020");
                    }
                else
                    AddNotExecuteResult(results, "1.5");
                }
            else
                AddNotExecuteResult(results, "1.5");

            if (declaration.Раздел2 != null)
                {
                if (Раздел2_стр020 >= Раздел2_стр010)
                    {
                    if (Раздел2_стр030 == 0)
                        AddSuccessResult(results, "1.6", @"р. 2 ст. 030 = 0, если р. 2 ст. 020 => р. 2 ст. 010");
                    else
                        AddErrorResult(results, "1.6", @"р. 2 ст. 030 <> 0, если р. 2 ст. 020 => р. 2 ст. 010");
                    }
                else
                    AddNotExecuteResult(results, "1.6");
                }
            else
                AddNotExecuteResult(results, "1.6");


            if (declaration.Раздел2 != null && declaration.Раздел2_1.IsNotEmpty)
                {
                // Runs only when section 2.1 has content; otherwise 1.7 is reported as not
                // applicable, not as passed.
                if (Раздел2_стр040 <= Раздел2_1_стр010)
                    AddSuccessResult(results, "1.7", @"р. 2 ст. 040 <= р. 2.1 ст. 010");
                else
                    AddErrorResult(results, "1.7", @"р. 2 ст. 040 > р. 2.1 ст. 010");
                }
            else
                AddNotExecuteResult(results, "1.7");


            if (declaration.Раздел2 != null)
                {

                // This check has no precondition beyond section 2 being present, so it always
                // produces a pass or a failure. For example, 030 = 600 with 040 = 700 fails.
                if (Раздел2_стр040 <= Раздел2_стр030)
                    AddSuccessResult(results, "1.8", @"р. 2 ст. 040 <= р. 2 ст. 030");
                else
                    AddErrorResult(results, "1.8", @"р. 2 ст. 040 > р. 2 ст. 030");

                }
            else
                AddNotExecuteResult(results, "1.8");

            if (declaration.Раздел2 != null)
                {
                // Inclusive range, so rates 0 and 6 both pass.
                if ((Раздел2_стр045 >= 0 && Раздел2_стр045 <= 6))
                    {
                    AddSuccessResult(results, "1.8.1", @"0 <= р. 2 ст. 045 р. 2 <= 6");
                    }
                else
                    {
                    AddErrorResult(results, "1.8.1", @"р. 2 ст. 045 < 0, или р. 2 ст. 045 > 6");
                    }
                }
            else
                AddNotExecuteResult(results, "1.8.1");

            // Checks 1.9 and 1.10 split on how 030 compares with 040. When 030 > 040, 1.9 runs.
            // When they are equal, 1.10 runs. When 030 < 040, both are not applicable and only 1.8
            // reports the error.
            if (declaration.Раздел2 != null)
                {
                if (Раздел2_стр030 > Раздел2_стр040)
                    {
                    // Rate 045 is a percent: (030 - 040) = 12345 at 6 gives 740.7, rounded away
                    // from zero to 741; 050 must match exactly.
                    if (Раздел2_стр050 == Math.Round((Раздел2_стр030 - Раздел2_стр040) * Раздел2_стр045 / 100.00 ,MidpointRounding.AwayFromZero)) //////////< ---- округление!!!
                        AddSuccessResult(results, "1.9", @"р. 2 ст. 050 = (р. 2 ст. 030 - р. 2 ст. 040) x р. 2 ст. 045, если р. 2 ст. 030 > р. 2 ст. 040");
                    else
                        AddErrorResult(results, "1.9", @"р. 2 ст. 050 <> (р. 2 ст. 030 - р. 2 ст. 040) x р. 2 ст. 045, если р. 2 ст. 030 > р. 2 ст. 040");

                    }
                else
                    AddNotExecuteResult(results, "1.9");

                }
            else
                AddNotExecuteResult(results, "1.9");

            if (declaration.Раздел2 != null)
                {
                // When 030 equals 040 the taxable difference is zero, so 050 must be exactly 0
                // whatever the rate in 045.
                if (Раздел2_стр030 == Раздел2_стр040)
                    {
                    if (Раздел2_стр050 == 0)
                        AddSuccessResult(results, "1.10", @"р. 2 ст. 050 = 0, если р. 2 ст. 030 = р. 2 ст. 040");
                    else
                        AddErrorResult(results, "1.10", @"р. 2 ст. 050 <> 0, если р. 2 ст. 030 = р. 2 ст. 040");
                    }
                else
                    AddNotExecuteResult(results, "1.10");
                }
            else
                AddNotExecuteResult(results, "1.10");



            // 1.11 has no computation and is always reported as not applicable.
            AddNotExecuteResult(results, "1.11");

            // This check needs only section 2.1 with content, and section 2 does not have to be
            // present. Lines that failed to parse were stored as 0 and add nothing to the sum.
            if (declaration.Раздел2_1.IsNotEmpty)
                {
                double summ = 0;
                foreach (double d in Раздел2_1_Строки020_110)
                    summ += d;
                // Exact equality on summed doubles; fractional amounts can differ in the last bit
                // and fail the check.
                if (summ == Раздел2_1_стр010)
                    AddSuccessResult(results, "1.12", @"р. 2.1 ст. 010 = р. 2.1 (ст. 020 + ст. 030 + ст. 040 + ст. 050 + ст. 060 + ст. 070 + ст. 080 + ст. 090 + ст. 100 + ст. 110)");
                else
                    AddErrorResult(results, "1.12", @"р. 2.1 ст. 010 <> р. 2.1 (ст. 020 + ст. 030 + ст. 040 + ст. 050 + ст. 060 + ст. 070 + ст. 080 + ст. 090 + ст. 100 + ст. 110)");
                }
            else
                AddNotExecuteResult(results, "1.12");


            // Checks 1.13 and 1.14 need section 2 and non-empty section 2.1. Otherwise each is
            // reported as not applicable.
            if (declaration.Раздел2 != null && declaration.Раздел2_1.IsNotEmpty)
                {
                // This condition is the opposite of the one for 1.5. When 010 >= 020, this check
                // is not applicable and 120 is not checked.
                if (Раздел2_стр010 < Раздел2_стр020)
                    {
                    if (Раздел2_1_стр120 == Раздел2_стр020 - Раздел2_стр010)
                        AddSuccessResult(results, "1.13", @"р. 2.1 ст. 120 = р. 2 ст. 020 - р. 2 ст. 010, если р. 2 ст. 010 < р. 2 ст. 020");
                    else
                        AddErrorResult(results, "1.13", @"р. 2.1 ст. 120 <> р. 2 ст. 020 - р. 2 ст. 010, если р. 2 ст. 010 < р. 2 ст. 020");
                    }
                else
                    AddNotExecuteResult(results, "1.13");
                }
            else
                AddNotExecuteResult(results, "1.13");

            // Unlike most checks, 1.14 has no further condition: whenever both sections are
            // present, 130 is compared with the clamped expression.
            if (declaration.Раздел2 != null && declaration.Раздел2_1.IsNotEmpty)
                {
                // The expected value is clamped at 0: 010 = 100, 040 = 300, 120 = 50 gives -150,
                // so 130 must be 0.
                if (Раздел2_1_стр130 == ((Раздел2_1_стр010 - Раздел2_стр040 + Раздел2_1_стр120) > 0 ? Раздел2_1_стр010 - Раздел2_стр040 + Раздел2_1_стр120 : 0))
                    AddSuccessResult(results, "1.14", @"р. 2.1 ст. 130 = р. 2.1 ст. 010 - р. 2 ст. 040 + р. 2.1 ст. 120");
                else
                    AddErrorResult(results, "1.14", @"р. 2.1 ст. 130 <> р. 2.1 ст. 010 - р. 2 ст. 040 + р. 2.1 ст. 120");
                }
            else
                AddNotExecuteResult(results, "1.14");

            if (declaration.Раздел2_1.IsNotEmpty)
                {
                double summ = 0;
                foreach (double d in Раздел2_1_Строки140_230)
                    summ += d;

                if (summ == Раздел2_1_стр130)
                    AddSuccessResult(results, "1.15", @"р. 2.1 ст. 130 = р. 2.1 (ст. 140 + ст. 150 + ст. 160 + ст. 170 + ст. 180 + ст. 190 + ст. 200 + ст. 210 + ст. 220 + ст. 230)");
                else
                    AddErrorResult(results, "1.15", @"р. 2.1 ст. 130 <> р. 2.1 (ст. 140 + ст. 150 + ст. 160 + ст. 170 + ст. 180 + ст. 190 + ст. 200 + ст. 210 + ст. 220 + ст. 230)");
                }
            else
                AddNotExecuteResult(results, "1.15");



            // 1.16 depends only on section 3 having content. If the row list is empty while the
            // section still counts as non-empty, tmp stays true and the check passes.
            if (declaration.Раздел3.IsNotEmpty)
                {
                // One combined result for the whole section: a single bad row fails 1.16 and the
                // failing row is not identified.
                bool tmp = true;

                // For example, Гр3 = 1000, Гр4 = 200 and Гр6 = 100 require Гр7 = 700. With Гр3 =
                // 100 and Гр4 = 200, Гр7 must be 0. The &= keeps walking all rows after a failure,
                // but the result does not change.
                foreach (СтрокаРазд3 стр in Раздел3)
                    {
                    // Column 7 is expected to be column 3 minus columns 4 and 6, floored at 0.
                    tmp &= стр.Гр7 == (стр.Гр3 - стр.Гр4 - стр.Гр6 > 0 ? стр.Гр3 - стр.Гр4 - стр.Гр6 : 0);
                    }

                if (tmp)
                    AddSuccessResult(results, "1.16", @"р. 3 гр. 7 = р. 3 гр. 3 - р. 3 гр. 4 - р. 3 гр. 6");
                else
                    AddErrorResult(results, "1.16", @"р. 3 гр. 7 <> р. 3 гр. 3 - р. 3 гр. 4 - р. 3 гр. 6");
                }
            else
                AddNotExecuteResult(results, "1.16");
            #endregion

            // If no exception is thrown, the list holds 17 entries, one for each id from 1.1 to
            // 1.16 plus 1.8.1, because each branch above adds exactly one result.
            return results;
            }

        }
    }
