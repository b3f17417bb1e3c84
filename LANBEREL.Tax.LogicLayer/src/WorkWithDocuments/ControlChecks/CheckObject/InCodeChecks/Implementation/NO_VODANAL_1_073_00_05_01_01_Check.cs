/*
 * Runs the in-code control checks for one water-tax declaration: it takes the deserialized file
 * from the environment, then walks its section lists Разделы1, Разделы21 and Разделы22 through a
 * fixed sequence of check blocks, each tied to a code from 1.1 to 2.23. Every block appends its
 * results into one list through the base-class helpers AddSuccessResult, AddErrorResult and
 * AddNotExecuteResult. The output order therefore follows the block order, and inside a block it
 * follows the order of rows in the section. Most blocks emit one result per row, plus a single
 * not-executed result when their section has no rows. No state is kept between calls; the list is
 * built fresh on each run and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities;
using NO_VODANAL_1_073_00_05_01_01 = LANBEREL.CameralCheckModel.Entities.NO_VODANAL_1_073_00_05_01_01;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
	/// <summary>
	/// Проверка декларации по водному налогу
	/// </summary>
	public class NO_VODANAL_1_073_00_05_01_01_Check : BaseDeclarationCheck
	{
		/// <summary>
		/// Cross-checks section 1 against subsections 2.1 and 2.2, and checks fields of those
		/// subsections against fixed value sets and recomputed totals. A field that is empty or
		/// zero yields a not-executed result for that row instead of a success or an error.
		/// </summary>
		public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
		{
			// The predicate accepts any declaration the environment offers. The cast assumes its
			// deserialized form is this schema's Файл; any other type throws InvalidCastException
			// before any result is built.
			var decl = (NO_VODANAL_1_073_00_05_01_01.Файл)env.GetDeclaration(d => true).DeserializedRepresentation;

			// This is the single accumulator for every block below. The helpers append to it, so
			// results come out in block order, then in row order.
			IList<ICameralCheckResult> result = new List<ICameralCheckResult>();

            #region 01
            // Check 1.1: each section 1 row's Строка010 must appear as Строка010 in at least one
            // 2.1 or 2.2 row. Example: section 1 has rows with A and B, and only A occurs in 2.1,
            // which gives one success and then one error.
            foreach (var raz1 in decl.Разделы1)
            {
                // A null or empty Строка010 gives a not-executed result for that row rather than
                // an error.
                if (!string.IsNullOrEmpty(raz1.Строка010))
                {
                    // The string == is an ordinal, case-sensitive match, so values that differ
                    // only in case or surrounding spaces count as missing. Any stops at the first
                    // match, so duplicate section 2 rows still give one result per section 1 row.
                    if (decl.Разделы21.Any(r => r.Строка010 == raz1.Строка010) || decl.Разделы22.Any(r => r.Строка010 == raz1.Строка010))
                        AddSuccessResult(result, "1.1", "Для КБК, указанному в разделе 1 по которому уплачивается налог, заполнен раздел 2");
                    else
                        AddErrorResult(result, "1.1", "Для КБК, указанному в разделе 1 по которому уплачивается налог, не заполнен раздел 2");
                }
                else
                    AddNotExecuteResult(result, "1.1");
            }
            // When section 1 has no rows, the loop adds nothing, so this adds the single
            // not-executed result for 1.1. The same pattern follows most blocks below.
            if (decl.Разделы1.Count() == 0)
                AddNotExecuteResult(result, "1.1");
            #endregion

            #region 02
            // Check 1.2 does the same lookup as 1.1, but on Строка020, and it searches both 2.1
            // and 2.2 rows.
            foreach (var raz1 in decl.Разделы1)
            {
                if (!string.IsNullOrEmpty(raz1.Строка020))
                {
                    if (decl.Разделы21.Any(r => r.Строка020 == raz1.Строка020) || decl.Разделы22.Any(r => r.Строка020 == raz1.Строка020))
                        AddSuccessResult(result, "1.2", "Для ОКТМО, указанному в разделе 1 по которому уплачивается налог, заполнен раздел 2");
                    else
                        AddErrorResult(result, "1.2", "Для ОКТМО, указанному в разделе 1 по которому уплачивается налог, не заполнен раздел 2");
                }
                else
                    AddNotExecuteResult(result, "1.2");
            }
            #endregion

            #region 21-01
            // Check 2.1 runs the reverse direction of 1.1 for subsection 2.1: each row's Строка010
            // must exist in section 1. Only section 1 is searched, not 2.2.
            foreach (var raz21 in decl.Разделы21)
            {
                if (!string.IsNullOrEmpty(raz21.Строка010))
                {
                    if (decl.Разделы1.Any(r => r.Строка010 == raz21.Строка010))
                        AddSuccessResult(result, "2.1", "КБК, указанный в разделе 2 подразделе 2.1, присутствует в разделе 1");
                    else
                        AddErrorResult(result, "2.1", "КБК, указанный в разделе 2 подразделе 2.1, отсутствует в разделе 1. Либо неверно указан КБК в разделе 2 подразделе 2.1");
                }
                else
                    AddNotExecuteResult(result, "2.1");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.1");
            #endregion

            #region 21-02
            // Check 2.2 mirrors 2.1 on Строка020, with the same ordinal string match.
            foreach (var raz21 in decl.Разделы21)
            {
                if (!string.IsNullOrEmpty(raz21.Строка020))
                {
                    if (decl.Разделы1.Any(r => r.Строка020 == raz21.Строка020))
                        AddSuccessResult(result, "2.2", "ОКТМО, указанный в разделе 2 подразделе 2.1, присутствует в разделе 1");
                    else
                        AddErrorResult(result, "2.2", "ОКТМО, указанный в разделе 2 подразделе 2.1, отсутствует в разделе 1. Либо неверно указан ОКТМО в разделе 2 подразделе 2.1");
                }
                else
                    AddNotExecuteResult(result, "2.2");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.2");
            #endregion

            #region 21-03
            // Check 2.3 validates the code in Строка050 of subsection 2.1 against the listed
            // inclusive ranges.
            foreach (var raz21 in decl.Разделы21)
            {
                if (!string.IsNullOrEmpty(raz21.Строка050))
                {
                    // Convert.ToInt32 parses using the current culture. A non-numeric string
                    // throws FormatException and a value beyond Int32 throws OverflowException;
                    // either one ends Execute without returning any results.
                    int var = Convert.ToInt32(raz21.Строка050);

                    // Bounds are inclusive and the ranges are only ORed, so their order doesn't
                    // matter. Example: 11013 falls in 11011–11015 and succeeds; 11016 lies between
                    // 11015 and 11021 and fails; 13075 succeeds through the wide 13010–13140
                    // range.
                    if (
                        (var >= 11011 && var <= 11015) ||
                        (var >= 11021 && var <= 11024) ||
                        (var >= 11031 && var <= 11036) ||
                        (var >= 11041 && var <= 11043) ||
                        (var >= 11051 && var <= 11054) ||
                        (var >= 11061 && var <= 11063) ||
                        (var >= 11071 && var <= 11076) ||
                        (var >= 11081 && var <= 11084) ||
                        (var >= 11091 && var <= 11092) ||
                        (var >= 11101 && var <= 11106) ||
                        (var >= 11111 && var <= 11122) ||
                        (var >= 12011 && var <= 12015) ||
                        (var >= 12021 && var <= 12024) ||
                        (var >= 12031 && var <= 12036) ||
                        (var >= 12041 && var <= 12043) ||
                        (var >= 12051 && var <= 12054) ||
                        (var >= 12061 && var <= 12063) ||
                        (var >= 12071 && var <= 12076) ||
                        (var >= 12081 && var <= 12084) ||
                        (var >= 12091 && var <= 12092) ||
                        (var >= 12101 && var <= 12106) ||
                        (var >= 12111 && var <= 12113) ||
                        (var >= 12121 && var <= 12122) ||
                        (var >= 13010 && var <= 13140) ||
                        (var >= 50091 && var <= 50092)
                        )
                        AddSuccessResult(result, "2.3", "Верно указан код вида водопользования в разделе 2 подразделе 2.1");
                    else
                        AddErrorResult(result, "2.3", "Неверно указан код вида водопользования в разделе 2 подразделе 2.1");
                }
                else
                    AddNotExecuteResult(result, "2.3");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.3");
            #endregion

            #region 21-04
            // Check 2.4: a zero Строка060 counts as not filled and skips the row. Otherwise
            // Строка060 must be at least Строка070 and at least Строка100, and the check fails if
            // either of them exceeds it.
            foreach (var raz21 in decl.Разделы21)
            {
                if (raz21.Строка060 != 0)
                {
                    // Example: 060 = 100, 070 = 30, 100 = 70 passes; 060 = 100 with 070 = 120
                    // fails.
                    if (raz21.Строка060 < raz21.Строка070 || raz21.Строка060 < raz21.Строка100)
                        AddErrorResult(result, "2.4", "Неверно указан объем забранной воды в разделе 2 подразделе 2.1");
                    else
                        AddSuccessResult(result, "2.4", "Верно указан объем забранной воды в разделе 2 подразделе 2.1");
                }
                else
                    AddNotExecuteResult(result, "2.4");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.4");
            #endregion

            #region 21-05
            // Check 2.5 is stricter than 2.4: Строка060 must equal the exact sum of Строка070 and
            // Строка100. With 060 = 100, 070 = 30, 100 = 70 it passes. With 100 = 60 it fails here
            // but still passes 2.4, so the row gets one result from each check.
            foreach (var raz21 in decl.Разделы21)
            {
                if (raz21.Строка060 != 0)
                {
                    if (raz21.Строка060 == (raz21.Строка070 + raz21.Строка100))
                        AddSuccessResult(result, "2.5", "Верно указан объем забранной воды в разделе 2 подразделе 2.1");
                    else
                        AddErrorResult(result, "2.5", "Неверно указан объем забранной воды в разделе 2 подразделе 2.1");
                }
                else
                    AddNotExecuteResult(result, "2.5");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.5");
            #endregion

            #region 21-06
            // Check 2.6 accepts only the exact strings "1", "2" and "3" in Строка080. Equals is
            // ordinal, so " 1" or "01" fail.
            foreach (var raz21 in decl.Разделы21)
            {
                if (!string.IsNullOrEmpty(raz21.Строка080))
                {
                    if (raz21.Строка080.Equals("1") || raz21.Строка080.Equals("2") || raz21.Строка080.Equals("3"))
                        AddSuccessResult(result, "2.6", "Верно указан код цели забора воды в разделе 2 подразделе 2.1");
                    else
                        AddErrorResult(result, "2.6", "Неверно указан код цели забора воды в разделе 2 подразделе 2.1");
                }
                else
                    AddNotExecuteResult(result, "2.6");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.6");
            #endregion

            #region 21-07
            // Check 2.7: a non-zero Строка100 must equal Строка101 plus Строка102, for example 70
            // = 50 + 20. A zero Строка100 skips the row even when Строка101 or Строка102 are set.
            foreach (var raz21 in decl.Разделы21)
            {
                if (raz21.Строка100 != 0)
                {
                    if (raz21.Строка100 == raz21.Строка101 + raz21.Строка102)
                        AddSuccessResult(result, "2.7", "Верно указан объем воды, забранной из водного объекта, признаваемый объектом налогообложения в разделе 2 подразделе 2.1");
                    else
                        AddErrorResult(result, "2.7", "Неверно указан объем воды, забранной из водного объекта, признаваемый объектом налогообложения в разделе 2 подразделе 2.1");
                }
                else
                    AddNotExecuteResult(result, "2.7");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.7");
            #endregion

            #region 21-08
            // Check 2.8 uses an if/else without braces. The inner else binds to the inner if and
            // the outer else binds to the zero test, so zero gives not-executed and any other
            // value except 1.1 or 1 gives an error. This is exact decimal equality, so 1.10 passes
            // but 1.09 fails.
            foreach (var raz21 in decl.Разделы21)
            {
                if (raz21.Строка140 != 0)                
                    if (raz21.Строка140 == 1.1M || raz21.Строка140 == 1)                    
                        AddSuccessResult(result, "2.8", "Корректный коэффициент в разделе 2 подраздела 2.1");                    
                    else                    
                        AddErrorResult(result, "2.8", "Допущена ошибка при определении коэффициента в разделе 2 подраздела 2.1");                    
                else                
                    AddNotExecuteResult(result, "2.8");                
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.8");
            #endregion

            #region 21-09
            foreach (var raz21 in decl.Разделы21)
            {
                // Check 2.9 allows only 10 or 1 in Строка150, with the same nesting as 2.8.
                if (raz21.Строка150 != 0)
                    if (raz21.Строка150 == 10 || raz21.Строка150 == 1)
                        AddSuccessResult(result, "2.9", "Корректный коэффициент в разделе 2 подраздела 2.1");
                    else
                        AddErrorResult(result, "2.9", "Допущена ошибка при определении коэффициента в разделе 2 подраздела 2.1");
                else
                    AddNotExecuteResult(result, "2.9");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.9");
            #endregion

            #region 21-10
            // Check 2.10 recomputes the 2.1 tax and compares it with a non-zero Строка160. The
            // formula is Строка101 × Строка110 plus Строка102 × Строка120, with each product also
            // multiplied by Строка130, Строка140 and Строка150, and the total rounded.
            foreach (var raz21 in decl.Разделы21)
            {
                if (raz21.Строка160 != 0)
                {
                    // Both values are converted to decimal so that the whole expression below is
                    // evaluated in decimal arithmetic.
                    decimal akv = Convert.ToDecimal(raz21.Строка110);
                    decimal akf = Convert.ToDecimal(raz21.Строка120);

                    // Math.Round on a decimal rounds to a whole number using banker's rounding:
                    // 34.5 becomes 34 and 35.5 becomes 36. Example: 101 = 10, 110 = 2, 102 = 5,
                    // 120 = 3 and 130 = 140 = 150 = 1 give 20 + 15 = 35, so Строка160 must be
                    // exactly 35.
                    if (raz21.Строка160 == Math.Round(raz21.Строка101 * akv * raz21.Строка130 * raz21.Строка140 * raz21.Строка150 + raz21.Строка102 * akf * raz21.Строка130 * raz21.Строка140 * raz21.Строка150))
                        AddSuccessResult(result, "2.10", "Верно определена сумма налога в разделе 2 подразделе 2.1");
                    else
                        AddErrorResult(result, "2.10", "Допущена ошибка при определении суммы налога в разделе 2 подразделе 2.1");
                }
                else
                    AddNotExecuteResult(result, "2.10");
            }
            if (decl.Разделы21.Count() == 0)
                AddNotExecuteResult(result, "2.10");
            #endregion
                        
            #region 22-01
            // Check 2.11 is the 2.1 lookup applied to subsection 2.2 rows: their Строка010 must
            // exist in section 1.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка010))
                {
                    if (decl.Разделы1.Any(r => r.Строка010 == raz22.Строка010))
                        AddSuccessResult(result, "2.11", "КБК, указанный в разделе 2 подразделе 2.2, присутствует в разделе 1");
                    else
                        AddErrorResult(result, "2.11", "КБК, указанный в разделе 2 подразделе 2.2, отсутствует в разделе 1. Либо неверно указан КБК в разделе 2 подразделе 2.2");
                }
                else
                    AddNotExecuteResult(result, "2.11");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.11");
            #endregion

            #region 22-02
            // Check 2.12 mirrors 2.11 on Строка020.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка020))
                {
                    if (decl.Разделы1.Any(r => r.Строка020 == raz22.Строка020))
                        AddSuccessResult(result, "2.12", "ОКТМО, указанный в разделе 2 подразделе 2.2, присутствует в разделе 1");
                    else
                        AddErrorResult(result, "2.12", "ОКТМО, указанный в разделе 2 подразделе 2.2, отсутствует в разделе 1. Либо неверно указан ОКТМО в разделе 2 подразделе 2.2");
                }
                else
                    AddNotExecuteResult(result, "2.12");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.12");
            #endregion

            #region 22-03
            // Check 2.13 validates the code of subsection 2.2. Here the code sits in Строка060,
            // and Строка070 to Строка100 are the numeric fields that 2.14 onward test.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    // Example: 30500 passes through 30100–32100, 40100 and 41200 pass only as
                    // exact values, and 40200 fails.
                    if ((var >= 21010 && var <= 21120) ||
                       (var >= 22010 && var <= 22140) ||
                       (var >= 30100 && var <= 32100) ||
                       (var == 40100) || (var == 41200) ||
                       (var >= 50091 && var <= 50092)
                       )
                        AddSuccessResult(result, "2.13", "Верно указан код вида водопользования в разделе 2 подразделе 2.2");
                    else
                        AddErrorResult(result, "2.13", "Неверно указан код вида водопользования в разделе 2 подразделе 2.2");
                }
                else
                    AddNotExecuteResult(result, "2.13");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.13");
            #endregion

            #region 22-04
            // Checks 2.14 to 2.23 each parse Строка060 again and run only for their own code
            // group. A row outside the group gets not-executed rather than an error, so each row
            // yields exactly one result per check.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    // This uses the same parsing as 2.3, so a non-numeric code here also throws
                    // and ends the whole run.
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 21010 && var <= 22140) || (var >= 50091 && var <= 50092))
                    {
                        // Within the 21010–22140 group, Строка080, Строка090 and Строка100 must
                        // all be zero, and any non-zero one fails. Codes 50091 and 50092 belong to
                        // the groups of 2.14, 2.15 and 2.16, so such a row passes all three only
                        // when Строка070 through Строка100 are all zero.
                        if (raz22.Строка080 == 0 && raz22.Строка090 == 0 && raz22.Строка100 == 0)
                            AddSuccessResult(result, "2.14", "Верно указан код вида водопользования в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.14", "Неверно указан код вида водопользования в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.14");
                }
                else
                    AddNotExecuteResult(result, "2.14");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.14");
            #endregion

            #region 22-05
            // Check 2.15: for the 30100–32100 group, Строка070, Строка090 and Строка100 must be
            // zero.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 30100 && var <= 32100) || (var >= 50091 && var <= 50092))
                    {
                        if (raz22.Строка070 == 0 && raz22.Строка090 == 0 && raz22.Строка100 == 0)
                            AddSuccessResult(result, "2.15", "Верно указан код вида водопользования в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.15", "Неверно указан код вида водопользования в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.15");
                }
                else
                    AddNotExecuteResult(result, "2.15");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.15");
            #endregion

            #region 22-06
            // Check 2.16: for 40100–41200, Строка070 and Строка080 must be zero, while Строка090
            // and Строка100 are tested by 2.19 and 2.20.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 40100 && var <= 41200) || (var >= 50091 && var <= 50092))
                    {
                        if (raz22.Строка070 == 0 && raz22.Строка080 == 0)
                            AddSuccessResult(result, "2.16", "Верно указан код вида водопользования в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.16", "Неверно указан код вида водопользования в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.16");
                }
                else
                    AddNotExecuteResult(result, "2.16");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.16");
            #endregion

            #region 22-07
            // Checks 2.17 to 2.20 only require the group's own field to be non-negative: zero
            // passes and -1 fails. This one tests Строка070 for the 21010–22140 group.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 21010 && var <= 22140) || (var >= 50091 && var <= 50092))
                    {
                        if (raz22.Строка070 >= 0)
                            AddSuccessResult(result, "2.17", "Верно указан код вида водопользования в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.17", "Неверно указан код вида водопользования в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.17");
                }
                else
                    AddNotExecuteResult(result, "2.17");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.17");
            #endregion

            #region 22-08
            // Check 2.18 applies the same test to Строка080 for the 30100–32100 group.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 30100 && var <= 32100) || (var >= 50091 && var <= 50092))
                    {
                        if (raz22.Строка080 >= 0)
                            AddSuccessResult(result, "2.18", "Верно указан код вида водопользования в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.18", "Неверно указан код вида водопользования в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.18");
                }
                else
                    AddNotExecuteResult(result, "2.18");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.18");
            #endregion

            #region 22-09
            // Check 2.19 applies it to Строка090 and 2.20 applies it to Строка100, both for the
            // 40100–41200 group.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 40100 && var <= 41200) ||  (var >= 50091 && var <= 50092))
                    {
                        if (raz22.Строка090 >= 0)
                            AddSuccessResult(result, "2.19", "Верно указан код вида водопользования в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.19", "Неверно указан код вида водопользования в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.19");
                }
                else
                    AddNotExecuteResult(result, "2.19");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.19");
            #endregion

            #region 22-10
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 40100 && var <= 41200) || (var >= 50091 && var <= 50092))
                    {
                        if (raz22.Строка100 >= 0)
                            AddSuccessResult(result, "2.20", "Верно указан код вида водопользования в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.20", "Неверно указан код вида водопользования в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.20");
                }
                else
                    AddNotExecuteResult(result, "2.20");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.20");
            #endregion

            #region 22-11
            // Check 2.21 recomputes the tax for the 21010–22140 group as Строка070 × Строка110 ×
            // Строка120 / 4, rounded to a whole number, and compares it with Строка130.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 21010 && var <= 22140) || (var >= 50091 && var <= 50092))
                    {
                        decimal akv = Convert.ToDecimal(raz22.Строка110);

                        // Example: 070 = 8, 110 = 3, 120 = 1 give 24 / 4 = 6; with 070 = 7 the
                        // value is 5.25, which rounds to 5. Decimal division keeps the fraction,
                        // so rounding happens only at the end.
                        if (raz22.Строка130 == Math.Round(raz22.Строка070 * akv * raz22.Строка120 / 4))
                            AddSuccessResult(result, "2.21", "Верно указана сумма налога в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.21", "Допущена ошибка при определении суммы налога в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.21");
                }
                else
                    AddNotExecuteResult(result, "2.21");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.21");
            #endregion

            #region 22-12
            // Check 2.22 uses Строка080 × Строка110 × Строка120 for the 30100–32100 group, with no
            // divisor; for example, 080 = 4, 110 = 2.5, 120 = 1 give 10.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 30100 && var <= 32100) || (var >= 50091 && var <= 50092))
                    {
                        decimal akv = Convert.ToDecimal(raz22.Строка110);

                        if (raz22.Строка130 == Math.Round(raz22.Строка080 * akv * raz22.Строка120))
                            AddSuccessResult(result, "2.22", "Верно указана сумма налога в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.22", "Допущена ошибка при определении суммы налога в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.22");
                }
                else
                    AddNotExecuteResult(result, "2.22");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.22");
            #endregion

            #region 22-13
            // Check 2.23 covers codes 40100–42100. It multiplies Строка090 by Строка100, Строка110
            // and Строка120, then divides by 100.
            foreach (var raz22 in decl.Разделы22)
            {
                if (!string.IsNullOrEmpty(raz22.Строка060))
                {
                    int var = Convert.ToInt32(raz22.Строка060);
                    if ((var >= 40100 && var <= 42100) || (var >= 50091 && var <= 50092))
                    {
                        decimal akv = Convert.ToDecimal(raz22.Строка110);

                        // Example: 090 = 50, 100 = 2, 110 = 10, 120 = 1 give 1000 / 100 = 10, so
                        // Строка130 must be 10. A row with 50091 or 50092 enters 2.21, 2.22 and
                        // 2.23, so its single Строка130 must match all three formulas to pass all
                        // three checks.
                        if (raz22.Строка130 == Math.Round(raz22.Строка090 * raz22.Строка100 * akv * raz22.Строка120 / 100))
                            AddSuccessResult(result, "2.23", "Верно указана сумма налога в разделе 2 подразделе 2.2");
                        else
                            AddErrorResult(result, "2.23", "Допущена ошибка при определении суммы налога в разделе 2 подразделе 2.2");
                    }
                    else
                        AddNotExecuteResult(result, "2.23");
                }
                else
                    AddNotExecuteResult(result, "2.23");
            }
            if (decl.Разделы22.Count() == 0)
                AddNotExecuteResult(result, "2.23");
            #endregion
                        
            // The list is returned as built, with results in the order the blocks ran and each
            // block's entries in row order.
            return result;
		}
	}
}
