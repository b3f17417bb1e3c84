using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_ZEMND_1_075_00_05_04_01;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    #region

    /// <summary>
    /// Arithmetic control ratios for one land tax declaration. Every rule adds one result per
    /// section or plot it looks at, so the number of results for a rule grows with the number of
    /// Section 1 and Section 2 entries.
    /// </summary>
    public class NO_ZEMND_1_075_00_05_04_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Only the declaration returned by env.GetDeclaration is read. The document and
        /// relatedDocuments arguments are not used here.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document,
            IEnumerable<IDocument> relatedDocuments)
        {
            // The filter passed to GetDeclaration accepts any declaration. The cast fails with an
            // exception if the deserialized form is not a Файл.
            Файл mainForm =
                (Файл) env.GetDeclaration((d) => true).DeserializedRepresentation;
            var result = new List<ICameralCheckResult>();
            // The total is reset for each Section 1, so it only ever holds the Section 2 entries
            // nested under that Section 1.
            decimal Сумма = 0;
            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                Сумма = 0;
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Convert.ToDecimal is used throughout, so line values are compared as
                    // decimals. A value that cannot be converted throws and stops all later rules.
                    Сумма = Сумма + Convert.ToDecimal(serchform.Строка_250);
                }

                // Rule 1.1 compares the exact sum with no rounding. A Section 1 with no Section 2
                // entries passes only when line 021 is zero.
                if (Convert.ToDecimal(mainform.Строка_021) == Сумма)
                {
                    AddSuccessResult(result, "1.1", "Р1 ст. 021 = сумме всех Р2 ст. 250 (с соответствующими кодами ОКТМО и КБК)");
                }
                else
                {
                    AddErrorResult(result, "1.1", "Р1 ст. 021 != сумме всех Р2 ст. 250 (с соответствующими кодами ОКТМО и КБК)");
                }
            }
            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                // Rules 1.2 and 1.3 share the same split on the sign of 021 - 023 - 025 - 027. For
                // each Section 1, exactly one of them runs and the other is reported as not
                // applicable.
                if ((mainform.Строка_021 - mainform.Строка_023 - mainform.Строка_025 - mainform.Строка_027) >= 0)
                {
                    // Example: 021 = 1000, 023 = 100, 025 = 0 and 027 = 50 give a difference of
                    // 850, so line 030 must equal 850.
                    if (mainform.Строка_030 == (mainform.Строка_021 - mainform.Строка_023 - mainform.Строка_025 - mainform.Строка_027))
                        { AddSuccessResult(result, "1.2", "Р1 ст. 030 = суммы всех Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027)"); }
                    else { AddErrorResult(result, "1.2", "Р1 ст. 030 != суммы всех Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027)"); }
                }
                else AddNotExecuteResult(result, "1.2");
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                if ((mainform.Строка_021 - mainform.Строка_023 - mainform.Строка_025 - mainform.Строка_027) < 0)
                {
                    // When the difference is negative, line 040 must hold its magnitude. Example:
                    // 021 = 100 with reliefs of 150 means 040 must be 50.
                    if (mainform.Строка_040 == (mainform.Строка_023 + mainform.Строка_025 + mainform.Строка_027 - mainform.Строка_021))
                        { AddSuccessResult(result, "1.3", "Р1 ст. 040 = (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) - Р1 ст. 021"); }
                    else { AddErrorResult(result, "1.3", "Р1 ст. 040 != (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) - Р1 ст. 021"); }
                }
                else AddNotExecuteResult(result, "1.3");
            }
            // Rules 1.4 to 1.13 pair a relief code with a relief amount: 070/080, 090/100,
            // 180/190, 200/210 and 220/230. A code is treated as empty only when it is the exact
            // string "0", so a null or blank code counts as filled.
            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // The non-short-circuit & evaluates both sides, so the amount is always
                    // converted even when the code test already fails.
                    if (serchform.Строка_070 == "0" & Convert.ToDecimal(serchform.Строка_080) > 0)
                        {AddErrorResult(result,"1.4", "Не указан код налоговой льготы");}
                    if (serchform.Строка_070 != "0" & Convert.ToDecimal(serchform.Строка_080) > 0)
                        {AddSuccessResult(result,"1.4", "Р2 ст. 070 < > 0 и Р2 ст. 080 > 0");}
                    // These three branches do not cover every case. A filled code with a zero
                    // amount, or a negative amount, adds no 1.4 result for that plot.
                    if (serchform.Строка_070 == "0" & (Convert.ToDecimal(serchform.Строка_080) == 0))
                        { AddNotExecuteResult(result, "1.4");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Rule 1.5 is the reverse of 1.4: it flags a code that is present while its
                    // amount is zero. An empty code with a positive amount adds no 1.5 result.
                    if (serchform.Строка_070 != "0" & Convert.ToDecimal(serchform.Строка_080) == 0)
                       {AddErrorResult(result, "1.5", "Не исчислена сумма налоговой льготы");}
                    if (serchform.Строка_070 != "0" & Convert.ToDecimal(serchform.Строка_080) > 0)
                        {AddSuccessResult(result,"1.5", "Р2 ст. 070 < > 0 и Р2 ст. 080 > 0");}
                    if (serchform.Строка_070 == "0" & (Convert.ToDecimal(serchform.Строка_080) == 0))
                        { AddNotExecuteResult(result, "1.5");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // For lines 090/100, line 100 is treated as the share of non-taxable area, as
                    // the error text of rule 1.7 shows.
                    if (serchform.Строка_090 == "0" & Convert.ToDecimal(serchform.Строка_100) > 0)
                       {AddErrorResult(result, "1.6", "Не указан код налоговой льготы");}
                    if (serchform.Строка_090 != "0" & Convert.ToDecimal(serchform.Строка_100) > 0)
                       {AddSuccessResult(result, "1.6", "Р2 ст. 090 > 0 и Р2 ст. 100 > 0");}
                    if (serchform.Строка_090 == "0" & (Convert.ToDecimal(serchform.Строка_100) == 0))
                        {AddNotExecuteResult(result, "1.6");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_090 != "0" & Convert.ToDecimal(serchform.Строка_100) == 0)
                       { AddErrorResult(result, "1.7", "Не указана доля необлагаемой площади земельного участка");}
                    if (serchform.Строка_090 != "0" & Convert.ToDecimal(serchform.Строка_100) > 0)
                       { AddSuccessResult(result, "1.7", "Р2 ст. 090 > 0 и Р2 ст. 100 > 0");}
                    if (serchform.Строка_090 == "0" & (Convert.ToDecimal(serchform.Строка_100) == 0))
                       {AddNotExecuteResult(result, "1.7");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_180 == "0" & Convert.ToDecimal(serchform.Строка_190) > 0)
                       {AddErrorResult(result, "1.8", "Не указав код налоговой льготы");}
                    if (serchform.Строка_180 != "0" & Convert.ToDecimal(serchform.Строка_190) > 0)
                        {AddSuccessResult(result, "1.8", "Р2 ст. 180 > 0 и Р2 ст. 190 > 0");}
                    if (serchform.Строка_180 == "0" & (Convert.ToDecimal(serchform.Строка_190) == 0))
                        {AddNotExecuteResult(result, "1.8");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_180 != "0" & Convert.ToDecimal(serchform.Строка_190) == 0)
                       {AddErrorResult(result, "1.9", "Не исчислена сумма налоговой льготы");}
                    if (serchform.Строка_180 != "0" & Convert.ToDecimal(serchform.Строка_190) > 0)
                        {AddSuccessResult(result, "1.9", "Р2 ст. 180 > 0 и Р2 ст. 190 > 0");}
                    if (serchform.Строка_180 == "0" & (Convert.ToDecimal(serchform.Строка_190) == 0))
                            {AddNotExecuteResult(result, "1.9");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_200 == "0" & Convert.ToDecimal(serchform.Строка_210) > 0)
                       {AddErrorResult(result, "1.10", "Не указав код налоговой льготы");}
                    if (serchform.Строка_200 != "0" & Convert.ToDecimal(serchform.Строка_210) > 0)
                        {AddSuccessResult(result, "1.10", "Р2 ст. 200 > 0 и Р2 ст. 210 > 0");}
                    if (serchform.Строка_200 == "0" & (Convert.ToDecimal(serchform.Строка_210) == 0))
                        {AddNotExecuteResult(result, "1.10");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_200 != "0" & Convert.ToDecimal(serchform.Строка_210) == 0)
                        {AddErrorResult(result, "1.11", "Не исчислена сумма налоговой льготы");}
                    if (serchform.Строка_200 != "0" & Convert.ToDecimal(serchform.Строка_210) > 0)
                       {AddSuccessResult(result,"1.11", "Р2 ст. 200 > 0 и Р2 ст. 210 > 0");}
                    if (serchform.Строка_200 == "0" & (Convert.ToDecimal(serchform.Строка_210) == 0))
                        { AddNotExecuteResult(result, "1.11");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_220 == "0" & Convert.ToDecimal(serchform.Строка_230) > 0)
                        {AddErrorResult(result, "1.12", "Не указан код налоговой льготы");}
                    if (serchform.Строка_220 != "0" & Convert.ToDecimal(serchform.Строка_230) > 0)
                       { AddSuccessResult(result, "1.12", "Р2 ст. 220 > 0 и Р2 ст. 230 > 0");}
                    if (serchform.Строка_220 == "0" & (Convert.ToDecimal(serchform.Строка_230) == 0))
                        { AddNotExecuteResult(result, "1.12");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_220 != "0" & Convert.ToDecimal(serchform.Строка_230) == 0)
                       { AddErrorResult(result, "1.13", "Не исчислена сумма налоговой льготы");}
                    if (serchform.Строка_220 != "0" & Convert.ToDecimal(serchform.Строка_230) > 0)
                       {AddSuccessResult(result, "1.13", "Р2 ст. 220 > 0 и Р2 ст. 230 > 0");}
                    if (serchform.Строка_220 == "0" & (Convert.ToDecimal(serchform.Строка_230) == 0))
                        {AddNotExecuteResult(result, "1.13");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Rule 1.14 always produces a result for each plot. Any line 240 other than
                    // the exact string "0" gives a warning rather than an error.
                    if (serchform.Строка_240 == "0")
                        {AddSuccessResult(result, "1.14", "Р2 ст. 240 = 0");}
                    else
                        {AddWarningResult(result, "1.14", "Возможно неправомерное применение льготы");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Rule 1.15 applies only when line 160 is positive. It then needs at least one
                    // of the pairs 180/190 or 200/210 to have both a code and a positive amount.
                    if (Convert.ToDecimal(serchform.Строка_160) > 0)
                    {
                        if (((serchform.Строка_180 != "0") && Convert.ToDecimal(serchform.Строка_190) > 0) ||
                            ((serchform.Строка_200 != "0") && Convert.ToDecimal(serchform.Строка_210) > 0))
                           {AddSuccessResult(result, "1.15", "Р2 ст. 180 и Р2 ст. 190 или Р2 ст. 200 и Р2 ст. 210 заполнены");}
                        else
                           {AddErrorResult(result, "1.15", "Возможно неправомерное применение льготы");}
                    }
                    else {AddNotExecuteResult(result, "1.15");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Rules 1.16, 1.17 and 1.28 round to whole units before comparing, using
                    // Math.Round's default banker's rounding. Example: 150 = 1000 and 170 = 0.7
                    // give 300, so line 190 must be 300.
                    if (Convert.ToDecimal(serchform.Строка_190) != 0)
                    {
                        // Rule 1.28 further down repeats this same formula for line 190, so one
                        // mismatch produces both a 1.16 error and a 1.28 error.
                        if (Convert.ToDecimal(serchform.Строка_190) == Math.Round(
                                Convert.ToDecimal(serchform.Строка_150)*
                                (1 - Convert.ToDecimal(serchform.Строка_170)), 0))
                            {AddSuccessResult(result, "1.16", "Р2 ст. 190 = Р2 ст. 150 x (1 - Р2 ст. 170)");}
                        else
                           {AddErrorResult(result, "1.16", "Р2 ст. 190 < > Р2 ст. 150 x (1 - Р2 ст. 170), неправильно определен коэффициент Кл");}
                    }
                    else {AddNotExecuteResult(result, "1.16");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (Convert.ToDecimal(serchform.Строка_210) != 0)
                    {
                        if (Convert.ToDecimal(serchform.Строка_210) == Math.Round(
                                Convert.ToDecimal(serchform.Строка_150)*
                                (1 - Convert.ToDecimal(serchform.Строка_170)), 0))
                            {AddSuccessResult(result, "1.17", "Р2 ст. 210 = Р2 ст. 150 x (1 - Р2 ст. 170)");}
                        else
                           {AddErrorResult(result, "1.17", "Р2 ст. 210 < > Р2 ст. 150 x (1 - Р2 ст. 170), неправильно определен коэффициент Кл");}
                    }
                    else {AddNotExecuteResult(result, "1.17");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Rule 1.18-1.23 uses an exact decimal comparison with no rounding, unlike the
                    // rules around it. Example: 050 = 100, 060 = 2, 100 = 0.5, 170 = 0.6 and 080 =
                    // 10 give 200 × 0.8 - 10 = 190 for line 110.
                    if (Convert.ToDecimal(serchform.Строка_050)*Convert.ToDecimal(serchform.Строка_060)*(1 - (Convert.ToDecimal(serchform.Строка_100)*(1 - Convert.ToDecimal(serchform.Строка_170)))) - Convert.ToDecimal(serchform.Строка_080)  == Convert.ToDecimal(serchform.Строка_110))
                       {AddSuccessResult(result, "1.18-1.23", "Р2 ст. 110 = (Р2 ст. 050 * Р2 ст. 060) - (Р2 ст. 050 * Р2 ст. 060 * Р2 ст. 1000 )*(1-Р2 ст. 170)-Р2 ст. 090");}
                    else
                        {AddErrorResult(result, "1.18-1.23", "Неправильно определена налоговая база");}
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Rule 1.24 requires coefficient 140 to be exactly 1 when line 130 is 12. Any
                    // other value of 130 makes the rule not applicable.
                    if (Convert.ToDecimal(serchform.Строка_130) == 12) 
                    {
                        if (Convert.ToDecimal(serchform.Строка_140) == 1)
                           {AddSuccessResult(result, "1.24", "Р2 ст. 140 = 1");}
                        else
                           {AddErrorResult(result, "1.24", "Р2 ст. 140 <> 1, неправильно указан коэффициент Кв");}
                    }
                    else { AddNotExecuteResult(result, "1.24");}

                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Rules 1.25 to 1.27 pick a divisor from the line 040 enum value: Item0
                    // divides by 100, Item1 by 50 and Item2 by 25. These match the ×1, ×2 and ×4
                    // factors in the messages. Any other enum value makes all three not
                    // applicable.
                    if (serchform.Строка_040 == ФайлДокументЗемНалНДСумПУРасчПлатЗНПерСтр.Item0)
                    {
                        // Example: 110 = 1000000, 120 = 1.5 and 140 = 1 give 15000 with divisor
                        // 100, or 30000 with divisor 50.
                        if (Convert.ToDecimal(serchform.Строка_150) == Math.Round(
                                Convert.ToDecimal(serchform.Строка_110) *
                                Convert.ToDecimal(serchform.Строка_120) * Convert.ToDecimal(serchform.Строка_140)/100, 0))
                           {AddSuccessResult(result, "1.25", "Р2 ст. 150 = (Р2 ст. 110 x Р2 ст. 120 x Р2 ст. 140) : 100"); }
                        else
                           { AddErrorResult(result, "1.25", "Р2 ст. 150 <> (Р2 ст. 110 x Р2 ст. 120 x Р2 ст. 140) : 100"); }
                    }
                    else
                        AddNotExecuteResult(result, "1.25");
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_040 == ФайлДокументЗемНалНДСумПУРасчПлатЗНПерСтр.Item1)
                    {
                        if (Convert.ToDecimal(serchform.Строка_150) == Math.Round(
                                Convert.ToDecimal(serchform.Строка_110) *
                                Convert.ToDecimal(serchform.Строка_120) * Convert.ToDecimal(serchform.Строка_140) / 50, 0))
                           {AddSuccessResult(result, "1.26", "Р2 ст. 150 = ((Р2 ст. 110 x Р2 ст. 120 x Р2 ст. 140) : 100) x 2"); }
                        else
                           {AddErrorResult(result, "1.26", "Р2 ст. 150 < > ((Р2 ст. 110 x Р2 ст. 120 x Р2 ст. 140) : 100) x 2"); }
                    }
                    else AddNotExecuteResult(result, "1.26");
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (serchform.Строка_040 == ФайлДокументЗемНалНДСумПУРасчПлатЗНПерСтр.Item2)
                    {
                        if (Convert.ToDecimal(serchform.Строка_150) == Math.Round(
                                Convert.ToDecimal(serchform.Строка_110) *
                                Convert.ToDecimal(serchform.Строка_120) * Convert.ToDecimal(serchform.Строка_140) / 25, 0))
                           {AddSuccessResult(result, "1.27", "Р2 ст. 150 = ((Р2 ст. 110 x Р2 ст. 120 x Р2 ст. 140) : 100) x 4"); }
                        else
                           {AddErrorResult(result, "1.27", "Р2 ст. 150 < > ((Р2 ст. 110 x Р2 ст. 120 x Р2 ст. 140) : 100) x 4"); }
                    }
                    else AddNotExecuteResult(result, "1.27");
                }
            }

            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    if (Convert.ToDecimal(serchform.Строка_190) != 0)
                    {
                        if (Convert.ToDecimal(serchform.Строка_190) == Math.Round(
                                Convert.ToDecimal(serchform.Строка_150)*
                                (1 - Convert.ToDecimal(serchform.Строка_170)), 0))
                           {AddSuccessResult(result, "1.28", "Р2 ст. 190 = Р2 ст. 150 x (1 - Р2 ст. 170)");}
                        else
                              { AddErrorResult(result, "1.28", "Р2 ст. 190 < > Р2 ст. 150 x (1 - Р2 ст. 170)");}
                    }
                    else { AddNotExecuteResult(result, "1.28");}
                }
            }



            // 1.29

            AddNotExecuteResult(result, "1.29");

            // Rule 1.29 is always reported as not applicable just above, whatever the declaration
            // holds.
            foreach (Файл.Раздел_1 mainform in mainForm.Разделы_1)
            {
                foreach (Файл.Раздел_2 serchform in mainform.Разделы_2)
                {
                    // Line 250 must equal the tax in 150 minus the relief amounts in 230, 190 and
                    // 210. The comparison is exact, with no rounding and no lower bound at zero.
                    if (Convert.ToDecimal(serchform.Строка_250) == Convert.ToDecimal(serchform.Строка_150) - Convert.ToDecimal(serchform.Строка_230) - Convert.ToDecimal(serchform.Строка_190) -Convert.ToDecimal(serchform.Строка_210))
                        {AddSuccessResult(result, "1.30-1.32", "Р2 ст. 250 = Р2 ст. 150 - Р2 ст. 230 - Р2 ст. 210 - Р2 ст. 190");}
                    else
                       { AddErrorResult(result, "1.30-1.32", "Р2 ст. 250 < > Р2 ст. 150 - Р2 ст. 230 - Р2 ст. 210 - Р2 ст. 190");}
                }
            }

            // Results come back grouped rule by rule, in rule order, and not grouped per plot.
            return result;
        }
    }
	#endregion
}
