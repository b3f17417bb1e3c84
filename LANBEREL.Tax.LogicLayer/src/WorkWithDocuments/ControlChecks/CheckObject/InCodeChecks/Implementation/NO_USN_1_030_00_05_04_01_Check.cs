/*
 * Validates one simplified-taxation return by reading the declaration held in the environment,
 * turning the text figures of sections 1.1, 1.2, 2.1, 2.2 and 3 into doubles, and testing the
 * arithmetic links between them. Execute works in two phases within one call. It first fills a set
 * of local variables from whichever sections are present, then runs checks 1.0 to 1.46 in a fixed
 * order against those locals. Each check adds a passed, failed or not-applicable entry to one list
 * through the inherited AddSuccessResult, AddErrorResult and AddNotExecuteResult helpers, and that
 * list is returned. No state outlives the call, so the reading phase must stay ahead of every
 * check that uses its values.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.CameralCheckModel.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Control checks for a simplified-taxation return that take each section's figures and test
    /// the arithmetic links between them.
    /// </summary>
    public class NO_USN_1_030_00_05_04_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Runs every numbered control check in a fixed order and returns one result per code run,
        /// each recorded as passed, failed or not applicable.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<CameralCheckModel.Entities.ICameralCheckResult> Execute(CameralCheckModel.Entities.IEnviroment env, Tax.DAL.Entities.IDocument document, System.Collections.Generic.IEnumerable<Tax.DAL.Entities.IDocument> relatedDocuments)
        {


            // The declaration is taken from the environment rather than from the document
            // parameter, and neither it nor the related documents are checked for null before use.
            var сheckingObject = env.GetDeclaration(d => true).DeserializedRepresentation as CameralCheckModel.Entities.NO_USN_1_030_00_05_04_01.NO_USN_1_030_00_05_04_01;
            // A new list is built on each call, so results never carry over between returns. The
            // order of the Add calls below is the order the caller sees, because every check
            // appends to the end of this list.
            List<ICameralCheckResult> results = new List<ICameralCheckResult>();

            // The 0.0 literal makes each of these variables infer double. With a plain 0 they
            // would be int, and the later assignments from Double.TryParse would not compile. The
            // zero also serves as the value a line keeps when its section is absent.
            var Раздел1_1Стр020 = 0.0;
            var Раздел1_1Стр040 = 0.0;
            var Раздел1_1Стр050 = 0.0;
            var Раздел1_1Стр070 = 0.0;
            var Раздел1_1Стр080 = 0.0;
            var Раздел1_1Стр100 = 0.0;
            var Раздел1_1Стр110 = 0.0;

            var Раздел1_2Стр020 = 0.0;
            var Раздел1_2Стр040 = 0.0;
            var Раздел1_2Стр050 = 0.0;
            var Раздел1_2Стр070 = 0.0;
            var Раздел1_2Стр080 = 0.0;
            var Раздел1_2Стр100 = 0.0;
            var Раздел1_2Стр110 = 0.0;
            var Раздел1_2Стр120 = 0.0;

            var Раздел2_1Стр102 = string.Empty;
            var Раздел2_1Стр110 = 0.0;
            var Раздел2_1Стр111 = 0.0;
            var Раздел2_1Стр112 = 0.0;
            var Раздел2_1Стр113 = 0.0;
            var Раздел2_1Стр120 = 0.0;
            var Раздел2_1Стр130 = 0.0;
            var Раздел2_1Стр140 = 0.0;
            var Раздел2_1Стр131 = 0.0;
            var Раздел2_1Стр141 = 0.0;
            var Раздел2_1Стр132 = 0.0;
            var Раздел2_1Стр142 = 0.0;
            var Раздел2_1Стр133 = 0.0;
            var Раздел2_1Стр143 = 0.0;

            var Раздел2_2Стр270 = 0.0;
            var Раздел2_2Стр210 = 0.0;
            var Раздел2_2Стр220 = 0.0;
            var Раздел2_2Стр271 = 0.0;
            var Раздел2_2Стр272 = 0.0;
            var Раздел2_2Стр273 = 0.0;
            var Раздел2_2Стр280 = 0.0;
            var Раздел2_2Стр240 = 0.0;
            var Раздел2_2Стр241 = 0.0;
            var Раздел2_2Стр211 = 0.0;
            var Раздел2_2Стр221 = 0.0;
            var Раздел2_2Стр242 = 0.0;
            var Раздел2_2Стр212 = 0.0;
            var Раздел2_2Стр222 = 0.0;
            var Раздел2_2Стр243 = 0.0;
            var Раздел2_2Стр213 = 0.0;
            var Раздел2_2Стр223 = 0.0;
            var Раздел2_2Стр230 = 0.0;
            var Раздел2_2Стр250 = 0.0;
            var Раздел2_2Стр251 = 0.0;
            var Раздел2_2Стр252 = 0.0;
            var Раздел2_2Стр253 = 0.0;
            var Раздел2_2Стр260 = 0.0;
            var Раздел2_2Стр261 = 0.0;
            var Раздел2_2Стр262 = 0.0;
            var Раздел2_2Стр263 = 0.0;

            // The four section 3 totals are read only by check 1.46, which needs no other section.
            var Раздел3Итого7 = 0.0;
            var Раздел3Итого3 = 0.0;
            var Раздел3Итого4 = 0.0;
            var Раздел3Итого6 = 0.0;

            // Every figure starts at zero and stays zero if its section is missing or its text
            // fails to parse, so an unparsable line counts as zero in all checks rather than
            // raising an error. Double.TryParse uses the current culture, so the decimal separator
            // it accepts depends on the machine's settings.
            if (сheckingObject.Раздел1_1 != null)
            {
                Раздел1_1Стр020 = Double.TryParse(сheckingObject.Раздел1_1.Стр020, out double temp) ? temp : 0;
                Раздел1_1Стр040 = Double.TryParse(сheckingObject.Раздел1_1.Стр040, out temp) ? temp : 0;
                // Lines 040, 050, 070, 080, 100 and 110 are kept at zero or above; the formulas in
                // checks 1.2 to 1.10 rely on these signs, and a negative value is compared as zero.
                if (Раздел1_1Стр040 < 0)
                {
                    Раздел1_1Стр040 = 0;
                }
                Раздел1_1Стр050 = Double.TryParse(сheckingObject.Раздел1_1.Стр050, out temp) ? temp : 0;
                if (Раздел1_1Стр050 < 0)
                {
                    Раздел1_1Стр050 = 0;
                }
                Раздел1_1Стр070 = Double.TryParse(сheckingObject.Раздел1_1.Стр070, out temp) ? temp : 0;
                if (Раздел1_1Стр070 < 0)
                {
                    Раздел1_1Стр070 = 0;
                }
                Раздел1_1Стр080 = Double.TryParse(сheckingObject.Раздел1_1.Стр080, out temp) ? temp : 0;
                if (Раздел1_1Стр080 < 0)
                {
                    Раздел1_1Стр080 = 0;
                }
                Раздел1_1Стр100 = Double.TryParse(сheckingObject.Раздел1_1.Стр100, out temp) ? temp : 0;
                if (Раздел1_1Стр100 < 0)
                {
                    Раздел1_1Стр100 = 0;
                }
                Раздел1_1Стр110 = Double.TryParse(сheckingObject.Раздел1_1.Стр110, out temp) ? temp : 0;
                if (Раздел1_1Стр110 < 0)
                {
                    Раздел1_1Стр110 = 0;
                }
            }
            if (сheckingObject.Раздел1_2 != null)
            {
                // Section 1.2 applies the same sign limits as section 1.1; line 120 is read
                // without any limit.
                Раздел1_2Стр020 = Double.TryParse(сheckingObject.Раздел1_2.Стр020, out double temp) ? temp : 0;
                Раздел1_2Стр040 = Double.TryParse(сheckingObject.Раздел1_2.Стр040, out temp) ? temp : 0;
                if (Раздел1_2Стр040 < 0)
                {
                    Раздел1_2Стр040 = 0;
                }
                Раздел1_2Стр050 = Double.TryParse(сheckingObject.Раздел1_2.Стр050, out temp) ? temp : 0;
                if (Раздел1_2Стр050 < 0)
                {
                    Раздел1_2Стр050 = 0;
                }
                Раздел1_2Стр070 = Double.TryParse(сheckingObject.Раздел1_2.Стр070, out temp) ? temp : 0;
                if (Раздел1_2Стр070 < 0)
                {
                    Раздел1_2Стр070 = 0;
                }
                Раздел1_2Стр080 = Double.TryParse(сheckingObject.Раздел1_2.Стр080, out temp) ? temp : 0;
                if (Раздел1_2Стр080 < 0)
                {
                    Раздел1_2Стр080 = 0;
                }
                Раздел1_2Стр100 = Double.TryParse(сheckingObject.Раздел1_2.Стр100, out temp) ? temp : 0;
                if (Раздел1_2Стр100 < 0)
                {
                    Раздел1_2Стр100 = 0;
                }
                Раздел1_2Стр110 = Double.TryParse(сheckingObject.Раздел1_2.Стр110, out temp) ? temp : 0;
                if (Раздел1_2Стр110 < 0)
                {
                    Раздел1_2Стр110 = 0;
                }
                Раздел1_2Стр120 = Double.TryParse(сheckingObject.Раздел1_2.Стр120, out temp) ? temp : 0;
            }
            if (сheckingObject.Раздел2_1 != null)
            {

                // Line 102 is kept as text because checks 1.23 and 1.28 to 1.31 compare it with
                // string codes rather than numbers.
                Раздел2_1Стр102 = сheckingObject.Раздел2_1.Стр102;
                // No line of section 2.1 is clamped. A negative entry such as 140 = -100 makes 130
                // - 140 larger by 100 in check 1.0, rather than being treated as zero.
                Раздел2_1Стр110 = Double.TryParse(сheckingObject.Раздел2_1.Стр110, out double temp) ? temp : 0;
                Раздел2_1Стр111 = Double.TryParse(сheckingObject.Раздел2_1.Стр111, out temp) ? temp : 0;
                Раздел2_1Стр112 = Double.TryParse(сheckingObject.Раздел2_1.Стр112, out temp) ? temp : 0;
                Раздел2_1Стр113 = Double.TryParse(сheckingObject.Раздел2_1.Стр113, out temp) ? temp : 0;
                Раздел2_1Стр120 = Double.TryParse(сheckingObject.Раздел2_1.Стр120, out temp) ? temp : 0;
                Раздел2_1Стр130 = Double.TryParse(сheckingObject.Раздел2_1.Стр130, out temp) ? temp : 0;
                Раздел2_1Стр140 = Double.TryParse(сheckingObject.Раздел2_1.Стр140, out temp) ? temp : 0;
                Раздел2_1Стр131 = Double.TryParse(сheckingObject.Раздел2_1.Стр131, out temp) ? temp : 0;
                Раздел2_1Стр141 = Double.TryParse(сheckingObject.Раздел2_1.Стр141, out temp) ? temp : 0;
                Раздел2_1Стр132 = Double.TryParse(сheckingObject.Раздел2_1.Стр132, out temp) ? temp : 0;
                Раздел2_1Стр142 = Double.TryParse(сheckingObject.Раздел2_1.Стр142, out temp) ? temp : 0;
                Раздел2_1Стр133 = Double.TryParse(сheckingObject.Раздел2_1.Стр133, out temp) ? temp : 0;
                Раздел2_1Стр143 = Double.TryParse(сheckingObject.Раздел2_1.Стр143, out temp) ? temp : 0;
            }
            if (сheckingObject.Раздел2_2 != null)
            {

                Раздел2_2Стр270 = Double.TryParse(сheckingObject.Раздел2_2.Стр270, out double temp) ? temp : 0;
                Раздел2_2Стр210 = Double.TryParse(сheckingObject.Раздел2_2.Стр210, out temp) ? temp : 0;
                Раздел2_2Стр220 = Double.TryParse(сheckingObject.Раздел2_2.Стр220, out temp) ? temp : 0;
                Раздел2_2Стр271 = Double.TryParse(сheckingObject.Раздел2_2.Стр271, out temp) ? temp : 0;
                Раздел2_2Стр272 = Double.TryParse(сheckingObject.Раздел2_2.Стр272, out temp) ? temp : 0;
                Раздел2_2Стр273 = Double.TryParse(сheckingObject.Раздел2_2.Стр273, out temp) ? temp : 0;
                Раздел2_2Стр280 = Double.TryParse(сheckingObject.Раздел2_2.Стр280, out temp) ? temp : 0;
                Раздел2_2Стр240 = Double.TryParse(сheckingObject.Раздел2_2.Стр240, out temp) ? temp : 0;
                // Lines 240, 241, 211, 221 and 250 to 253 are kept at zero or above before any
                // check reads them; lines 242, 212, 222, 243, 213, 223 and 230 are taken as parsed.
                if (Раздел2_2Стр240 < 0)
                {
                    Раздел2_2Стр240 = 0;
                }
                Раздел2_2Стр241 = Double.TryParse(сheckingObject.Раздел2_2.Стр241, out temp) ? temp : 0;
                if (Раздел2_2Стр241 < 0)
                {
                    Раздел2_2Стр241 = 0;
                }
                Раздел2_2Стр211 = Double.TryParse(сheckingObject.Раздел2_2.Стр211, out temp) ? temp : 0;
                if (Раздел2_2Стр211 < 0)
                {
                    Раздел2_2Стр211 = 0;
                }
                Раздел2_2Стр221 = Double.TryParse(сheckingObject.Раздел2_2.Стр221, out temp) ? temp : 0;
                if (Раздел2_2Стр221 < 0)
                {
                    Раздел2_2Стр221 = 0;
                }
                Раздел2_2Стр242 = Double.TryParse(сheckingObject.Раздел2_2.Стр242, out temp) ? temp : 0;
                Раздел2_2Стр212 = Double.TryParse(сheckingObject.Раздел2_2.Стр212, out temp) ? temp : 0;
                Раздел2_2Стр222 = Double.TryParse(сheckingObject.Раздел2_2.Стр222, out temp) ? temp : 0;
                Раздел2_2Стр243 = Double.TryParse(сheckingObject.Раздел2_2.Стр243, out temp) ? temp : 0;
                Раздел2_2Стр213 = Double.TryParse(сheckingObject.Раздел2_2.Стр213, out temp) ? temp : 0;
                Раздел2_2Стр223 = Double.TryParse(сheckingObject.Раздел2_2.Стр223, out temp) ? temp : 0;
                Раздел2_2Стр230 = Double.TryParse(сheckingObject.Раздел2_2.Стр230, out temp) ? temp : 0;
                Раздел2_2Стр250 = Double.TryParse(сheckingObject.Раздел2_2.Стр250, out temp) ? temp : 0;
                if (Раздел2_2Стр250 < 0)
                {
                    Раздел2_2Стр250 = 0;
                }
                Раздел2_2Стр251 = Double.TryParse(сheckingObject.Раздел2_2.Стр251, out temp) ? temp : 0;
                if (Раздел2_2Стр251 < 0)
                {
                    Раздел2_2Стр251 = 0;
                }
                Раздел2_2Стр252 = Double.TryParse(сheckingObject.Раздел2_2.Стр252, out temp) ? temp : 0;
                if (Раздел2_2Стр252 < 0)
                {
                    Раздел2_2Стр252 = 0;
                }
                Раздел2_2Стр253 = Double.TryParse(сheckingObject.Раздел2_2.Стр253, out temp) ? temp : 0;
                if (Раздел2_2Стр253 < 0)
                {
                    Раздел2_2Стр253 = 0;
                }
                // The rates in lines 260 to 263 are assigned directly, without parsing, unlike the
                // other lines of this section.
                Раздел2_2Стр260 = сheckingObject.Раздел2_2.Стр260;
                Раздел2_2Стр261 = сheckingObject.Раздел2_2.Стр261;
                Раздел2_2Стр262 = сheckingObject.Раздел2_2.Стр262;
                Раздел2_2Стр263 = сheckingObject.Раздел2_2.Стр263;
            }

            if (сheckingObject.Раздел3 != null)
            {
                // Section 3 totals are parsed the same way, with zero standing for a missing or
                // unparsable value.
                Раздел3Итого7 = Double.TryParse(сheckingObject.Раздел3.Итого7, out double temp) ? temp : 0;
                Раздел3Итого3 = Double.TryParse(сheckingObject.Раздел3.Итого3, out temp) ? temp : 0;
                Раздел3Итого4 = Double.TryParse(сheckingObject.Раздел3.Итого4, out temp) ? temp : 0;
                Раздел3Итого6 = Double.TryParse(сheckingObject.Раздел3.Итого6, out temp) ? temp : 0;
            }



            // Checks 1.0 to 1.10 each repeat the test for sections 1.1 and 2.1 themselves. This
            // way every one of these codes gets its own not-applicable entry when either section
            // is absent, instead of being skipped.
            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // A negative difference sends 1.0 to not applicable. For example, 130 = 2000 and
                // 140 = 5000 give -3000. In that case 1.1 is also not applicable, because 130 and
                // 140 differ.
                if (Раздел2_1Стр130 - Раздел2_1Стр140 >= 0)
                {
                    // Only runs when 130 - 140 is not negative, so line 020 is expected to equal
                    // that difference. Example: 130 = 5000 and 140 = 2000 give 3000.
                    if (Раздел1_1Стр020 == Раздел2_1Стр130 - Раздел2_1Стр140)
                    {
                        // The check code string identifies each entry, and the message shows the
                        // rule in form-line terms. Passed and failed entries for the same check
                        // share the code and differ only in the helper called and the message.
                        AddSuccessResult(results, "1.0", "р. 1.1 ст. 020 = р. 2.1 ст. 130 - р. 2.1 ст. 140 ");
                    }
                    else
                    {
                        AddErrorResult(results, "1.0", "р. 1.1 ст. 020 <> р. 2.1 ст. 130 - р. 2.1 ст. 140 ");
                    }
                }
                else
                {
                    // This not-applicable entry differs from the one in the outer else. Here both
                    // sections are present, but the precondition on 130 - 140 fails.
                    AddNotExecuteResult(results, "1.0");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.0");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // When lines 130 and 140 are equal the difference is zero, so 1.0 and 1.1 both
                // apply and both expect line 020 to be zero.
                if (Раздел2_1Стр140 == Раздел2_1Стр130)
                {

                    if (Раздел1_1Стр020 == 0)
                    {
                        AddSuccessResult(results, "1.1", "р. 1.1 ст. 020 = 0, если р. 2.1 ст. 130 = р. 2.1 ст. 140");
                    }
                    else
                    {
                        AddErrorResult(results, "1.1", "р. 1.1 ст. 020 <> 0, если р. 2.1 ст. 130 = р. 2.1 ст. 140");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.1");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.1");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // Checks 1.2 and 1.3 both apply when this expression is exactly zero, and both
                // then expect line 040 to be zero.
                if (Раздел2_1Стр131 - Раздел2_1Стр141 - Раздел1_1Стр020 >= 0)
                {
                    if (Раздел1_1Стр040 == Раздел2_1Стр131 - Раздел2_1Стр141 - Раздел1_1Стр020)
                    {
                        AddSuccessResult(results, "1.2", "р. 1.1 ст. 040 = р. 2.1 ст. 131 - р. 2.1 ст. 141 - р. 1.1 ст. 020, если р. 2.1 ст. 131 - р. 2.1 ст. 141 - р. 1.1 ст. 020 => 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.2", "р. 1.1 ст. 040 <> р. 2.1 ст. 131 - р. 2.1 ст. 141 - р. 1.1 ст. 020, если р. 2.1 ст. 131 - р. 2.1 ст. 141 - р. 1.1 ст. 020 => 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.2");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.2");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // This guard is the complement of the one in 1.4 plus the zero case. For any
                // figures, exactly one of 1.3 and 1.4 runs when both sections are present.
                if (Раздел2_1Стр131 - Раздел2_1Стр141 - Раздел1_1Стр020 <= 0)
                {
                    // Example: 131 = 1000, 141 = 0 and 020 = 1500 give -500. Check 1.3 then
                    // expects 040 = 0, while check 1.4 on the same figures expects 050 = 500.
                    if (Раздел1_1Стр040 == 0)
                    {
                        AddSuccessResult(results, "1.3", "р. 1.1 ст. 040 = 0, если р. 2.1 ст. 131 - р. 2.1 ст. 141 - р. 1.1 ст. 020 <= 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.3", "р. 1.1 ст. 040 <> 0, если р. 2.1 ст. 131 - р. 2.1 ст. 141 - р. 1.1 ст. 020 <= 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.3");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.3");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // Only strictly negative values reach here. Example: 131 = 1000, 141 = 0, 020 =
                // 1500 gives -500, so line 050 is expected to be 1500 - 1000 = 500.
                if (Раздел2_1Стр131 - Раздел2_1Стр141 - Раздел1_1Стр020 < 0)
                {
                    // The expected value is the negation of the guard expression, so it is always
                    // positive when this check runs. Because 050 was clamped when read, a negative
                    // entry can never match it.
                    if (Раздел1_1Стр050 == Раздел1_1Стр020 - Раздел2_1Стр131 + Раздел2_1Стр141)
                    {
                        AddSuccessResult(results, "1.4", "р. 1.1 ст. 050 = р. 1.1 ст. 020 - р. 2.1 ст. 131 + р. 2.1 ст. 141, если р. 2.1 ст. 131 - р. 2.1 ст. 141 - р. 1.1 ст. 020 < 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.4", "р. 1.1 ст. 050 <> р. 1.1 ст. 020 - р. 2.1 ст. 131 + р. 2.1 ст. 141, если р. 2.1 ст. 131 - р. 2.1 ст. 141 - р. 1.1 ст. 020 < 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.4");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.4");
            }


            // The list holds one entry per check code, in the order the checks run; a code gets a
            // not-applicable entry whenever its section is absent or its precondition fails, so
            // downstream readers can expect each code to appear even on an empty return.
            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // Line 050 was already kept at zero or above when it was read, so this second
                // limit changes nothing for the values produced above; any edit to the reading step
                // has to keep 050 non-negative for the formulas below to match their messages.
                if (Раздел1_1Стр050 < 0)
                {
                    Раздел1_1Стр050 = 0;
                }


                // Both 1.5 and 1.6 test this same expression with opposite signs, so when it is
                // exactly zero both run: 1.5 then requires line 070 to equal zero and 1.6 requires
                // the same thing, and the two agree.
                if (Раздел2_1Стр132 - Раздел2_1Стр142 - Раздел1_1Стр020 - Раздел1_1Стр040 + Раздел1_1Стр050 >= 0)
                {
                    if (Раздел1_1Стр070 == Раздел2_1Стр132 - Раздел2_1Стр142 - Раздел1_1Стр020 - Раздел1_1Стр040 + Раздел1_1Стр050)
                    {
                        AddSuccessResult(results, "1.5", "р. 1.1 ст. 070 = р. 2.1 ст. 132 - р. 2.1 ст. 142 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050, если р. 2.1 ст. 132 - р. 2.1 ст. 142 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 => 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.5", "р. 1.1 ст. 070 <> р. 2.1 ст. 132 - р. 2.1 ст. 142 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050, если р. 2.1 ст. 132 - р. 2.1 ст. 142 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 => 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.5");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.5");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // Checks 1.6 and 1.7 share this guard; 1.7 uses "<= 0" while its message text says
                // "< 0", and the code is what decides.
                if (Раздел2_1Стр132 - Раздел2_1Стр142 - Раздел1_1Стр020 - Раздел1_1Стр040 + Раздел1_1Стр050 <= 0)
                {
                    if (Раздел1_1Стр070 == 0)
                    {
                        AddSuccessResult(results, "1.6", "р. 1.1 ст. 070 = 0, если р. 2.1 ст. 132 - р. 2.1 ст. 142 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 <= 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.6", "р. 1.1 ст. 070 <> 0, если р. 2.1 ст. 132 - р. 2.1 ст. 142 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 <= 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.6");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.6");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                if (Раздел2_1Стр132 - Раздел2_1Стр142 - Раздел1_1Стр020 - Раздел1_1Стр040 + Раздел1_1Стр050 <= 0)
                {
                    // Example: 020 = 300, 040 = 200, 050 = 0, 132 = 400, 142 = 0 gives an expected
                    // 080 of 100; line 080 was kept at zero or above when read, so a negative entry
                    // compares as zero.
                    if (Раздел1_1Стр080 == Раздел1_1Стр020 + Раздел1_1Стр040 - Раздел1_1Стр050 - Раздел2_1Стр132 + Раздел2_1Стр142)
                    {
                        AddSuccessResult(results, "1.7", "р. 1.1 ст. 080 = р. 1.1 ст. 020 + р. 1.1 ст. 040 - р. 1.1 ст. 050 - р. 2.1 ст. 132 + р. 2.1 ст. 142, если р. 2.1 ст. 132 - р. 2.1 ст. 142 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 < 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.7", "р. 1.1 ст. 080 <> р. 1.1 ст. 020 + р. 1.1 ст. 040 - р. 1.1 ст. 050 - р. 2.1 ст. 132 + р. 2.1 ст. 142, если р. 2.1 ст. 132 - р. 2.1 ст. 142 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 < 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.7");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.7");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // The sign guards on 070, 080 and 100 always hold here because those values were
                // clamped when read, so in practice only the last term decides whether 1.8 and 1.9
                // run. Example: 133 = 900, 143 = 100, 020 = 300, 040 = 200, 050 = 0, 070 = 100,
                // 080 = 0 gives 900 - 100 - 300 - 200 + 0 - 100 + 0 = 200, so 1.8 expects line 100
                // to be 200.
                if (Раздел1_1Стр070 >= 0 && Раздел1_1Стр080 >= 0 && Раздел1_1Стр100 >= 0 && Раздел2_1Стр133 - Раздел2_1Стр143 - Раздел1_1Стр020 - Раздел1_1Стр040 + Раздел1_1Стр050 - Раздел1_1Стр070 + Раздел1_1Стр080 >= 0)
                {
                    if (Раздел1_1Стр100 == Раздел2_1Стр133 - Раздел2_1Стр143 - Раздел1_1Стр020 - Раздел1_1Стр040 + Раздел1_1Стр050 - Раздел1_1Стр070 + Раздел1_1Стр080)
                    {
                        AddSuccessResult(results, "1.8", "р. 1.1 ст. 100 = р. 2.1 ст. 133 - р. 2.1 ст. 143 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080, если р. 2.1 ст. 133 - р. 2.1 ст. 143 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 => 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.8", "р. 1.1 ст. 100 <> р. 2.1 ст. 133 - р. 2.1 ст. 143 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080, если р. 2.1 ст. 133 - р. 2.1 ст. 143 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 => 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.8");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.8");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // Check 1.9 runs when the 1.8 balance is zero or below, as 1.20 does for section
                // 1.2. At exactly zero both 1.8 and 1.9 run, and both expect line 100 to be 0.
                if (Раздел1_1Стр070 >= 0 && Раздел1_1Стр080 >= 0 && Раздел1_1Стр100 >= 0 && Раздел2_1Стр133 - Раздел2_1Стр143 - Раздел1_1Стр020 - Раздел1_1Стр040 + Раздел1_1Стр050 - Раздел1_1Стр070 + Раздел1_1Стр080 <= 0)
                {
                    if (Раздел1_1Стр100 == 0)
                    {
                        AddSuccessResult(results, "1.9", "р. 1.1 ст. 100 = 0, если р. 2.1 ст. 133 - р. 2.1 ст. 143 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 <= 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.9", "р. 1.1 ст. 100 <> 0, если р. 2.1 ст. 133 - р. 2.1 ст. 143 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 <= 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.9");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.9");
            }

            if (сheckingObject.Раздел1_1 != null && сheckingObject.Раздел2_1 != null)
            {
                // This is the strict opposite of the 1.8 expression, so for any figures at most
                // one of 1.8 and 1.10 can apply. Example: 133 = 400, 143 = 0, 020 = 300, 040 =
                // 200, with the rest zero, gives -100, and 1.10 expects line 110 to be 300 + 200 -
                // 400 = 100.
                if (Раздел2_1Стр133 - Раздел2_1Стр143 - Раздел1_1Стр020 - Раздел1_1Стр040 + Раздел1_1Стр050 - Раздел1_1Стр070 + Раздел1_1Стр080 < 0)
                {
                    if (Раздел1_1Стр110 == Раздел1_1Стр020 + Раздел1_1Стр040 - Раздел1_1Стр050 + Раздел1_1Стр070 - Раздел1_1Стр080 - Раздел2_1Стр133 + Раздел2_1Стр143)
                    {
                        AddSuccessResult(results, "1.10", "р. 1.1 ст. 110 = р. 1.1 ст. 020 + р. 1.1 ст. 040 - р. 1.1 ст. 050 + р. 1.1 ст. 070 - р. 1.1 ст. 080 - р. 2.1 ст. 133 + р. 2.1 ст. 143, если р. 2.1 ст. 133 - р. 2.1 ст. 143 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 < 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.10", "р. 1.1 ст. 110 <> р. 1.1 ст. 020 + р. 1.1 ст. 040 - р. 1.1 ст. 050 + р. 1.1 ст. 070 - р. 1.1 ст. 080 - р. 2.1 ст. 133 + р. 2.1 ст. 143, если р. 2.1 ст. 133 - р. 2.1 ст. 143 - р. 1.1 ст. 020 - р. 1.1 ст. 040 + р. 1.1 ст. 050 - р. 1.1 ст. 070 + р. 1.1 ст. 080 < 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.10");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.10");
            }

            // Checks 1.11 to 1.22 need sections 1.2 and 2.2 together. Each check repeats the test
            // so that every one of these codes records not applicable on its own when either
            // section is missing.
            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Line 020 of section 1.2 must match line 270 exactly, with no sign precondition,
                // whenever both sections are present.
                if (Раздел1_2Стр020 == Раздел2_2Стр270)
                {
                    AddSuccessResult(results, "1.11", "р. 1.2 ст. 020 = р. 2.2 ст. 270 => 0");
                }
                else
                {
                    AddErrorResult(results, "1.11", "р. 1.2 ст. 020 <> р. 2.2 ст. 270 => 0");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.11");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Check 1.12 runs only when 210 and 220 are exactly equal, for example both
                // 400000. Check 1.11 runs on the same return and requires 020 to equal 270, so
                // both pass together only when 270 is also zero.
                if (Раздел2_2Стр210 == Раздел2_2Стр220)
                {
                    if (Раздел1_2Стр020 == 0)
                    {
                        AddSuccessResult(results, "1.12", "р. 1.2 ст. 020 = 0, если р. 2.2 ст. 210 = р. 2. ст. 220");
                    }
                    else
                    {
                        AddErrorResult(results, "1.12", "р. 1.2 ст. 020 <> 0,если р. 2.2 ст. 210 = р. 2. ст. 220");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.12");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.12");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Checks 1.13 and 1.14 both apply when 271 equals 020, and then both expect line
                // 040 to be zero.
                if (Раздел2_2Стр271 - Раздел1_2Стр020 >= 0)
                {
                    if (Раздел1_2Стр040 == Раздел2_2Стр271 - Раздел1_2Стр020)
                    {
                        AddSuccessResult(results, "1.13", "р. 1.2 ст. 040 = р. 2.2 ст. 271 - р. 1.2 ст. 020, если р. 2.2 ст. 271 - р. 1.2 ст. 020 => 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.13", "р. 1.2 ст. 040 <> р. 2.2 ст. 271 - р. 1.2 ст. 020, если р. 2.2 ст. 271 - р. 1.2 ст. 020 => 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.13");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.13");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // The guard is the complement of 1.15's plus the zero case. With both sections
                // present, exactly one of 1.14 and 1.15 runs for any figures.
                if (Раздел2_2Стр271 - Раздел1_2Стр020 <= 0)
                {
                    if (Раздел1_2Стр040 == 0)
                    {
                        AddSuccessResult(results, "1.14", "р. 1.2 ст. 040 = 0, если р. 2.2 ст. 271 - р. 1.2 ст. 020 <= 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.14", "р. 1.2 ст. 040 <> 0, если р. 2.2 ст. 271 - р. 1.2 ст. 020 <= 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.14");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.14");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Example: 271 = 800 and 020 = 1000 give -200, so line 050 is expected to be 200.
                if (Раздел2_2Стр271 - Раздел1_2Стр020 < 0)
                {
                    if (Раздел1_2Стр050 == Раздел1_2Стр020 - Раздел2_2Стр271)
                    {
                        AddSuccessResult(results, "1.15", "р. 1.2 ст. 050 = р. 1.2 ст. 020 - р. 2.2 ст. 271, если р. 2.2 ст. 271 - р. 1.2 ст. 020 < 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.15", "р. 1.2 ст. 050 <> р. 1.2 ст. 020 - р. 2.2 ст. 271, если р. 2.2 ст. 271 - р. 1.2 ст. 020 < 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.15");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.15");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Example: 272 = 2000, 020 = 800, 040 = 400, 050 = 0 gives 800, which line 070
                // must equal.
                if (Раздел2_2Стр272 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050 >= 0)
                {
                    if (Раздел1_2Стр070 == Раздел2_2Стр272 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050)
                    {
                        AddSuccessResult(results, "1.16", "р. 1.2 ст. 070 = р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 => 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.16", "р. 1.2 ст. 070 <> р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 => 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.16");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.16");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                if (Раздел2_2Стр272 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050 <= 0)
                {
                    if (Раздел1_2Стр070 == 0)
                    {
                        AddSuccessResult(results, "1.17", "р. 1.2 ст. 070 = 0, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 <= 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.17", "р. 1.2 ст. 070 <> 0, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 <= 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.17");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.17");
            }


            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Example: 272 = 1000, 020 = 800, 040 = 400, 050 = 0 gives -200, so line 080 is
                // expected to be 200, and the stored 080 is never below zero after reading.
                if (Раздел2_2Стр272 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050 < 0)
                {
                    if (Раздел1_2Стр080 == Раздел1_2Стр020 + Раздел1_2Стр040 - Раздел1_2Стр050 - Раздел2_2Стр272)
                    {
                        AddSuccessResult(results, "1.18", "р. 1.2 ст. 080 = р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 - р. 2.2 ст. 272, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 < 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.18", "р. 1.2 ст. 080 <> р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 - р. 2.2 ст. 272, если р. 2.2 ст. 272 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 < 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.18");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.18");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Both the balance condition and the condition that line 273 is at least line 280
                // must hold. Example: 273 = 1000, 020 = 300, 040 = 200, 050 = 0, 070 = 100, 080 =
                // 0, with 280 = 500, gives 400, so line 100 is expected to be 400.
                if (Раздел2_2Стр273 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050 - Раздел1_2Стр070 + Раздел1_2Стр080 >= 0 && Раздел2_2Стр273 >= Раздел2_2Стр280)
                {
                    if (Раздел1_2Стр100 == Раздел2_2Стр273 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050 - Раздел1_2Стр070 + Раздел1_2Стр080)
                    {
                        AddSuccessResult(results, "1.19", "р. 1.2 ст. 100 = р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 => 0 и р. 2.2 ст. 273 => р. 2.2 ст. 280");
                    }
                    else
                    {
                        AddErrorResult(results, "1.19", "р. 1.2 ст. 100 = р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 => 0 и р. 2.2 ст. 273 => р. 2.2 ст. 280");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.19");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.19");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Unlike 1.19, this condition does not compare line 273 with line 280, so 1.20 can
                // apply on returns where 1.21 takes its second route.
                if (Раздел2_2Стр273 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050 - Раздел1_2Стр070 + Раздел1_2Стр080 < 0)
                {
                    // At exactly zero, this strict guard does not run, and the figures are judged
                    // by 1.19 instead if 273 is at least 280. With 273 below 280 and a zero
                    // balance, neither 1.19 nor 1.20 applies.
                    if (Раздел1_2Стр100 == 0)
                    {
                        AddSuccessResult(results, "1.20", "р. 1.2 ст. 100 = 0, если р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 <= 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.20", "р. 1.2 ст. 100 <> 0, если р. 2.2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 <= 0");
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

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // Check 1.21 has two routes that share one code. The first applies when the
                // computed balance is negative and line 273 is not below line 280; the second
                // applies when line 273 is below line 280 and the prepayments exceed line 280, and
                // it subtracts 280 instead of 273. If neither route matches, 1.21 is marked not
                // applicable.
                if (Раздел2_2Стр273 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050 - Раздел1_2Стр070 + Раздел1_2Стр080 < 0 && Раздел2_2Стр273 >= Раздел2_2Стр280)
                {
                    if (Раздел1_2Стр110 == Раздел1_2Стр020 + Раздел1_2Стр040 - Раздел1_2Стр050 + Раздел1_2Стр070 - Раздел1_2Стр080 - Раздел2_2Стр273)
                    {
                        AddSuccessResult(results, "1.21", "р. 1.2 ст. 110 = р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080 - р. 2.2 ст. 273, если р. 2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 < 0 и р. 2.2 ст. 273 => р. 2.2 ст. 280");
                    }
                    else
                    {
                        AddErrorResult(results, "1.21", "р. 1.2 ст. 110 <> р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080 - р. 2.2 ст. 273, если р. 2 ст. 273 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080 < 0 и р. 2.2 ст. 273 => р. 2.2 ст. 280");
                    }
                }
                else if (Раздел1_2Стр020 + Раздел1_2Стр040 - Раздел1_2Стр050 + Раздел1_2Стр070 - Раздел1_2Стр080 > Раздел2_2Стр280 && Раздел2_2Стр273 < Раздел2_2Стр280)
                {
                    if (Раздел1_2Стр110 == Раздел1_2Стр020 + Раздел1_2Стр040 - Раздел1_2Стр050 + Раздел1_2Стр070 - Раздел1_2Стр080 - Раздел2_2Стр280)
                    {
                        AddSuccessResult(results, "1.21", "р. 1.2 ст. 110 = р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080 - р. 2.2 ст. 280, если р. 2.2 ст. 273 < р. 2.2 ст. 280 и р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080 > р. 2.2 ст. 280");
                    }
                    else
                    {
                        AddErrorResult(results, "1.21", "р. 1.2 ст. 110 <> р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080 - р. 2.2 ст. 280, если р. 2.2 ст. 273 < р. 2.2 ст. 280 и р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080 > р. 2.2 ст. 280");
                    }
                }
                else
                {
                    // Reached when neither route matches, for example when the balance is zero or
                    // positive with 273 at least 280, or when 273 is below 280 but the prepayment
                    // sum does not exceed 280.
                    AddNotExecuteResult(results, "1.21");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.21");
            }

            if (сheckingObject.Раздел1_2 != null && сheckingObject.Раздел2_2 != null)
            {
                // This condition is the mirror of the second route of 1.21. Using the same figures
                // but with 280 = 1200, the prepayments of 1000 are now below 1200, so 1.22 expects
                // line 120 to be 1200 - 1000 = 200, and 1.21 takes the not-applicable branch.
                if (Раздел2_2Стр280 > Раздел2_2Стр273 && Раздел2_2Стр280 > Раздел1_2Стр020 + Раздел1_2Стр040 - Раздел1_2Стр050 + Раздел1_2Стр070 - Раздел1_2Стр080)
                {
                    if (Раздел1_2Стр120 == Раздел2_2Стр280 - Раздел1_2Стр020 - Раздел1_2Стр040 + Раздел1_2Стр050 - Раздел1_2Стр070 + Раздел1_2Стр080)
                    {
                        AddSuccessResult(results, "1.22", "р. 1.2 ст. 120 = р. 2.2 ст. 280 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 280 > р. 2.2 ст. 273 и р. 2.2 ст. 280 > р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080");
                    }
                    else
                    {
                        AddErrorResult(results, "1.22", "р. 1.2 ст. 120 = р. 2.2 ст. 280 - р. 1.2 ст. 020 - р. 1.2 ст. 040 + р. 1.2 ст. 050 - р. 1.2 ст. 070 + р. 1.2 ст. 080, если р. 2.2 ст. 280 > р. 2.2 ст. 273 и р. 2.2 ст. 280 > р. 1.2 ст. 020 + р. 1.2 ст. 040 - р. 1.2 ст. 050 + р. 1.2 ст. 070 - р. 1.2 ст. 080");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.22");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.22");
            }

            // Checks 1.23 to 1.31 depend on section 2.1 only. A return without section 1.1 can
            // still pass or fail them.
            if (сheckingObject.Раздел2_1 != null)
            {
                // The stored value is compared with the literal strings "Item1" and "Item2", while
                // the message shows them as "1" and "2". An empty or absent line 102 fails this
                // check, because the variable keeps the value it was given before the section was
                // read, or takes whatever the section holds.
                if (Раздел2_1Стр102 == "Item1" || Раздел2_1Стр102 == "Item2")
                {
                    AddSuccessResult(results, "1.23", "р. 2.1 ст. 102 = \"1\" или \"2\"");
                }
                else
                {
                    AddErrorResult(results, "1.23", "р. 2.1 ст. 102 не равна \"1\" или \"2\"");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.23");
            }

            if (сheckingObject.Раздел2_1 != null)
            {
                // The computed amount is rounded to whole units before comparison. Example: 110
                // = 1234567 and 120 = 6 give 74074.02, so a line 130 entered as 74074 passes.
                if (Раздел2_1Стр130 == Math.Round(Раздел2_1Стр110 * Раздел2_1Стр120 / 100, MidpointRounding.AwayFromZero))
                {
                    // Passed and failed entries for 1.23 share the code. Only the helper and the
                    // wording, "=" versus "не равна", tell them apart.
                    AddSuccessResult(results, "1.24", "р. 2.1 ст. 130 = р. 2.1 ст. 110 x р. 2.1 ст. 120/100");
                }
                else
                {
                    AddErrorResult(results, "1.24", "р. 2.1 ст. 130 <> р. 2.1 ст. 110 x р. 2.1 ст. 120/100");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.24");
            }

            if (сheckingObject.Раздел2_1 != null)
            {
                // Like 1.24, this multiplies by the rate from line 120, divides by 100 and rounds
                // to whole units before comparison.
                if (Раздел2_1Стр131 == Math.Round(Раздел2_1Стр111 * Раздел2_1Стр120 / 100, MidpointRounding.AwayFromZero))
                {
                    AddSuccessResult(results, "1.25", "р. 2.1 ст. 131 = р. 2.1 ст. 111 x р. 2.1 ст. 120/100");
                }
                else
                {
                    AddErrorResult(results, "1.25", "р. 2.1 ст. 131 = р. 2.1 ст. 111 x р. 2.1 ст. 120/100");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.25");
            }

            if (сheckingObject.Раздел2_1 != null)
            {
                if (Раздел2_1Стр132 == Math.Round(Раздел2_1Стр112 * Раздел2_1Стр120 / 100, MidpointRounding.AwayFromZero))
                {
                    AddSuccessResult(results, "1.26", "р. 2.1 ст. 132 = р. 2.1 ст. 112 x р. 2.1 ст. 120/100");
                }
                else
                {
                    AddErrorResult(results, "1.26", "р. 2.1 ст. 132 = р. 2.1 ст. 112 x р. 2.1 ст. 120/100");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.26");
            }

            if (сheckingObject.Раздел2_1 != null)
            {
                if (Раздел2_1Стр133 == Math.Round(Раздел2_1Стр113 * Раздел2_1Стр120 / 100, MidpointRounding.AwayFromZero))
                {
                    AddSuccessResult(results, "1.27", "р. 2.1 ст. 133 = р. 2.1 ст. 113 x р. 2.1 ст. 120/100");
                }
                else
                {
                    AddErrorResult(results, "1.27", "р. 2.1 ст. 133 = р. 2.1 ст. 113 x р. 2.1 ст. 120/100");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.27");
            }

            if (сheckingObject.Раздел2_1 != null)
            {
                if (Раздел2_1Стр102 == "Item1")
                {
                    // For code "Item1" the amount in line 140 may be at most half of line 130, so
                    // with 130 = 9000 up to 4500 passes. For "Item2" the limit is the whole of
                    // 130. Any other value, including an empty or absent line 102, gives not
                    // applicable rather than an error.
                    if (Раздел2_1Стр140 <= Раздел2_1Стр130 / 2)
                    {
                        AddSuccessResult(results, "1.28", "для ст. 102 = \"1\": р. 2.1 ст. 140 <= р. 2.1 ст. 130/2");
                    }
                    else
                    {
                        AddErrorResult(results, "1.28", "для ст. 102 = \"1\": р. 2.1 ст. 140 > р. 2.1 ст. 130/2");
                    }
                }
                else if (Раздел2_1Стр102 == "Item2")
                {
                    if (Раздел2_1Стр140 <= Раздел2_1Стр130)
                    {
                        AddSuccessResult(results, "1.28", "для ст. 102 = \"2\":р. 2.1 ст. 140 <= р. 2.1 ст. 130");
                    }
                    else
                    {
                        AddErrorResult(results, "1.28", "для ст. 102 = \"2\":р. 2.1 ст. 140 > р. 2.1 ст. 130");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.28");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.28");
            }

            if (сheckingObject.Раздел2_1 != null)
            {
                if (Раздел2_1Стр102 == "Item1")
                {
                    // The half limit is a double division and is not rounded. Example: 131 = 3001
                    // gives a limit of 1500.5, so 141 = 1500 passes and 141 = 1501 fails.
                    if (Раздел2_1Стр141 <= Раздел2_1Стр131 / 2)
                    {
                        AddSuccessResult(results, "1.29", "для ст. 102 = \"1\": р. 2.1 ст. 141 <= р. 2.1 ст. 131/2");
                    }
                    else
                    {
                        AddErrorResult(results, "1.29", "для ст. 102 = \"1\": р. 2.1 ст. 141 > р. 2.1 ст. 131/2");
                    }
                }
                else if (Раздел2_1Стр102 == "Item2")
                {
                    if (Раздел2_1Стр141 <= Раздел2_1Стр131)
                    {
                        AddSuccessResult(results, "1.29", "для ст. 102 = \"2\":р. 2.1 ст. 141 <= р. 2.1 ст. 131");
                    }
                    else
                    {
                        AddErrorResult(results, "1.29", "для ст. 102 = \"2\":р. 2.1 ст. 141 > р. 2.1 ст. 131");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.29");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.29");
            }

            if (сheckingObject.Раздел2_1 != null)
            {
                if (Раздел2_1Стр102 == "Item1")
                {
                    if (Раздел2_1Стр142 <= Раздел2_1Стр132 / 2)
                    {
                        AddSuccessResult(results, "1.30", "для ст. 102 = \"1\": р. 2.1 ст. 142 <= р. 2.1 ст. 132/2");
                    }
                    else
                    {
                        AddErrorResult(results, "1.30", "для ст. 102 = \"1\":р. 2.1 ст. 142 > р. 2.1 ст. 132/2");
                    }
                }
                else if (Раздел2_1Стр102 == "Item2")
                {
                    if (Раздел2_1Стр142 <= Раздел2_1Стр132)
                    {
                        AddSuccessResult(results, "1.30", "для ст. 102 = \"2\":р. 2.1 ст. 142 <= р. 2.1 ст. 132");
                    }
                    else
                    {
                        AddErrorResult(results, "1.30", "для ст. 102 = \"2\":р. 2.1 ст. 142 > р. 2.1 ст. 132");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.30");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.30");
            }

            if (сheckingObject.Раздел2_1 != null)
            {
                if (Раздел2_1Стр102 == "Item1")
                {
                    if (Раздел2_1Стр143 <= Раздел2_1Стр133 / 2)
                    {
                        AddSuccessResult(results, "1.31", "для ст. 102 = \"1\": р. 2.1 ст. 143 <= р. 2.1 ст. 133/2");
                    }
                    else
                    {
                        AddErrorResult(results, "1.31", "для ст. 102 = \"1\":р. 2.1 ст. 143 > р. 2.1 ст. 133/2");
                    }
                }
                else if (Раздел2_1Стр102 == "Item2")
                {
                    if (Раздел2_1Стр143 <= Раздел2_1Стр133)
                    {
                        AddSuccessResult(results, "1.31", "для ст. 102 = \"2\":р. 2.1 ст. 143 <= р. 2.1 ст. 133");
                    }
                    else
                    {
                        AddErrorResult(results, "1.31", "для ст. 102 = \"2\":р. 2.1 ст. 143 > р. 2.1 ст. 133");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.31");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.31");
            }

            // Checks 1.32 to 1.45 depend on section 2.2 alone. The guard uses a strict "> 0", so
            // when 210 equals 220 neither 1.32 nor 1.36 runs.
            if (сheckingObject.Раздел2_2 != null)
            {
                // Line 240 was clamped at zero when read, so a negative value entered in the
                // return is treated as zero here. Example: 210 = 500000 and 220 = 300000 give
                // 200000, which line 240 must equal.
                if (Раздел2_2Стр210 - Раздел2_2Стр220 > 0)
                {
                    if (Раздел2_2Стр240 == Раздел2_2Стр210 - Раздел2_2Стр220)
                    {
                        AddSuccessResult(results, "1.32", "р. 2.2 ст. 240 = р. 2.2 ст. 210 - р. 2.2 ст. 220, если р. 2.2 ст. 210 - р. 2.2 ст. 220 > 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.32", "р. 2.2 ст. 240 = р. 2.2 ст. 210 - р. 2.2 ст. 220, если р. 2.2 ст. 210 - р. 2.2 ст. 220 > 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.32");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.32");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                if (Раздел2_2Стр211 - Раздел2_2Стр221 > 0)
                {
                    if (Раздел2_2Стр241 == Раздел2_2Стр211 - Раздел2_2Стр221)
                    {
                        AddSuccessResult(results, "1.33", "р. 2.2 ст. 241 = р. 2.2 ст. 211 - р. 2.2 ст. 221, если р. 2.2 ст. 211 - р. 2.2 ст. 221 > 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.33", "р. 2.2 ст. 241 <> р. 2.2 ст. 211 - р. 2.2 ст. 221, если р. 2.2 ст. 211 - р. 2.2 ст. 221 > 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.33");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.33");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                if (Раздел2_2Стр212 - Раздел2_2Стр222 > 0)
                {
                    if (Раздел2_2Стр242 == Раздел2_2Стр212 - Раздел2_2Стр222)
                    {
                        AddSuccessResult(results, "1.34", "р. 2.2 ст. 242 = р. 2.2 ст. 212 - р. 2.2 ст. 222, если р. 2.2 ст. 212 - р. 2.2 ст. 222 > 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.34", "р. 2.2 ст. 242 = р. 2.2 ст. 212 - р. 2.2 ст. 222, если р. 2.2 ст. 212 - р. 2.2 ст. 222 > 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.34");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.34");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                if (Раздел2_2Стр212 - Раздел2_2Стр222 > 0)
                {
                    if (Раздел2_2Стр242 == Раздел2_2Стр212 - Раздел2_2Стр222)
                    {
                        AddSuccessResult(results, "1.34", "р. 2.2 ст. 242 = р. 2.2 ст. 212 - р. 2.2 ст. 222, если р. 2.2 ст. 212 - р. 2.2 ст. 222 > 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.34", "р. 2.2 ст. 242 = р. 2.2 ст. 212 - р. 2.2 ст. 222, если р. 2.2 ст. 212 - р. 2.2 ст. 222 > 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.34");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.34");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                // Line 230 is subtracted only for this third period. Example: 213 = 900, 223 =
                // 500, 230 = 100 gives an expected 243 of 300.
                if (Раздел2_2Стр213 - Раздел2_2Стр223 - Раздел2_2Стр230 > 0)
                {
                    if (Раздел2_2Стр243 == Раздел2_2Стр213 - Раздел2_2Стр223 - Раздел2_2Стр230)
                    {
                        AddSuccessResult(results, "1.35", "р. 2.2 ст. 243 = р. 2.2 ст. 213 - р. 2.2 ст. 223 - р. 2.2 ст. 230, если р. 2.2 ст. 213 - р. 2.2 ст. 223 - р. 2.2 ст. 230 > 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.35", "р. 2.2 ст. 243 <> р. 2.2 ст. 213 - р. 2.2 ст. 223 - р. 2.2 ст. 230, если р. 2.2 ст. 213 - р. 2.2 ст. 223 - р. 2.2 ст. 230 > 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.35");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.35");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                // Line 250 was kept at zero or above when read, and the expected difference
                // 220 - 210 is positive whenever this check runs.
                if (Раздел2_2Стр210 < Раздел2_2Стр220)
                {
                    if (Раздел2_2Стр250 == Раздел2_2Стр220 - Раздел2_2Стр210)
                    {
                        AddSuccessResult(results, "1.36", "р. 2.2 ст. 250 = р. 2.2 ст. 220 - р. 2.2 ст. 210, если р. 2.2 ст. 210 < р. 2.2 ст. 220");
                    }
                    else
                    {
                        AddErrorResult(results, "1.36", "р. 2.2 ст. 250 <> р. 2.2 ст. 220 - р. 2.2 ст. 210, если р. 2.2 ст. 210 < р. 2.2 ст. 220");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.36");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.36");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                // As with 1.36, line 251 was kept at zero or above when read, so a negative value
                // entered in the return compares as zero against a positive expected difference.
                if (Раздел2_2Стр211 < Раздел2_2Стр221)
                {
                    if (Раздел2_2Стр251 == Раздел2_2Стр221 - Раздел2_2Стр211)
                    {
                        AddSuccessResult(results, "1.37", "р. 2.2 ст. 251 = р. 2.2 ст. 221 - р. 2.2 ст. 211, если р. 2.2 ст. 211 < р. 2.2 ст. 221");
                    }
                    else
                    {
                        AddErrorResult(results, "1.37", "р. 2.2 ст. 251 <> р. 2.2 ст. 221 - р. 2.2 ст. 211, если р. 2.2 ст. 211 < р. 2.2 ст. 221");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.37");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.37");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                if (Раздел2_2Стр212 < Раздел2_2Стр222)
                {
                    if (Раздел2_2Стр252 == Раздел2_2Стр222 - Раздел2_2Стр212)
                    {
                        AddSuccessResult(results, "1.38", "р. 2.2 ст. 252 = р. 2.2 ст. 222 - р. 2.2 ст. 212, если р. 2.2 ст. 212 < р. 2.2 ст. 222");
                    }
                    else
                    {
                        AddErrorResult(results, "1.38", "р. 2.2 ст. 252 <> р. 2.2 ст. 222 - р. 2.2 ст. 212, если р. 2.2 ст. 212 < р. 2.2 ст. 222");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.38");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.38");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                if (Раздел2_2Стр213 < Раздел2_2Стр223)
                {
                    if (Раздел2_2Стр253 == Раздел2_2Стр223 - Раздел2_2Стр213)
                    {
                        AddSuccessResult(results, "1.39", "р. 2.2 ст. 253 = р. 2.2 ст. 223 - р. 2.2 ст. 213, если р. 2.2 ст. 213 < р. 2.2 ст. 223");
                    }
                    else
                    {
                        AddErrorResult(results, "1.39", "р. 2.2 ст. 253 <> р. 2.2 ст. 223 - р. 2.2 ст. 213, если р. 2.2 ст. 213 < р. 2.2 ст. 223");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.39");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.39");
            }


            if (сheckingObject.Раздел2_2 != null)
            {
                // Since 240 was clamped when read, a negative entry becomes zero and this check is
                // not applicable rather than failing. A positive 240 always runs it, whatever
                // check 1.32 found.
                if (Раздел2_2Стр240 > 0)
                {
                    // Rates in lines 260 to 263 are percentages, so 240 = 200000 at rate 6 gives
                    // an expected 270 of 12000. Like 1.24, the computed amount is rounded to whole
                    // units before comparison.
                    if (Раздел2_2Стр270 == Math.Round(Раздел2_2Стр240 * Раздел2_2Стр260 / 100, MidpointRounding.AwayFromZero))
                    {
                        AddSuccessResult(results, "1.40", "р. 2.2 ст. 270 = р. 2.2 ст. 240 x р. 2.2 ст. 260/100, если р. 2.2 ст. 240 > 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.40", "р. 2.2 ст. 270 <> р. 2.2 ст. 240 x р. 2.2 ст. 260/100, если р. 2.2 ст. 240 > 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.40");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.40");
            }


            if (сheckingObject.Раздел2_2 != null)
            {
                if (Раздел2_2Стр241 > 0)
                {
                    if (Раздел2_2Стр271 == Math.Round(Раздел2_2Стр241 * Раздел2_2Стр261 / 100, MidpointRounding.AwayFromZero))
                    {
                        AddSuccessResult(results, "1.41", "р. 2.2 ст. 271 = р. 2.2 ст. 241 x р. 2.2 ст. 261/100, если р. 2.2 ст. 241 > 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.41", "р. 2.2 ст. 271 <> р. 2.2 ст. 241 x р. 2.2 ст. 261/100, если р. 2.2 ст. 241 > 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.41");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.41");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                if (Раздел2_2Стр242 > 0)
                {
                    if (Раздел2_2Стр272 == Math.Round(Раздел2_2Стр242 * Раздел2_2Стр262 / 100, MidpointRounding.AwayFromZero))
                    {
                        AddSuccessResult(results, "1.42", "р. 2.2 ст. 272 = р. 2.2 ст. 242 x р. 2.2 ст. 262/100, если р. 2.2 ст. 242 > 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.42", "р. 2.2 ст. 272 <> р. 2.2 ст. 242 x р. 2.2 ст. 262/100, если р. 2.2 ст. 242 > 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.42");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.42");
            }


            if (сheckingObject.Раздел2_2 != null)
            {
                // Unlike 1.40 to 1.42, this guard admits zero, so a zero base in line 243 still
                // runs the check and expects line 273 to be zero.
                if (Раздел2_2Стр243 >= 0)
                {
                    if (Раздел2_2Стр273 == Math.Round(Раздел2_2Стр243 * Раздел2_2Стр263 / 100, MidpointRounding.AwayFromZero))
                    {
                        AddSuccessResult(results, "1.43", "р. 2.2 ст. 273 = р. 2.2 ст. 243 x р. 2.2 ст. 263/100, если р. 2.2 ст. 243 >= 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.43", "р. 2.2 ст. 273 <> р. 2.2 ст. 243 x р. 2.2 ст. 263/100, если р. 2.2 ст. 243 >= 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.43");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.43");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                // With 213 = 150000, the expected line 280 is 150000 * 1 / 100 = 1500. This check
                // applies whenever the section is present, with no threshold on line 213.
                if (Раздел2_2Стр280 == Math.Round(Раздел2_2Стр213 * 1 / 100, MidpointRounding.AwayFromZero))
                {
                    AddSuccessResult(results, "1.44", "р. 2.2 ст. 280 = р. 2 ст. 213 x 1/100");
                }
                else
                {
                    AddErrorResult(results, "1.44", "р. 2.2 ст. 280 <> р. 2 ст. 213 x 1/100");
                }

            }
            else
            {
                AddNotExecuteResult(results, "1.44");
            }

            if (сheckingObject.Раздел2_2 != null)
            {
                // When line 213 is zero, check 1.44 already expects line 280 to be zero, so 1.45
                // repeats that outcome on the zero case.
                if (Раздел2_2Стр213 == 0)
                {
                    if (Раздел2_2Стр280 == 0)
                    {
                        AddSuccessResult(results, "1.45", "р. 2.2 ст. 280 = 0, если р. 2.2 ст. 213 = 0");
                    }
                    else
                    {
                        AddErrorResult(results, "1.45", "р. 2.2 ст. 280 = 0, если р. 2.2 ст. 213 = 0");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "1.45");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.45");
            }

            if (сheckingObject.Раздел3 != null)
            {
                // The totals are compared directly, so with 3 = 1000, 4 = 300 and 6 = 200, total 7
                // must be 500.
                if (Раздел3Итого7 == Раздел3Итого3 - Раздел3Итого4 - Раздел3Итого6)
                {
                    AddSuccessResult(results, "1.46", "р. 2.2 ст. 280 = 0, если р. 2.2 ст. 213 = 0");
                }
                else
                {
                    AddErrorResult(results, "1.46", "р. 2.2 ст. 280 = 0, если р. 2.2 ст. 213 = 0");
                }
            }
            else
            {
                AddNotExecuteResult(results, "1.46");
            }

            // Every check writes an entry on every path, including the outer not-applicable
            // branches. The returned list is therefore never empty, and codes appear in the order
            // the checks ran, starting with 1.0.
            return results;

        }
    }

}
