/*
 * Runs a fixed series of cross-field consistency rules over one transport-tax declaration and
 * records a result for each rule and section. Execute takes the declaration from the environment.
 * It runs rules 1.1–1.3 over the first-level sections, then rules 2.1–2.18 over all nested
 * second-level sections as one flattened sequence. Each rule is its own loop, so results come out
 * grouped by rule number in source order rather than by section. For each section a rule reports
 * success, reports an error whose message says which side is larger, or is recorded as not
 * executed because its precondition did not hold. Nothing stops early: every rule runs over every
 * section even after errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_TRAND_1_054_00_05_03_02;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Класс контрольного соотношения NO_TRAND_1_054_00_05_03_02_Check
    /// Класс реализует логику работы контрольного соотношения, возвращая список результатов ТК
    /// </summary>
    public class NO_TRAND_1_054_00_05_03_02_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Реализует запуск контрольного соотношения с заданным объектом проверки
        /// </summary>
        /// <returns> Возвращает список результатов проверки</returns>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // The predicate accepts any declaration, so whichever one the environment returns is
            // used. The explicit cast requires its deserialized form to be this declaration type
            // and throws InvalidCastException otherwise.
            NO_TRAND_1_054_00_05_03_02 declaration = (NO_TRAND_1_054_00_05_03_02) env.GetDeclaration(d => true).DeserializedRepresentation;
            // This one list is passed to every Add…Result call and returned at the end. A
            // declaration with no first-level sections produces an empty list.
            IList<ICameralCheckResult> results = new List<ICameralCheckResult>();
            //1.1 Р1 ст. 021 = сумма всех Р2 ст. 250 (с соответствующими кодами ОКТМО и КБК)
            foreach (Раздел1 i in declaration.Разделы1)
            {
                // Rule 1.1 compares the section's Строка021 with the total of Строка250 over that
                // section's own nested sections only. Example: Строка021 = 500 with nested values
                // 200 and 250 gives a sum of 450, so the first branch reports an overstated
                // amount. A section with no nested sections sums to 0.
                if (i.Строка021 != i.Разделы2.Sum(r => r.Строка250))
                {
                    // The sum is recomputed for the direction test. A larger Строка021 picks the
                    // "overstated" message and a smaller one the "understated" message.
                    if (i.Строка021 > i.Разделы2.Sum(r => r.Строка250))
                    {
                        AddErrorResult(results, "1.1",
                            "Завышена исчисленная сумма транспортного налога, подлежащая уплате в бюджет за налоговый период (Р1 ст. 021 > сумме всех Р2 ст. 250 (с соответствующими кодами ОКТМО и КБК))");
                    }
                    else
                    {
                        AddErrorResult(results, "1.1",
                            "Занижена исчисленная сумма транспортного налога, подлежащая уплате в бюджет за налоговый период (Р1 ст. 021 < сумме всех Р2 ст. 250 (с соответствующими кодами ОКТМО и КБК))");
                    }
                }
                else
                {
                    AddSuccessResult(results, "1.1",
                        "Р1 ст. 021 = сумме всех Р2 ст. 250 (с соответствующими кодами ОКТМО и КБК)");
                }
            }
            //Р1 ст. 030 = Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027), если Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) >= 0
            foreach (Раздел1 раздел in declaration.Разделы1)
            {
                // Rule 1.2: val is what remains after subtracting Строка023, Строка025 and
                // Строка027 from Строка021. Example: 1000 − (300 + 200 + 100) = 400, so
                // Строка030_040 must be exactly 400.
                int val = раздел.Строка021 - (раздел.Строка023 + раздел.Строка025 + раздел.Строка027);
                // Rule 1.2 covers a non-negative remainder, and rule 1.3 below covers a negative
                // one with exactly the opposite condition. Each first-level section therefore gets
                // one executed result and one not-executed result across 1.2 and 1.3.
                if (val >= 0)
                {
                    if (раздел.Строка030_040 != val)
                    {
                        if (раздел.Строка030_040 > val)
                        {
                            AddErrorResult(results, "1.2",
                                "Завышена сумма транспортного налога, подлежащая уплате в бюджет (Р1 ст. 030 > Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027)");
                        }
                        else
                        {
                            AddErrorResult(results, "1.2",
                                "Занижена сумма транспортного налога, подлежащая уплате в бюджет (Р1 ст. 030 < Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027)");
                        }
                    }
                    else
                    {
                        AddSuccessResult(results, "1.2",
                            "Р1 ст. 030 = Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027)");
                    }
                }
                else
                {
                    // When the deductions exceed Строка021, rule 1.2 is recorded as not executed
                    // rather than as an error.
                    AddNotExecuteResult(results, "1.2");
                }
            }

            //Р1 ст. 040 = (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) - Р1 ст. 021, если это значение >0
            foreach (Раздел1 раздел in declaration.Разделы1)
            {
                // Rule 1.3 applies only when the deductions exceed Строка021. The same
                // Строка030_040 field is then checked against the excess.
                if (раздел.Строка021 - (раздел.Строка023 + раздел.Строка025 + раздел.Строка027) < 0)
                {
                    // Inside this branch the expression is already positive, so Math.Abs leaves it
                    // unchanged. Example: Строка021 = 100 and deductions totalling 300 give 200.
                    int value = Math.Abs(раздел.Строка023 + раздел.Строка025 + раздел.Строка027 - раздел.Строка021);
                    // Taking the absolute value lets Строка030_040 hold the excess with either
                    // sign: both 200 and −200 pass against a value of 200.
                    int module = Math.Abs(раздел.Строка030_040);
                    if (module != value)
                    {
                        // Only magnitudes are compared, so the message chosen depends on whether
                        // |Строка030_040| is above or below the excess, not on its sign.
                        if (module > value)
                        {
                            AddErrorResult(results, "1.3",
                                "Занижена сумма транспортного налога, подлежащая уплате в бюджет (Р1 ст. 040 > (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) - Р1 ст. 021");
                        }
                        else
                        {
                            AddErrorResult(results, "1.3",
                                "Завышена сумма транспортного налога, подлежащая уплате в бюджет (Р1 ст. 040 < (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) - Р1 ст. 021 ");
                        }
                    }
                    else
                    {
                        AddSuccessResult(results, "1.3",
                            "Р1 ст. 040 = (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027)");
                    }
                }
                else
                {
                    // When the deductions do not exceed Строка021, rule 1.2 has already judged
                    // Строка030_040, so 1.3 is recorded as not executed.
                    AddNotExecuteResult(results, "1.3");
                }

            }

            //Контроль соотношений 2.1 на код льготы 
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Rules 2.1–2.6 run over every second-level section of every first-level section,
                // flattened by SelectMany. The calls pass only the rule number and a message, so
                // results are told apart by order alone. Each rule pairs a code field with an
                // amount field: Строка190/Строка200, Строка210/Строка220 and Строка230/Строка240.
                // Rule 2.1 flags a null or empty code together with a positive amount.
                if (string.IsNullOrEmpty(раздел.Строка190) && раздел.Строка200 > 0)
                {
                    AddErrorResult(results, "2.1",
                        "Не указан код налоговой льготы, что может привести к некорректной сумме транспортного налога, подлежащей уплате в бюджет");
                }
                else
                {
                    // Rules 2.1–2.6 never record success. A section that passes, including one
                    // with a code present or a negative amount, is recorded as not executed.
                    AddNotExecuteResult(results, "2.1");
                }
            }


            //Контроль соотношений 2.2 на сумму льготы 
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Rule 2.2 mirrors 2.1: a code with an amount of exactly zero is an error. A
                // negative amount with a code is caught by neither rule.
                if (!string.IsNullOrEmpty(раздел.Строка190) && раздел.Строка200 == 0)
                {
                    AddErrorResult(results, "2.2",
                        "Не исчислена сумма налоговой льготы, что может привести к некорректной сумме транспортного налога, подлежащей уплате в бюджет");
                }
                else
                {
                    AddNotExecuteResult(results, "2.2");
                }
            }

            //Контроль соотношений 2.3 на код льготы 
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Same pattern as 2.1 for the second pair, Строка210 and Строка220.
                if (string.IsNullOrEmpty(раздел.Строка210) && раздел.Строка220 > 0)
                {
                    AddErrorResult(results, "2.3",
                        "Не указан код налоговой льготы, что может привести к некорректной сумме транспортного налога, подлежащей уплате в бюджет");
                }
                else
                {
                    AddNotExecuteResult(results, "2.3");
                }
            }

            //Контроль соотношений 2.4 на сумму льготы 
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Mirror of 2.3: a Строка210 code with a zero Строка220.
                if (!string.IsNullOrEmpty(раздел.Строка210) && раздел.Строка220 == 0)
                {
                    AddErrorResult(results, "2.4",
                        "Не исчислена сумма налоговой льготы, что может привести к некорректной сумме транспортного налога, подлежащей уплате в бюджет");
                }
                else
                {
                    AddNotExecuteResult(results, "2.4");
                }
            }


            //Контроль соотношений 2.5 на код льготы 
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Same pattern as 2.1 for the third pair, Строка230 and Строка240.
                if (string.IsNullOrEmpty(раздел.Строка230) && раздел.Строка240 > 0)
                {
                    AddErrorResult(results, "2.5",
                        "Не указан код налоговой льготы, что может привести к некорректной сумме транспортного налога, подлежащей уплате в бюджет");
                }
                else
                {
                    AddNotExecuteResult(results, "2.5");
                }
            }

            //Контроль соотношений 2.6 на сумму льготы 
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Mirror of 2.5: a Строка230 code with a zero Строка240.
                if (!string.IsNullOrEmpty(раздел.Строка230) && раздел.Строка240 == 0)
                {
                    AddErrorResult(results, "2.6",
                        "Не исчислена сумма налоговой льготы, что может привести к некорректной сумме транспортного налога, подлежащей уплате в бюджет");
                }
                else
                {
                    AddNotExecuteResult(results, "2.6");
                }
            }

            //Контроль соотношений 2.7 при заполнении Р2 ст. 190 и Р2 ст. 200
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Rules 2.7–2.9 share one condition. When a pair has both a code and a positive
                // amount, Строка170 of the same section must be greater than zero; otherwise the
                // rule is not executed.
                if (!string.IsNullOrEmpty(раздел.Строка190) && раздел.Строка200 > 0)
                {
                    // Zero counts as a failure here, matching the "<= 0" wording of the error
                    // message.
                    if (раздел.Строка170 > 0)
                    {
                        AddSuccessResult(results, "2.7",
                            "Р2 ст. 170 > 0 при условии заполнения Р2 ст. 190 и Р2 ст. 200");
                    }
                    else
                    {
                        AddErrorResult(results, "2.7",
                            "Р2 ст. 170 <= 0 при условии заполнения Р2 ст. 190 и Р2 ст. 200");
                    }

                }
                else
                {
                    AddNotExecuteResult(results, "2.7");
                }
            }

            //Контроль соотношений 2.8 при заполнении Р2 ст. 210 и Р2 ст. 220
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Same as 2.7 for the Строка210/Строка220 pair.
                if (!string.IsNullOrEmpty(раздел.Строка210) && раздел.Строка220 > 0)
                {
                    if (раздел.Строка170 > 0)
                    {
                        AddSuccessResult(results, "2.8",
                            "Р2 ст. 170 > 0 при условии заполнения Р2 ст. 210 и Р2 ст. 220");
                    }
                    else
                    {
                        AddErrorResult(results, "2.8",
                            "Р2 ст. 170 <= 0 при условии заполнения Р2 ст. 210 и Р2 ст. 220");
                    }

                }
                else
                {
                    AddNotExecuteResult(results, "2.8");
                }
            }

            //Контроль соотношений 2.9 ПРИ ЕСЛИ(2.5!=0;2.6!=0)
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Same as 2.7 for the Строка230/Строка240 pair.
                if (!string.IsNullOrEmpty(раздел.Строка230) && раздел.Строка240 > 0)
                {
                    if (раздел.Строка170 > 0)
                    {
                        AddSuccessResult(results, "2.9",
                            "Р2 ст. 170 > 0 при условии заполнения Р2 ст. 230 и Р2 ст. 240");
                    }
                    else
                    {
                        AddErrorResult(results, "2.9",
                            "Р2 ст. 170 <= 0 при условии заполнения Р2 ст. 230 и Р2 ст. 240");
                    }

                }
                else
                {
                    AddNotExecuteResult(results, "2.9");
                }
            }

            //Контроль соотношений 2.10 ЕСЛИ(2.2=0 ИЛИ 2.4=0)
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Rules 2.10–2.12 each test one pair of the amounts Строка200, Строка220 and
                // Строка240 and fail when both are non-zero. Together they pass only when at most
                // one of the three is non-zero. Each yields success or error, never not-executed,
                // so a section with all three non-zero gets three errors.
                if (раздел.Строка200 != 0 && раздел.Строка220 != 0)
                {
                    AddErrorResult(results, "2.10",
                        "Р2 ст. 200 не равно 0 и Р2 ст. 220 не равно 0");
                }
                else
                {
                    AddSuccessResult(results, "2.10",
                        "Р2 ст. 200 равно 0 или Р2 ст. 220 равно 0");
                }
            }

            //Контроль соотношений 2.11 ЕСЛИ(2.2=0 ИЛИ 2.6=0)
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Pairs Строка200 with Строка240.
                if (раздел.Строка200 != 0 && раздел.Строка240 != 0)
                {
                    AddErrorResult(results, "2.11",
                        "Р2 ст. 200 не равно 0 и Р2 ст. 240 не равно 0");
                }
                else
                {
                    AddSuccessResult(results, "2.11",
                        "Р2 ст. 200 равно 0 или Р2 ст. 240 равно 0");
                }
            }

            //Контроль соотношений 2.12 ЕСЛИ(2.4=0 ИЛИ 2.6=0)
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Pairs Строка220 with Строка240.
                if (раздел.Строка220 != 0 && раздел.Строка240 != 0)
                {
                    AddErrorResult(results, "2.12",
                        "Р2 ст. 220 не равно 0 и Р2 ст. 240 не равно 0");
                }
                else
                {
                    AddSuccessResult(results, "2.12",
                        "Р2 ст. 220 равно 0 или Р2 ст. 240 равно 0");
                }
            }


            //Контроль соотношений 2.13
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Rule 2.13 runs only for sections with a non-zero Строка200. It requires that
                // value to equal the product of Строка070, Строка120, Строка130, Строка140,
                // Строка150 and Строка180.
                if (раздел.Строка200 != 0)
                {
                    // Convert.ToInt32 turns the product into an int before the comparison. If the
                    // product is fractional, it is rounded to the nearest integer with halves
                    // going to the even neighbour, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
                    int val = Convert.ToInt32(раздел.Строка070 * раздел.Строка120 * раздел.Строка130 *
                                              раздел.Строка140 * раздел.Строка150 * раздел.Строка180);
                    if (раздел.Строка200 != val)
                    {
                        if (раздел.Строка200 > val)
                        {
                            AddErrorResult(results, "2.13",
                                "Р2. ст. 200 > Р2 ст. 070 * Р2 ст. 120 * Р2 ст. 130 * Р2 ст. 140 * Р2 ст. 150 * Р2 ст. 180");
                        }
                        else
                        {
                            AddErrorResult(results, "2.13",
                                "Р2. ст. 200 < Р2 ст. 070 * Р2 ст. 120 * Р2 ст. 130 * Р2 ст. 140 * Р2 ст. 150 * Р2 ст. 180");
                        }
                    }
                    else
                    {
                        AddSuccessResult(results, "2.13",
                            "Р2 ст. 200 = Р2 ст. 070 * Р2 ст. 120 * Р2 ст. 130 * Р2 ст. 140 * Р2 ст. 150 * Р2 ст. 180");
                    }

                }
                else
                {
                    // With a zero Строка200 there is nothing to recompute, so the rule is recorded
                    // as not executed.
                    AddNotExecuteResult(results, "2.13");
                }
            }


            //Контроль соотношений 2.14
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Rule 2.14 applies only when Строка110 equals 12 and then requires Строка130 to
                // be exactly 1. Any other Строка110 is recorded as not executed.
                if (раздел.Строка110 == 12)
                {
                    if (раздел.Строка130 == 1)
                    {
                        AddSuccessResult(results, "2.14",
                            "Р2 ст. 130 = 1");
                    }
                    else
                    {
                        AddErrorResult(results, "2.14",
                            "Р2 ст. 130 <> 1");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "2.14");
                }
            }

            //Контроль соотношений 2.15
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Rule 2.15 runs for every section. Строка160 must equal the product of the 2.13
                // factors without Строка180, converted to int the same way. Example: 100 × 10 × 1
                // × 1 × 1 requires 1000.
                int val = Convert.ToInt32(раздел.Строка070 * раздел.Строка120 * раздел.Строка130 *
                                          раздел.Строка140 * раздел.Строка150);
                // Only exact equality passes. Even a difference of 1 after rounding is an error,
                // with the message chosen by which side is larger.
                if (раздел.Строка160 != val)
                {
                    if (раздел.Строка160 > val)
                    {
                        AddErrorResult(results, "2.15",
                            "Р2 ст. 160 > Р2 ст. 070 x Р2 ст. 120 x Р2 ст. 130 x Р2 ст. 140 x Р2 ст. 150");
                    }
                    else
                    {
                        AddErrorResult(results, "2.15",
                            "Р2 ст. 160 < Р2 ст. 070 x Р2 ст. 120 x Р2 ст. 130 x Р2 ст. 140 x Р2 ст. 150");
                    }

                }
                else
                {
                    AddSuccessResult(results, "2.15",
                        "Р2 ст. 160 = Р2 ст. 070 x Р2 ст. 120 x Р2 ст. 130 x Р2 ст. 140 x Р2 ст. 150");
                }
            }

            //Контроль соотношений 2.18
            foreach (Раздел2 раздел in declaration.Разделы1.SelectMany(r => r.Разделы2))
            {
                // Rule 2.18 uses the declared Строка160, not the product from 2.15. A wrong
                // Строка160 therefore shows up in 2.15 while 2.18 can still pass. Example: 1000 −
                // 100 − 0 − 0 = 900 is the required Строка250.
                int val = раздел.Строка160 - раздел.Строка200 -
                          раздел.Строка220 - раздел.Строка240;

                // These declared Строка250 values are the ones rule 1.1 summed per first-level
                // section, so an error here can also surface there.
                if (раздел.Строка250 != val)
                {
                    if (раздел.Строка250 > val)
                    {
                        AddErrorResult(results, "2.18",
                            "Р2 ст. 250 > Р2 ст. 160 - Р2 ст. 200 - Р2 ст. 220 - Р2 ст. 240");
                    }
                    else
                    {
                        AddErrorResult(results, "2.18",
                            "Р2 ст. 250 < Р2 ст. 160 - Р2 ст. 200 - Р2 ст. 220 - Р2 ст. 240");
                    }

                }
                else
                {
                    AddSuccessResult(results, "2.18",
                        "Р2 ст. 250 = Р2 ст. 160 - Р2 ст. 200 - Р2 ст. 220 - Р2 ст. 240");
                }
            }
            // The list holds results for every rule in the order the loops ran, with nothing
            // filtered or merged.
            return results;
        }
    }
}
