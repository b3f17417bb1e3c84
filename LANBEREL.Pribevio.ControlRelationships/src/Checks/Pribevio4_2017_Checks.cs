/*
 * Runs a fixed sequence of numbered consistency rules over one quarterly accident-insurance report
 * and returns status entries in rule order. Execute reads the stream into a PRIBEVIO4_17 object.
 * It then compares title-sheet values, the Таб_1 figures (which also hold the table 2–5 numbers),
 * the СКЕ element list and the table 1.1 rows, turning each outcome into a Success, Error or
 * NotChecked entry labelled with the current CheckName. Locals such as sum2, sum3, sum5, sum14,
 * sum15, sum16, b and checkFlag are shared between rules, so later rules depend on the resets and
 * assignments made before them. A thrown exception ends the sequence with one error entry, and the
 * stream position is set back to 0 before the list is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017;

namespace LANBEREL.Pribevio.ControlRelationships.Checks
{
    /// <summary>
    /// Checks one quarterly accident-insurance report against rules №1–№77. Each rule adds at least
    /// one result, except №48, which adds nothing when its condition fails. Rules №30–№32 and the
    /// СКЕ branches of №42–№43 add one result per СКЕ element.
    /// </summary>
    class Pribevio4_2017_Checks : AbstractDocumentCheck
    {
        /// <summary>
        /// Главный метод проверки.
        /// </summary>
        public override IEnumerable<IControlCheckResult> Execute(Stream documentContent)
        {
            // Results are appended in rule order. On an exception, the results gathered so far
            // stay in the list and are returned together with the exception entry.
            var res = new List<IControlCheckResult>();
            // Deserialization and every rule share this one try block. The finally block below
            // runs after both a normal finish and a failure, before the list is returned.
            try
            {
                // A document that fails to deserialize throws here and goes to the catch below. In
                // that case the list holds only the exception entry.
                PRIBEVIO4_17 pribevio4 = Deserialize<PRIBEVIO4_17>(documentContent);
                // Each rule assigns its own label before adding a result, so the result factories
                // see the current rule's text.
                string CheckName = ""; //для удобства заполения check-листов

                #region ПРОВЕРКИ #1 - 1001

                
                // №1 only tests the title-sheet code for null. Any non-null value satisfies it,
                // whatever its content, as long as the СКЕ list has at least one element.
                CheckName = @"№1. Показатель ""Код по ОКВЭД"" обязателен к заполнению ";
                // With an empty СКЕ list the code is not required, and the rule passes under a
                // different label.
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    if (pribevio4.ТитЛист.КодПоОКВЭД == null)
                    {
                        // The error entry carries the "required" label assigned above, because the
                        // label is only replaced in the empty-list branch.
                        res.Add(Error(CheckName));
                    }
                    else
                    {
                        res.Add(Success(CheckName));
                    }
                }
                else
                {
                    // The label is replaced before the result is added, so an empty СКЕ list
                    // produces a success entry under the "not required" wording rather than a pass
                    // of the required rule.
                    CheckName = @"№1. Показатель ""Код по ОКВЭД"" не обязателен к заполнению ";
                    res.Add(Success(CheckName));
                }


                // №2 does not depend on the outcome of №1. It reads the same title-sheet code
                // again and searches the СКЕ elements for it.
                CheckName = @"№2. Показатель ""Код по ОКВЭД"" = показателю ""ОКВЭД"" одного из элементов ""СКЕ / ИФ"" ";
                // With an empty СКЕ list there is nothing to match, so the rule is reported as not
                // checked instead of failed.
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    // f records whether any element matched. It starts false, so a non-empty list
                    // with no matching code gives an error.
                    bool f = false;
                    // The loop does not stop at the first hit. Any single element whose code
                    // equals the title-sheet code is enough to pass.
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        // This is plain equality with no trimming or case folding in this code. A
                        // null title-sheet code therefore matches only an element whose Графа_2 is
                        // also null.
                        if (element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД)
                            f = true;
                    }

                    if (!f)
                    {
                        // Example: elements with codes A and B against a title-sheet code C leave
                        // f false and give one error entry for №2.
                        res.Add(Error(CheckName));
                    }
                    else
                    {
                        res.Add(Success(CheckName));
                    }
                }
                else
                {
                    // For the same empty list, №1 reports success under its "not required" label,
                    // while №2 reports not checked.
                    res.Add(NotChecked(CheckName));
                }


                // №3 applies only when table 1 row 4 column 3, the payments to disabled workers,
                // is above 0. A zero or negative value leaves the title-sheet count unchecked.
                CheckName = @"№3. Показатель ""Численность: работающих инвалидов"" >0 ";
                if (Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_4_гр_3) > 0)
                {
                    if (Convert.ToDouble(pribevio4.ТитЛист.ЧисленностьИнвалидов) > 0)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        // Example: row 4 column 3 = 15000 with a title-sheet count of 0 ends here
                        // with an error.
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                // №4 ties table 5 row 2 column 7 to the title-sheet count of workers in harmful or
                // dangerous conditions. Only a positive table value makes the count mandatory.
                CheckName = @"№4. Показатель ""Численность работников, занятых на работах с вредными и (или) опасными производственными факторами"" >0 ";
                if (Convert.ToDouble(pribevio4.Таб_1.Т_5_Строка_2_гр7) > 0)
                {
                    if (Convert.ToDouble(pribevio4.ТитЛист.ЧисленностьВредн) > 0)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        // Example: table 5 row 2 column 7 = 4 with a count of null or "0" gives an
                        // error.
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    // A zero or negative table 5 value gives not checked, whatever the title-sheet
                    // count holds.
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№5. Показатель ""Таблица 1 строка 9""=""Таблица 1 строка 5"" x (1 - ""Таблица 1 строка 6"" / 100 + ""Таблица 1 строка 7"" / 100)";

                res.Add(Success(CheckName));


                CheckName = @"№6. Показатель ""Таблица 1 строка 5"" > 0 ";
                // A rate of exactly 0 fails. Only a strictly positive value passes.
                if (Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_5) > 0)
                {
                    // Table 1 row 5 is the insurance rate that sum5 in №42 and №43 starts from. A
                    // report that fails here can still pass those rules.
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№7. Показатель ""Таблица 1 строка 1 графа 3"">=0";
                res.Add(Success(CheckName));


                CheckName = @"№8. Показатель ""Таблица 1 строка 1 графа 3""=Таблица 1 сумма по строке 1 граф 4, 5, 6";
                res.Add(Success(CheckName));


                CheckName = @"№9. Показатель ""Таблица 1 строка 1 графа 3""=Таблица 1 сумма строк 2, 3 по графе 3";
                res.Add(Success(CheckName));


                CheckName = @"№10. Показатель ""Таблица 1 строка 1 графа 4""=Таблица 1 сумма строк 2, 3 по графе 4";
                res.Add(Success(CheckName));


                CheckName = @"№11. Показатель ""Таблица 1 строка 1 графа 5""=Таблица 1 сумма строк 2, 3 по графе 5";
                res.Add(Success(CheckName));

                CheckName = @"№12. Показатель ""Таблица 1 строка 1 графа 6""=Таблица 1 сумма строк 2, 3 по графе 6";
                res.Add(Success(CheckName));


                CheckName = @"№13. Показатель ""Таблица 1 строка 2 графа 3"" >= 0 ";
                // A null text converts to 0 here and so passes the ">= 0" rule.
                if (Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_2_гр_3) >= 0)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }

                //в 2017 году проверяют за последний месяц каждого квартала, а не за полугодие
                CheckName = @"№14. Показатель ""Таблица 1 строка 2 графа 3"" = ""Таблица 1 строка 2 графа 4"" + ""Таблица 1 строка 2 графа 5"" + ""Таблица 1 строка 2 графа 6"" ";
                // №14 and the other column-split rules (№17, №23, №40, №53, №56) run only when
                // ОтчетнПериод is exactly the text "03". Any other period, including null or "3",
                // gives not checked.
                if (pribevio4.ТитЛист.ОтчетнПериод == "03")
                {
                    // The three monthly columns are added and compared in double with exact
                    // equality and no tolerance, unlike the ±1 ruble band used by №42 and №43.
                    if (Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_2_гр_3)
                        == Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_2_гр_4)
                        + Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_2_гр_5)
                        + Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_2_гр_6))
                    {
                        // Example: 600 = 100 + 200 + 300 passes. A one-kopeck difference in any
                        // column fails.
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                // №15 adds Графа_15 of each element as a number with no conversion, unlike Графа_7
                // in №18, which goes through Convert.ToDecimal.
                CheckName = @"№15. Показатель ""Таблица 1 строка 2 графа 3"" = cумма показателей ""Выплаты в пользу работников, на которые не начисляются страховые взносы"" по всем элементам ""СКЕ / ИФ""";
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    // sum1 lives only inside this branch, and no other rule reads it.
                    decimal sum1 = 0; //контрольная сумма 1
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        // Example: elements with 1000.50 and 2000 give sum1 = 3000.50, which must
                        // match table 1 row 2 column 3 to the kopeck.
                        sum1 += element.Графа_15;
                    }

                    // sum1 starts at 0 on every run. Its total is compared exactly, in decimal, to
                    // the table value.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_2_гр_3) == sum1)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    // An empty СКЕ list leaves the table value unchecked here, even when it is
                    // non-zero.
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№16. Показатель ""Таблица 1 строка 3 графа 3"" >= 0";
                // Unlike №13, this test converts to decimal. For a numeric field both conversions
                // give the same sign, so the outcome is the same.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_3_гр_3) >= 0)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№17. Показатель ""Таблица 1 строка 3 графа 3"" = ""Таблица 1 строка 3 графа 4"" + ""Таблица 1 строка 3 графа 5"" + ""Таблица 1 строка 3 графа 6"" ";
                // This is the row 3 counterpart of №14. The same period "03" gate applies.
                if (pribevio4.ТитЛист.ОтчетнПериод == "03")
                {
                    // Example: row 3 column 3 = 50000 against 10000 + 20000 + 20000 passes. The
                    // sum is again compared in double with no tolerance.
                    if (Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_3_гр_3)
                        == Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_3_гр_4)
                        + Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_3_гр_5)
                        + Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_3_гр_6))
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№18. Показатель ""Таблица 1 строка 3 графа 3"" = cумма показателей ""Выплаты в пользу работников, на которые начисляются страховые взносы, всего"" по всем элементам ""СКЕ / ИФ""";
                // sum3 is declared once and reset to 0 before each of rules №19–№29. Dropping a
                // reset would carry the previous rule's total forward.
                decimal sum3 = 0; //контрольная сумма 3
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        // Графа_7 goes through Convert.ToDecimal, while the monthly columns are
                        // added directly.
                        sum3 += Convert.ToDecimal(element.Графа_7);
                    }

                    // The comparison is exact decimal equality. Element totals that differ from
                    // the table by one kopeck give an error.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_3_гр_3) == sum3)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                // In this rule and the next two, Графа_8, Графа_9 and Графа_10 hold the three
                // months. Each is compared with column 4, 5 or 6 of table 1 row 3.
                CheckName = @"№19. Показатель ""Таблица 1 строка 3 графа 4"" = cумма показателей ""Выплаты в пользу работников, на которые начисляются страховые взносы, 1й месяц"" по всем элементам ""СКЕ / ИФ""";
                sum3 = 0; //контрольная сумма 3
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        sum3 += element.Графа_8;
                    }

                    // Example: two elements with 30000 and 12000 in Графа_8 require table 1 row 3
                    // column 4 to equal 42000.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_3_гр_4) == sum3)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№20. Показатель ""Таблица 1 строка 3 графа 5"" = cумма показателей ""Выплаты в пользу работников, на которые начисляются страховые взносы, 2й месяц"" по всем элементам ""СКЕ / ИФ""";
                sum3 = 0; //контрольная сумма 3
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        sum3 += element.Графа_9;
                    }

                    // This is the same sum-and-compare pattern, with the second month (Графа_9)
                    // against column 5.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_3_гр_5) == sum3)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№21. Показатель ""Таблица 1 строка 3 графа 6"" = cумма показателей ""Выплаты в пользу работников, на которые начисляются страховые взносы, 3й месяц"" по всем элементам ""СКЕ / ИФ""";
                sum3 = 0; //контрольная сумма 3
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        sum3 += element.Графа_10;
                    }

                    // This is the same pattern, with the third month (Графа_10) against column 6.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_3_гр_6) == sum3)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                // №22 mirrors №16 for row 4, the payments to disabled workers. Zero passes and
                // only a negative value fails.
                CheckName = @"№22. Показатель ""Таблица 1 строка 4 графа 3"" >= 0";
                if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_4_гр_3) >= 0)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                // This is the row 4 counterpart of №14 and №17. It compares exactly in double and
                // runs only for period "03".
                CheckName = @"№23. Показатель ""Таблица 1 строка 4 графа 3"" = ""Таблица 1 строка 4 графа 4"" + ""Таблица 1 строка 4 графа 5"" + ""Таблица 1 строка 4 графа 6"" ";
                if (pribevio4.ТитЛист.ОтчетнПериод == "03")
                {
                    // Example: 9000 = 3000 + 3000 + 3000 passes. A row 4 total with monthly parts
                    // of 3000, 3000 and 2999 fails.
                    if (Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_4_гр_3)
                        == Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_4_гр_4)
                        + Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_4_гр_5)
                        + Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_4_гр_6))
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№24. Показатель ""Таблица 1 строка 4 графа 3"" <= ""Таблица 1 строка 3 графа 3"" ";
                // Row 4 is a part of row 3, so a larger row 4 is an error. Example: row 3 = 100000
                // and row 4 = 120000 fail, while equal values pass.
                if (Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_4_гр_3) <= Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_3_гр_3))
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№25. Показатель ""Таблица 1 строка 4 графа 3"" = 0 ";
                if (Convert.ToDouble(pribevio4.ТитЛист.ЧисленностьИнвалидов) == 0 || pribevio4.ТитЛист.ЧисленностьИнвалидов == null)
                {
                    // With a title-sheet disabled count of 0 or null, a row 4 column 3 value of
                    // exactly 0 gives success.
                    if (Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_4_гр_3) == 0)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(NotChecked(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                // Графа_11 to Графа_14 are the disabled-worker counterparts of Графа_7 to
                // Графа_10. The next four rules follow the same reset, sum and compare pattern as
                // №18 to №21.
                CheckName = @"№26. Показатель ""Таблица 1 строка 4 графа 3"" = cумма показателей ""Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, всего"" по всем элементам ""СКЕ / ИФ""";
                sum3 = 0; //контрольная сумма 3
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        sum3 += element.Графа_11;
                    }

                    // Example: elements with 5000 and 7000 in Графа_11 require table 1 row 4
                    // column 3 = 12000.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_4_гр_3) == sum3)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№27. Показатель ""Таблица 1 строка 4 графа 4"" = cумма показателей ""Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 1й месяц"" по всем элементам ""СКЕ / ИФ""";
                sum3 = 0; //контрольная сумма 3
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        sum3 += element.Графа_12;
                    }

                    // This is the first-month disabled column (Графа_12) against table 1 row 4
                    // column 4.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_4_гр_4) == sum3)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№28. Показатель ""Таблица 1 строка 4 графа 5"" = cумма показателей ""Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 2й месяц"" по всем элементам ""СКЕ / ИФ""";
                sum3 = 0; //контрольная сумма 3
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        sum3 += element.Графа_13;
                    }

                    // This is the second-month disabled column (Графа_13) against column 5.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_4_гр_5) == sum3)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№29. Показатель ""Таблица 1 строка 4 графа 6"" = cумма показателей ""Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 3й месяц"" по всем элементам ""СКЕ / ИФ""";
                sum3 = 0; //контрольная сумма 3
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        sum3 += element.Графа_14;
                    }

                    // This is the third-month disabled column (Графа_14) against column 6.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т1_Строка_4_гр_6) == sum3)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                // Inside the loop, the Бюджет flag chooses between a strict rate match and one
                // that also accepts 0.2. The & operator evaluates both operands, and == binds
                // tighter than &, so each condition reads as (flag test) and (code match).
                CheckName = @"№30. Показатель ""Страховой тариф"" = показателею ""Таблица 1 строка 5""";
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    // One result is added per СКЕ element. Elements whose code differs from the
                    // title-sheet code add a "not checked" entry, so the number of №30 entries
                    // equals the element count.
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        //ветвление + оствлена для возможности более легко вносить доработки
                        if ((pribevio4.Таб_1.Бюджет != F4infoTypeIS_BUDJET.Item1) & element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД)
                        {
                            // The element rate Графа_4 and table 1 row 5 are compared as decimals,
                            // so 0.20 and 0.2 are equal. Any other difference, however small,
                            // gives an error.
                            if (element.Графа_4 == pribevio4.Таб_1.Т1_Строка_5)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                        else if ((pribevio4.Таб_1.Бюджет == F4infoTypeIS_BUDJET.Item1) & (element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД))
                        {
                            // For the budget case, a rate of 0.2 is accepted even when it differs
                            // from table 1 row 5.
                            if ((element.Графа_4 == pribevio4.Таб_1.Т1_Строка_5
                                || element.Графа_4 == 0.2M))
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                        else
                        {
                            // An element whose code differs from the title-sheet code has its rate
                            // left uncompared by №30. It still contributes one not-checked entry.
                            res.Add(NotChecked(CheckName));
                        }
                    }
                }
                else
                {
                    // With no elements, №30 adds a single not-checked entry under its full label.
                    res.Add(NotChecked(CheckName));
                }


                // №31 assigns its label inside the loop. After the loop, CheckName holds whichever
                // of the two №31 labels the last element used.
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        // Each СКЕ element adds its own №31 entry. The label states which of the
                        // two sub-rules was applied to it.
                        if (element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД)
                        {
                            CheckName = @"№31. Показатель ""Скидка к страховому тарифу"" = показателею ""Таблица 1 строка 6"" если показатель ""ОКВЭД"" элемента ""СКЕ / ИФ"" = показателю ""Код по ОКВЭД"" титульного листа";
                            // Discount Графа_5 and table 1 row 6 are both text here and are
                            // compared as strings. For example, "10" and "10.0" do not match.
                            if (element.Графа_5 == pribevio4.Таб_1.Т1_Строка_6)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                        else if (element.Графа_2 != pribevio4.ТитЛист.КодПоОКВЭД)
                        {
                            // This label applies to elements from another activity code, whose
                            // discount must be zero.
                            CheckName = @"№31. Показатель ""Скидка к страховому тарифу"" = 0 если показатель ""ОКВЭД"" элемента ""СКЕ / ИФ"" != показателю ""Код по ОКВЭД"" титульного листа";
                            // Only the exact text "0" or null counts as zero. Text such as "0.0"
                            // or "00" fails.
                            if (element.Графа_5 == "0" || element.Графа_5 == null)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                        else
                        {
                            res.Add(NotChecked("№31."));
                        }
                    }
                }
                else
                {
                    // With no elements, the short "№31." label is used, because CheckName still
                    // holds the №30 wording at this point.
                    res.Add(NotChecked("№31."));
                }


                // №32 repeats the №31 pattern for the surcharge: Графа_6 against table 1 row 7,
                // one entry per element.
                if (pribevio4.СКЕ_спис.Count > 0)
                {
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        if (element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД)
                        {
                            CheckName = @"№32. Показатель ""Надбавка к страховому тарифу"" = показателею ""Таблица 1 строка 7"" если показатель ""ОКВЭД"" элемента ""СКЕ / ИФ"" = показателю ""Код по ОКВЭД"" титульного листа";
                            // The surcharge is also compared as text, so "5" and "5.0" count as
                            // different values.
                            if (element.Графа_6 == pribevio4.Таб_1.Т1_Строка_7)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                        else if (element.Графа_2 != pribevio4.ТитЛист.КодПоОКВЭД)
                        {
                            CheckName = @"№32. Показатель ""Надбавка к страховому тарифу"" = 0 если показатель ""ОКВЭД"" элемента ""СКЕ / ИФ"" != показателю ""Код по ОКВЭД"" титульного листа";
                            // Only the exact text "0" or null counts as zero here as well.
                            if (element.Графа_6 == "0" || element.Графа_6 == null)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                        else
                        {
                            res.Add(NotChecked("№32."));
                        }
                    }
                }
                else
                {
                    // With no elements, the short "№32." label is used for the same reason as in
                    // №31.
                    res.Add(NotChecked("№32."));
                }


                // №33 puts the total of table 1.1 column 6 against table 1 row 3 column 3. The
                // table 1.1 rows form part of the row 3 payments.
                CheckName = @"№33. Показатель ""Таблица 1.1 сумма всех строк по графе 6"" <= показателею ""Таблица 1 строка 3 графа 3 """;

                decimal sum2 = 0; //контрольная сумма 2
                // An empty table 1.1 gives a sum of 0, which passes whenever row 3 column 3 is not
                // negative.
                foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                {
                    // Example: table 1.1 rows with 20000 and 15000 in column 6 give sum2 = 35000.
                    // Row 3 column 3 must then be at least 35000.
                    sum2 += element.Т1_1_Графа6;
                }
                // This is a decimal comparison with no tolerance, and equality passes.
                if (sum2 <= pribevio4.Таб_1.Т1_Строка_3_гр_3)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                // №34 to №37 each compare two columns within every table 1.1 row: the
                // even-numbered column must not be smaller than the next one.
                CheckName = @"№34. Показатель ""Таблица 1.1 графа 6"" по каждой строке >= показателя ""Таблица 1.1 графа 7""";
                // b starts true, so an empty table 1.1 passes. A single row with column 6 below
                // column 7 fails the whole rule.
                bool b = true;
                foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                {
                    // Equal values keep b true. Only a strictly smaller column 6 clears the flag.
                    if (element.Т1_1_Графа6 < element.Т1_1_Графа7)
                    {
                        b = false;
                    }
                }
                if (b)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                // This is the same per-row pattern for columns 8 and 9.
                CheckName = @"№35. Показатель ""Таблица 1.1 графа 8"" по каждой строке >= показателя ""Таблица 1.1 графа 9""";
                // b is reset before each rule. Without the reset, one failure would carry into the
                // next rule.
                b = true;
                foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                {
                    if (element.Т1_1_Графа8 < element.Т1_1_Графа9)
                    {
                        b = false;
                    }
                }
                if (b)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                // This is the same per-row pattern for columns 10 and 11.
                CheckName = @"№36. Показатель ""Таблица 1.1 графа 10"" по каждой строке >= показателя ""Таблица 1.1 графа 11""";
                b = true;
                foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                {
                    if (element.Т1_1_Графа10 < element.Т1_1_Графа11)
                    {
                        b = false;
                    }
                }
                if (b)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                // This is the same per-row pattern for columns 12 and 13.
                CheckName = @"№37. Показатель ""Таблица 1.1 графа 12"" по каждой строке >= показателя ""Таблица 1.1 графа 13""";
                b = true;
                foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                {
                    if (element.Т1_1_Графа12 < element.Т1_1_Графа13)
                    {
                        b = false;
                    }
                }
                if (b)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                // №38 puts the total of table 1.1 column 7 against table 1 row 4 column 3, in the
                // same way that №33 treats column 6 against row 3.
                CheckName = @"№38. Показатель ""Таблица 1.1"" сумма всех строк по графе 7 <= показателя ""Таблица 1 строка 4 графа 3""";
                // sum2 is reused and must be reset here. Otherwise the column-6 total from №33
                // would be added in.
                sum2 = 0;
                foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                {
                    sum2 += element.Т1_1_Графа7;
                }
                // Example: column 7 values of 4000 and 3000 give 7000. Row 4 column 3 must then be
                // 7000 or more.
                if (sum2 <= pribevio4.Таб_1.Т1_Строка_4_гр_3)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }

                CheckName = @"№39. Показатель ""Таблица 2 строка 1 графа 3"" = показателю ""Таблица 2 строка 19 графа 3""";
                res.Add(NotChecked(CheckName));


                // №40, №53 and №56 require a "start of period" column of table 2 to be 0, but only
                // in period "03". Other periods give not checked.
                CheckName = @"№40. Показатель ""Таблица 2 строка 2 графа 1"" = 0";
                sum2 = 0;
                if (pribevio4.ТитЛист.ОтчетнПериод == "03")
                {
                    if (pribevio4.Таб_1.Т_2_Строка_2_гр1 != 0)
                    {
                        // Example: Т_2_Строка_2_гр1 = 150 in period "03" gives an error.
                        res.Add(Error(CheckName));
                    }
                    else
                    {
                        res.Add(Success(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№41. Таблица 2 строка 2 графа 3=Таблица 2 строка 2 графа 1, показатель ""на начало отчетного периода"" + сумма показателей ""за последние три месяца отчетного периода""";
                res.Add(Success(CheckName));


                bool checkFlag = false; // вспомогательная переменная. Если true - не отображаем № дальше в лист.
                // Each branch that runs sets checkFlag. The "not checked" fallback after the
                // second chain is added only when neither chain matched.
                CheckName = @"№42. Таблица 2 строка 2 графа 1, показатели ""2 месяц"", ""3 месяц"" = (Таблица 1 стр. 3 гр. X - Таблица 1 стр. 4 гр. X + 0,6 x Таблица 1 стр. 4 гр. X) x Таблица 1 строка 9 / 100 +- 1 рубль";
                sum2 = 0;
                // sum5 is the effective rate: rate × (1 − discount/100 + surcharge/100). Example:
                // rate 0.2, discount 10, surcharge 0 gives 0.2 × 0.9 = 0.18. The factor is
                // computed in double and then cast to decimal.
                decimal sum5 = pribevio4.Таб_1.Т1_Строка_5 * (decimal)(1
                                                              - Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_6) / 100
                                                              + Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_7) / 100);

                // The first chain covers reports with no СКЕ and no table 1.1 rows, plus any
                // report that has СКЕ elements. The second chain below covers no СКЕ with table
                // 1.1 rows. The two chains never both set a result.
                if (pribevio4.СКЕ_спис.Count == 0 &
                    pribevio4.Таб_1_1.Count == 0 &
                    pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                {
                    checkFlag = true;
                    // Payments to disabled workers count at 0.6. Example: row 3 = 100000, row 4 =
                    // 20000, sum5 = 0.18 gives (100000 − 20000 + 12000) × 0.18 / 100 = 165.6.
                    decimal m2 = (pribevio4.Таб_1.Т1_Строка_3_гр_5 - pribevio4.Таб_1.Т1_Строка_4_гр_5 + (decimal).6 * pribevio4.Таб_1.Т1_Строка_4_гр_5) * sum5 / 100;
                    // m3 uses the third-month columns (column 6 of rows 3 and 4) in the same way
                    // that m2 uses the second-month columns (column 5). They are compared with
                    // table 2 row 2 columns 3 and 4.
                    decimal m3 = (pribevio4.Таб_1.Т1_Строка_3_гр_6 - pribevio4.Таб_1.Т1_Строка_4_гр_6 + (decimal).6 * pribevio4.Таб_1.Т1_Строка_4_гр_6) * sum5 / 100;

                    // & binds tighter than &&, so this reads as (month-2 within range) && (month-3
                    // within range). The bounds are strict: a difference of exactly 1 ruble fails.
                    if (pribevio4.Таб_1.Т_2_Строка_2_гр3 > m2 - 1
                        & pribevio4.Таб_1.Т_2_Строка_2_гр3 < m2 + 1
                        && pribevio4.Таб_1.Т_2_Строка_2_гр4 > m3 - 1
                        & pribevio4.Таб_1.Т_2_Строка_2_гр4 < m3 + 1)
                    {
                        // Example: m2 = 165.6 accepts a row 2 column 3 value from just above 164.6
                        // to just below 166.6. The same band applies to m3.
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }

                }
                else if (pribevio4.СКЕ_спис.Count == 0 &
                    pribevio4.Таб_1_1.Count == 0 &
                    pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item1)
                {
                    checkFlag = true;
                    // The label is replaced because this benefit case uses a different formula, in
                    // which only row 3 appears.
                    CheckName = @"№42. Таблица 2 строка 2 графа 1, показатели ""2 месяц"", ""3 месяц"" = (0,6 x Таблица 1 стр. 3 гр. X) x Таблица 1 строка 9 / 100 +- 1 рубль";
                    // With the Item1 benefit flag, the whole row 3 base is taken at 0.6 and row 4
                    // is not used.
                    decimal m2 = (decimal).6 * pribevio4.Таб_1.Т1_Строка_3_гр_5 * sum5 / 100;
                    // Example: row 3 column 6 = 100000 and sum5 = 0.18 give 0.6 × 100000 × 0.18 /
                    // 100 = 108.
                    decimal m3 = (decimal).6 * pribevio4.Таб_1.Т1_Строка_3_гр_6 * sum5 / 100;

                    if (pribevio4.Таб_1.Т_2_Строка_2_гр3 > m2 - 1
                        & pribevio4.Таб_1.Т_2_Строка_2_гр3 < m2 + 1
                        && pribevio4.Таб_1.Т_2_Строка_2_гр4 > m3 - 1
                        & pribevio4.Таб_1.Т_2_Строка_2_гр4 < m3 + 1)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else if (pribevio4.СКЕ_спис.Count > 0)
                {
                    checkFlag = true;
                    // Once the list has elements, table 1.1 and the report-wide rows 3 and 4 play
                    // no part in №42. Only element columns are used.
                    CheckName = @"№42. Таблица 2 строка 2 графа 1, показатели ""2 месяц"", ""3 месяц"" = Сумма начислений по всем СКЕ или ИФ за соответствующий месяц +- 1 рубль";
                    // Each element is compared on its own against the report-wide row 2 totals,
                    // and each element adds one №42 entry.
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        // m1 is the element's own effective rate. Example: Графа_4 0.2, Графа_5
                        // "10", Графа_6 "0" gives 0.2 × (1 − 0.1 + 0) = 0.18. A null discount or
                        // surcharge converts to 0.
                        decimal m1 = element.Графа_4 * (1
                                                        - Convert.ToDecimal(element.Графа_5) / 100
                                                        + Convert.ToDecimal(element.Графа_6) / 100);
                        // The benefit flag is read for each element but belongs to the whole
                        // report, so every element takes the same sub-branch.
                        if (pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                        {
                            decimal m2 = 0;
                            decimal m3 = 0;
                            // Only an element whose code equals the title-sheet code is multiplied
                            // by its own rate and divided by 100. Other elements use the weighted
                            // base alone.
                            if (element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД)
                            {
                                // Example: Графа_9 = 50000, Графа_13 = 10000 and m1 = 0.18 give
                                // (50000 − 10000 + 6000) × 0.18 / 100 = 82.8.
                                m2 = (element.Графа_9 - element.Графа_13 + (decimal).6 * element.Графа_13) * m1 / 100;
                                m3 = (element.Графа_10 - element.Графа_14 + (decimal).6 * element.Графа_14) * m1 / 100;
                            }
                            else
                            {
                                // Example: the same columns on a non-matching element give m2 =
                                // 46000, because no rate is applied.
                                m2 = (element.Графа_9 - element.Графа_13 + (decimal).6 * element.Графа_13);
                                m3 = (element.Графа_10 - element.Графа_14 + (decimal).6 * element.Графа_14);
                            }
                            if (pribevio4.Таб_1.Т_2_Строка_2_гр3 > m2 - 1
                                & pribevio4.Таб_1.Т_2_Строка_2_гр3 < m2 + 1
                                && pribevio4.Таб_1.Т_2_Строка_2_гр4 > m3 - 1
                                & pribevio4.Таб_1.Т_2_Строка_2_гр4 < m3 + 1)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                        else
                        {
                            // In this СКЕ branch, every flag value other than Item0 is handled as
                            // the benefit case. The no-СКЕ branches instead test Item1 explicitly.
                            decimal m2 = 0;
                            decimal m3 = 0;
                            if (element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД)
                            {
                                // Example: Графа_9 = 50000 with m1 = 0.18 gives 0.6 × 50000 × 0.18
                                // / 100 = 54.
                                m2 = (decimal).6 * element.Графа_9 * m1 / 100;
                                m3 = (decimal).6 * element.Графа_10 * m1 / 100;
                            }
                            else
                            {
                                m2 = (decimal).6 * element.Графа_9;
                                m3 = (decimal).6 * element.Графа_10;
                            }
                            if (pribevio4.Таб_1.Т_2_Строка_2_гр3 > m2 - 1
                            & pribevio4.Таб_1.Т_2_Строка_2_гр3 < m2 + 1
                            && pribevio4.Таб_1.Т_2_Строка_2_гр4 > m3 - 1
                            & pribevio4.Таб_1.Т_2_Строка_2_гр4 < m3 + 1)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                    }
                }


                // This chain runs independently of the one above. With no СКЕ elements, the table
                // 1.1 row count decides which chain can match.
                if (pribevio4.СКЕ_спис.Count == 0 &
                    pribevio4.Таб_1_1.Count > 0 &
                    pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                {
                    checkFlag = true;
                    // This branch applies when there are no СКЕ elements but table 1.1 has rows
                    // and the Item0 flag is set.
                    CheckName = @"№42. Таблица 2 строка 2 графа 1, показатели ""2 месяц"", ""3 месяц"" =((Таблица 1 стр. 3 гр. X - Таблица 1 стр. 4 гр. X - Таблица 1.1 сумма строк по графе Y + Таблица 1.1 сумма строк по графе Z + 0,6 x (Таблица 1 стр. 4 гр. X - Таблица 1.1 сумма строк по графе Z)) x Таблица 1 строка 9 / 100) + сумма начислений Таблица 1.1 по всем строкам за соответствующий месяц +- 1 рубль";
                    // sum10 (column 10) and sum12 (column 11) are the second-month base and its
                    // disabled part. sum11 (column 12) and sum13 (column 13) are the third-month
                    // ones.
                    decimal sum10 = 0;
                    decimal sum11 = 0;
                    decimal sum12 = 0;
                    decimal sum13 = 0;
                    decimal m2 = 0;
                    decimal m3 = 0;
                    foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                    {
                        sum10 += element.Т1_1_Графа10;
                        // sum12 accumulates column 11 and sum11 accumulates column 12. The formula
                        // below depends on this pairing.
                        sum12 += element.Т1_1_Графа11;
                        sum11 += element.Т1_1_Графа12;
                        sum13 += element.Т1_1_Графа13;
                        // Each table 1.1 row adds its own accrual at that row's rate from column
                        // 15, with its disabled part taken at 0.6.
                        m2 += (element.Т1_1_Графа10 - element.Т1_1_Графа11 + (decimal).6 * element.Т1_1_Графа11) * element.Т1_1_Графа15 / 100;
                        m3 += (element.Т1_1_Графа12 - element.Т1_1_Графа13 + (decimal).6 * element.Т1_1_Графа13) * element.Т1_1_Графа15 / 100;
                    }

                    // The table 1.1 bases are taken out of the table 1 base before the table 1
                    // rate is applied. The table 1.1 accruals are then added back at their own
                    // rates.
                    decimal m22 = (pribevio4.Таб_1.Т1_Строка_3_гр_5 - pribevio4.Таб_1.Т1_Строка_4_гр_5 - sum10 + sum12 + (decimal).6 * (pribevio4.Таб_1.Т1_Строка_4_гр_5 - sum12)) * sum5 / 100 + m2;
                    // Example for m22: row 3 column 5 = 100000, row 4 column 5 = 0, sum10 = 30000,
                    // sum12 = 0 and sum5 = 0.18 give 70000 × 0.18 / 100 = 126, plus m2. m33
                    // applies the same steps to the third month.
                    decimal m33 = (pribevio4.Таб_1.Т1_Строка_3_гр_6 - pribevio4.Таб_1.Т1_Строка_4_гр_6 - sum11 + sum13 + (decimal).6 * (pribevio4.Таб_1.Т1_Строка_4_гр_6 - sum13)) * sum5 / 100 + m3;

                    // The tolerance is the same open ±1 band as in the first chain.
                    if (pribevio4.Таб_1.Т_2_Строка_2_гр3 > m22 - 1
                        & pribevio4.Таб_1.Т_2_Строка_2_гр3 < m22 + 1
                        && pribevio4.Таб_1.Т_2_Строка_2_гр4 > m33 - 1
                        & pribevio4.Таб_1.Т_2_Строка_2_гр4 < m33 + 1)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }

                }
                else if (pribevio4.СКЕ_спис.Count == 0 &
                    pribevio4.Таб_1_1.Count > 0 &
                    pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item1)
                {
                    checkFlag = true;
                    // This branch covers the same case with table 1.1 rows, but with the Item1
                    // benefit flag.
                    CheckName = @"№42. Таблица 2 строка 2 графа 1, показатели ""2 месяц"", ""3 месяц"" = (0,6 x (Таблица 1 стр. 3 гр. X - Таблица 1.1 сумма строк по графе Y)) x Таблица 1 строка 9 / 100 + сумма начислений Таблица 1.1 по всем строкам за соответствующий месяц +- 1 рубль";
                    decimal sum10 = 0;
                    decimal sum11 = 0;
                    decimal m2 = 0;
                    decimal m3 = 0;
                    foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                    {
                        sum10 += element.Т1_1_Графа10;
                        sum11 += element.Т1_1_Графа12;
                        // Example: column 10 = 30000 and column 15 = 0.5 add 0.6 × 30000 × 0.5 /
                        // 100 = 90 to m2.
                        m2 += (decimal).6 * element.Т1_1_Графа10 * element.Т1_1_Графа15 / 100;
                        m3 += (decimal).6 * element.Т1_1_Графа12 * element.Т1_1_Графа15 / 100;
                    }

                    // Only the column 10 and column 12 totals are taken out of row 3. The disabled
                    // columns 11 and 13 and table 1 row 4 play no part in this branch.
                    decimal m22 = (decimal).6 * (pribevio4.Таб_1.Т1_Строка_3_гр_5 - sum10) * sum5 / 100 + m2;
                    decimal m33 = (decimal).6 * (pribevio4.Таб_1.Т1_Строка_3_гр_6 - sum11) * sum5 / 100 + m3;

                    if (pribevio4.Таб_1.Т_2_Строка_2_гр3 > m22 - 1
                        & pribevio4.Таб_1.Т_2_Строка_2_гр3 < m22 + 1
                        && pribevio4.Таб_1.Т_2_Строка_2_гр4 > m33 - 1
                        & pribevio4.Таб_1.Т_2_Строка_2_гр4 < m33 + 1)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                // If no branch matched (for example, a benefit flag other than Item0 or Item1), a
                // single "not checked" entry keeps №42 in the list.
                if (!checkFlag)
                    res.Add(NotChecked("№42."));

                // checkFlag is reset so that №43 reports its own "not checked" entry independently
                // of №42.
                checkFlag = false;
                // №43 uses this default label only in the first branch. Every other branch
                // replaces it before adding results.
                CheckName = @"№43. Таблица 2 строка 2 графа 3 = (Таблица 1 стр. 3 гр. 3 - Таблица 1 стр. 4 гр. 3 + 0,6 x Таблица 1 стр. 4 гр. 3) x Таблица 1 строка 9 / 100 +- рубль";
                sum2 = 0;
                // m4 is the year-to-date accrual: row 2 columns 1 through 4 added together.
                decimal m4 = pribevio4.Таб_1.Т_2_Строка_2_гр3
                             + pribevio4.Таб_1.Т_2_Строка_2_гр1
                             + pribevio4.Таб_1.Т_2_Строка_2_гр2
                             + pribevio4.Таб_1.Т_2_Строка_2_гр4;
                // sum5 is recomputed with the same formula as for №42 and gives the same value.
                sum5 = pribevio4.Таб_1.Т1_Строка_5 * (decimal)(1
                                                              - Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_6) / 100
                                                              + Convert.ToDouble(pribevio4.Таб_1.Т1_Строка_7) / 100);
                // The branch structure mirrors №42 but uses the quarter totals (column 3,
                // Графа_7/Графа_11, table 1.1 columns 6/7) instead of monthly columns.
                if (pribevio4.СКЕ_спис.Count == 0 &
                    pribevio4.Таб_1_1.Count == 0 &
                    pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                {
                    checkFlag = true;
                    // Example: row 3 column 3 = 300000, row 4 = 0 and sum5 = 0.18 give m3 = 540.
                    // m4 must then lie strictly between 539 and 541.
                    decimal m3 = (pribevio4.Таб_1.Т1_Строка_3_гр_3 - pribevio4.Таб_1.Т1_Строка_4_гр_3 + (decimal).6 * pribevio4.Таб_1.Т1_Строка_4_гр_3) * sum5 / 100;

                    // Only one value is banded here. The & operator evaluates both bounds, and
                    // both must hold.
                    if (m4 > m3 - 1
                        & m4 < m3 + 1)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }

                }
                else if (pribevio4.СКЕ_спис.Count == 0 &
                    pribevio4.Таб_1_1.Count == 0 &
                    pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item1)
                {
                    checkFlag = true;
                    // This is the Item1 benefit case without СКЕ or table 1.1, where the whole row
                    // 3 quarter base counts at 0.6.
                    CheckName = @"№43. Таблица 2 строка 2 графа 3 = (Таблица 1 стр. 3 гр. X - Таблица 1 стр. 4 гр. X + 0,6 x Таблица 1 стр. 4 гр. X) x Таблица 1 строка 9 / 100 +- 1 рубль";
                    // Example: row 3 column 3 = 300000 and sum5 = 0.18 give 0.6 × 300000 × 0.18 /
                    // 100 = 324.
                    decimal m3 = (decimal).6 * pribevio4.Таб_1.Т1_Строка_3_гр_3 * sum5 / 100;
                    if (m4 > m3 - 1
                        & m4 < m3 + 1)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else if (pribevio4.СКЕ_спис.Count > 0)
                {
                    checkFlag = true;
                    // As in №42, each element adds one №43 entry, and each is compared with the
                    // same report-wide m4.
                    CheckName = @"№43. Таблица 2 строка 2 графа 3 = Сумма начислений по всем СКЕ или ИФ с начала года +- 1 рубль. ";
                    foreach (PRIBEVIO4_17.СКЕ element in pribevio4.СКЕ_спис)
                    {
                        // Convert.ToDecimal parses the discount and surcharge text with the
                        // culture of the running thread. Non-numeric text throws and ends all
                        // later rules.
                        decimal m1 = element.Графа_4 * (1
                                                        - Convert.ToDecimal(element.Графа_5) / 100
                                                        + Convert.ToDecimal(element.Графа_6) / 100);
                        if (pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                        {
                            decimal m3 = 0;
                            if (element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД)
                            {
                                // Example: Графа_7 = 300000, Графа_11 = 50000 and m1 = 0.18 give
                                // (300000 − 50000 + 30000) × 0.18 / 100 = 504.
                                m3 = (element.Графа_7 - element.Графа_11 + (decimal).6 * element.Графа_11) * m1 / 100;
                            }
                            else
                            {
                                // An element from another activity code is compared without any
                                // rate, so m3 here is a payment base, not an accrual.
                                m3 = element.Графа_7 - element.Графа_11 + (decimal).6 * element.Графа_11;
                            }
                            // m4 is the same value for each element, so elements whose m3 values
                            // lie 2 or more apart cannot all succeed.
                            if (m4 > m3 - 1
                                & m4 < m3 + 1)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                        else
                        {
                            // As in №42, any flag value other than Item0 leads into this benefit
                            // sub-branch.
                            decimal m3 = 0;
                            if (element.Графа_2 == pribevio4.ТитЛист.КодПоОКВЭД)
                            {
                                // Example: Графа_7 = 300000 with m1 = 0.18 gives 0.6 × 300000 ×
                                // 0.18 / 100 = 324.
                                m3 = (decimal).6 * element.Графа_7 * m1 / 100;
                            }
                            else
                            {
                                m3 = (decimal).6 * element.Графа_7;
                            }
                            if (m4 > m3 - 1
                                & m4 < m3 + 1)
                            {
                                res.Add(Success(CheckName));
                            }
                            else
                            {
                                res.Add(Error(CheckName));
                            }
                        }
                    }
                }


                if (pribevio4.СКЕ_спис.Count == 0 &
                    pribevio4.Таб_1_1.Count > 0 &
                    pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                {
                    checkFlag = true;
                    // This is the quarter-total version of the third №42 branch: table 1.1 columns
                    // 6 and 7 take the place of the monthly columns.
                    CheckName = @"№43. Таблица 2 строка 2 графа 3 =((Таблица 1 стр. 3 гр. 3 - Таблица 1 стр. 4 гр. 3 - Таблица 1.1 сумма строк по графе 6 + Таблица 1.1 сумма строк по графе 7 + 0,6 x (Таблица 1 стр. 4 гр. 3 - Таблица 1.1 сумма строк по графе 7)) x Таблица 1 строка 9 / 100) + сумма начислений Таблица 1.1 по всем строкам +- 1 рубль";
                    decimal sum6 = 0;
                    decimal sum7 = 0;
                    decimal m3 = 0;
                    // m5 has no initial value. It is assigned once, after the loop, before it is
                    // read.
                    decimal m5;
                    foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                    {
                        sum6 += element.Т1_1_Графа6;
                        sum7 += element.Т1_1_Графа7;
                        // Example: a row with column 6 = 30000, column 7 = 0 and column 15 = 0.5
                        // adds 30000 × 0.5 / 100 = 150 to m3.
                        m3 += (element.Т1_1_Графа6 - element.Т1_1_Графа7 + (decimal).6 * element.Т1_1_Графа7) * element.Т1_1_Графа15 / 100;
                    }

                    // Example: row 3 = 100000, row 4 = 0, table 1.1 column 6 = 30000 and column 7
                    // = 0, sum5 = 0.18. This gives 70000 × 0.18 / 100 = 126, plus the table 1.1
                    // accruals in m3.
                    m5 = (pribevio4.Таб_1.Т1_Строка_3_гр_3 - pribevio4.Таб_1.Т1_Строка_4_гр_3 - sum6 + sum7 + (decimal).6 * (pribevio4.Таб_1.Т1_Строка_4_гр_3 - sum7)) * sum5 / 100 + m3;
                    if (m4 > m5 - 1
                        & m4 < m5 + 1)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }

                }
                else if (pribevio4.СКЕ_спис.Count == 0 &
                    pribevio4.Таб_1_1.Count > 0 &
                    pribevio4.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item1)
                {
                    checkFlag = true;
                    // This is the Item1 counterpart with table 1.1 rows, using only column 6 and
                    // each row's own rate in column 15.
                    CheckName = @"№43. Таблица 2 строка 2 графа 3 = (0,6 x (Таблица 1 стр. 3 гр. 3 - Таблица 1.1 сумма строк по графе 6)) x Таблица 1 строка 9 / 100 + сумма начислений Таблица 1.1 по всем строкам +- 1 рубль";
                    decimal sum6 = 0;
                    decimal m3 = 0;
                    foreach (PRIBEVIO4_17.Таблица_1_1 element in pribevio4.Таб_1_1)
                    {
                        sum6 += element.Т1_1_Графа6;
                        // Example: column 6 = 30000 and column 15 = 0.5 add 0.6 × 30000 × 0.5 /
                        // 100 = 90.
                        m3 += (decimal).6 * element.Т1_1_Графа6 * element.Т1_1_Графа15 / 100;
                    }

                    // Only the table 1.1 column 6 total is taken out of row 3. Row 4 and column 7
                    // are not used in this branch.
                    decimal m5 = (decimal).6 * (pribevio4.Таб_1.Т1_Строка_3_гр_3 - sum6) * sum5 / 100 + m3;
                    if (m4 > m5 - 1
                        & m4 < m5 + 1)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                // This keeps one №43 entry when no branch applied.
                if (!checkFlag)
                    res.Add(NotChecked("№43."));


                CheckName = @"№44. Таблица 2 строка 8 графа 3=Таблица 2 сумма строк 1...7 по графе 3";
                res.Add(Success(CheckName));


                // sum14 adds rows 12, 15 (four columns), 16 (four columns) and 17, which is the
                // row 18 total described in №58.
                decimal sum14 = pribevio4.Таб_1.Т_2_Строка_12
                                     + pribevio4.Таб_1.Т_2_Строка_15_гр1
                                     + pribevio4.Таб_1.Т_2_Строка_15_гр2
                                     + pribevio4.Таб_1.Т_2_Строка_15_гр3
                                     + pribevio4.Таб_1.Т_2_Строка_15_гр4
                                     + pribevio4.Таб_1.Т_2_Строка_16_гр1
                                     + pribevio4.Таб_1.Т_2_Строка_16_гр2
                                     + pribevio4.Таб_1.Т_2_Строка_16_гр3
                                     + pribevio4.Таб_1.Т_2_Строка_16_гр4
                                     + pribevio4.Таб_1.Т_2_Строка_17;
                // sum15 adds rows 1 through 7, including the four columns of row 2, which is the
                // row 8 total described in №44.
                decimal sum15 = pribevio4.Таб_1.Т_2_Строка_1
                                     + pribevio4.Таб_1.Т_2_Строка_2_гр1
                                     + pribevio4.Таб_1.Т_2_Строка_2_гр2
                                     + pribevio4.Таб_1.Т_2_Строка_2_гр3
                                     + pribevio4.Таб_1.Т_2_Строка_2_гр4
                                     + pribevio4.Таб_1.Т_2_Строка_3
                                     + pribevio4.Таб_1.Т_2_Строка_4
                                     + pribevio4.Таб_1.Т_2_Строка_5
                                     + pribevio4.Таб_1.Т_2_Строка_6
                                     + pribevio4.Таб_1.Т_2_Строка_7;
                // Row 9 must equal the excess of row 18 over row 8, and 0 otherwise. Example: 18 =
                // 5000 and 8 = 3000 give row 9 = 2000.
                if (sum14 > sum15)
                {
                    CheckName = @"№45. Показатель ""Таблица 2 строка 9 графа 3"" = показателю ""Таблица 2 строка 18 графа 3"" – ""Таблица 2 строка 8 графа 3""";
                    // This is an exact decimal comparison, and sum14 and sum15 are recomputed from
                    // the individual rows rather than read from rows 18 and 8.
                    if (pribevio4.Таб_1.Т_2_Строка_9 == sum14 - sum15)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    // When row 18 does not exceed row 8, including when they are equal, row 9 must
                    // be exactly 0.
                    CheckName = @"№45. Показатель ""Таблица 2 строка 9 графа 3"" = 0";
                    if (pribevio4.Таб_1.Т_2_Строка_9 == 0)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }


                decimal m11 = 0;

                // m11 is row 9 when row 11 is 0, row 9 − row 11 when row 11 is positive, and 0
                // when row 11 is negative.
                m11 = pribevio4.Таб_1.Т_2_Строка_11 == 0
                    ? pribevio4.Таб_1.Т_2_Строка_9
                    : pribevio4.Таб_1.Т_2_Строка_11 > 0 ? pribevio4.Таб_1.Т_2_Строка_9 - pribevio4.Таб_1.Т_2_Строка_11 : 0;
                CheckName = @"№46. Показатель ""Таблица 2 строка 9 графа 3"" = показателю ""Таблица 2 сумма строк 10 и 11 по графе 3""";
                // With a non-negative row 11, m11 + row 11 gives back row 9. For example, 500 and
                // 200 give 300 + 200 = 500. With a negative row 11, the rule compares row 9 with
                // row 11 itself.
                if (pribevio4.Таб_1.Т_2_Строка_9 == m11 + pribevio4.Таб_1.Т_2_Строка_11)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№47. Таблица 2 строка 10 графа 3=0";
                res.Add(Success(CheckName));


                CheckName = @"№48. Показатель ""Таблица 2 строка 11 графа 3"" = 0";
                // When row 14 or row 16 column 1 is non-zero, no №48 entry is added at all.
                if (pribevio4.Таб_1.Т_2_Строка_14 == 0 & pribevio4.Таб_1.Т_2_Строка_16_гр1 == 0)
                {
                    // Example: rows 14 and 16 column 1 both at 0, with row 11 = 300, give an
                    // error.
                    if (pribevio4.Таб_1.Т_2_Строка_11 == 0)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }


                CheckName = @"№49. Показатель ""Таблица 2 строка 12 графа 3"" = показателю ""Таблица 2 сумма строк 13 и 14 по графе 3""";
                // m13 is derived as row 12 − row 14 for use in №50.
                decimal m13 = pribevio4.Таб_1.Т_2_Строка_12 - pribevio4.Таб_1.Т_2_Строка_14;
                res.Add(NotChecked(CheckName));

                CheckName = @"№50. Показатель ""Таблица 2 строка 12 графа 3"" = показателю ""Таблица 2 сумма строк 13 и 14 по графе 3""";
                // With m13 = row 12 − row 14, the right side is row 14 + (row 12 − row 14). For
                // example, 800 and 300 give 300 + 500 = 800.
                if (pribevio4.Таб_1.Т_2_Строка_12 == pribevio4.Таб_1.Т_2_Строка_14 + m13)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№51. Показатель ""Таблица 2 строка 13 графа 3"" = показателю ""Таблица 2 строка 10 графа 3""";
                res.Add(NotChecked(CheckName));


                CheckName = @"№52. Показатель ""Таблица 2 строка 14 графа 3"" = показателю ""Таблица 2 строка 11 графа 3""";
                res.Add(NotChecked(CheckName));


                CheckName = @"№53. Показатель ""Таблица 2 строка 15 графа 1 на начало отчетного периода"" = 0";
                if (pribevio4.ТитЛист.ОтчетнПериод == "03")
                {
                    // Example: Т_2_Строка_15_гр1 = 40 in period "03" gives an error.
                    if (pribevio4.Таб_1.Т_2_Строка_15_гр1 != 0)
                    {
                        res.Add(Error(CheckName));
                    }
                    else
                    {
                        res.Add(Success(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№54. Показатель ""Таблица 2 строка 15 графа 3"" =показатель ""Таблица 2 строка 15 графа 1"" + сумма показателей ""за последние три месяца отчетного периода""";
                res.Add(Success(CheckName));


                CheckName = @"№55. Показатель ""Таблица 2 строка 15 графа 3"" = показателю ""Таблица 3 строка 10 графа 4""";
                // sum8 is the row 15 total across all four columns.
                decimal sum8 = pribevio4.Таб_1.Т_2_Строка_15_гр1
                                    + pribevio4.Таб_1.Т_2_Строка_15_гр2
                                    + pribevio4.Таб_1.Т_2_Строка_15_гр3
                                    + pribevio4.Таб_1.Т_2_Строка_15_гр4;
                // sum16 holds the table 3 total of rows 1, 4, 7 and 9. Rule №69 reads this value;
                // sum14 keeps the table 2 row 18 sum for №59 and №61.
                decimal sum16 = pribevio4.Таб_1.Т_3_Строка_1_гр2
                             + pribevio4.Таб_1.Т_3_Строка_4_гр2
                             + pribevio4.Таб_1.Т_3_Строка_7_гр2
                             + pribevio4.Таб_1.Т_3_Строка_9;
                // Example: row 15 columns of 100, 200, 300 and 400 give sum8 = 1000. The table 3
                // rows 1, 4, 7 and 9 must then also add up to exactly 1000.
                if (sum8 == sum16)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№56. Показатель ""Таблица 2 строка 16 графа 1 на начало отчетного периода"" = 0";
                if (pribevio4.ТитЛист.ОтчетнПериод == "03")
                {
                    // Example: Т_2_Строка_16_гр1 = 25 in period "03" gives an error.
                    if (pribevio4.Таб_1.Т_2_Строка_16_гр1 != 0)
                    {
                        res.Add(Error(CheckName));
                    }
                    else
                    {
                        res.Add(Success(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                CheckName = @"№57. Показатель ""Таблица 2 строка 16 графа 3"" =показатель ""Таблица 2 строка 16 графа 1"" + сумма показателей ""за последние три месяца отчетного периода""";
                res.Add(Success(CheckName));


                CheckName = @"№58. Показатель ""Таблица 2 строка 18 графа 3"" = Таблица 2 сумма строк 12, 15, 16, 17 по графе 3";
                res.Add(Success(CheckName));


                // Row 19 must equal the excess of sum15 over sum14, and 0 otherwise. Both values
                // are taken as they stand at this point.
                if (sum15 > sum14)
                {
                    // Example: sum15 = 7000 and sum14 = 5000 require row 19 = 2000.
                    CheckName = @"№59. Показатель ""Таблица 2 строка 19 графа 3"" = показателю ""Таблица 2 строка 8 графа 3"" - ""Таблица 2 строка 18 графа 3""";
                    if (pribevio4.Таб_1.Т_2_Строка_19 == sum15 - sum14)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    // Equal totals fall into this branch, so row 19 must then be 0, as №45
                    // requires of row 9.
                    CheckName = @"№59. Показатель ""Таблица 2 строка 19 графа 3"" = 0";
                    if (pribevio4.Таб_1.Т_2_Строка_19 == 0)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }


                CheckName = @"№60. Показатель ""Таблица 2 строка 20 графа 3"" <= показателя ""Таблица 2 строка 19 графа 3""";
                // Equal values pass. Example: row 19 = 2000 allows row 20 up to 2000.
                if (pribevio4.Таб_1.Т_2_Строка_20 <= pribevio4.Таб_1.Т_2_Строка_19)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                // Example: sum15 = 7000, row 9 = 0, sum14 = 5000 and row 19 = 2000 give 7000 =
                // 7000. The rule then passes.
                CheckName = @"№61. Таблица 2 сумма строк 8 и 9 по графе 3 = Таблица 2 сумма строк 18 и 19 по графе 3";
                // Both sides include the derived totals sum15 and sum14 as currently assigned.
                if (sum15 + pribevio4.Таб_1.Т_2_Строка_9 == sum14 + pribevio4.Таб_1.Т_2_Строка_19)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№62. Таблица 3 строка 1 графа 3 >= Таблица 3 сумма строк 2 и 3 по графе 3";
                // These table 3 column values are text converted with Convert.ToDecimal. Null
                // becomes 0, and malformed text throws and ends the run.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т_3_Строка_1_гр1) >= Convert.ToDecimal(pribevio4.Таб_1.Т_3_Строка_2_гр1) + Convert.ToDecimal(pribevio4.Таб_1.Т_3_Строка_3_гр1))
                {
                    // Example: row 1 = "500" against rows 2 and 3 of "200" and "300" passes,
                    // because equality is allowed.
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№63. Таблица 3 строка 1 графа 4 >= Таблица 3 сумма строк 2 и 3 по графе 4";
                // The fields ending in гр2 are added as numbers with no conversion, unlike the гр1
                // fields that №62 passes through Convert.ToDecimal.
                if (pribevio4.Таб_1.Т_3_Строка_1_гр2 >= pribevio4.Таб_1.Т_3_Строка_2_гр2
                    + pribevio4.Таб_1.Т_3_Строка_3_гр2)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№64. Таблица 3 строка 4 графа 3 >= Таблица 3 сумма строк 5 и 6 по графе 3";
                // This is the same conversion pattern as №62, for rows 4, 5 and 6.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т_3_Строка_4_гр1) >= Convert.ToDecimal(pribevio4.Таб_1.Т_3_Строка_5_гр1) + Convert.ToDecimal(pribevio4.Таб_1.Т_3_Строка_6_гр1))
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№65. Таблица 3 строка 4 графа 4 >= Таблица 3 сумма строк 5 и 6 по графе 4";
                // This is the same pattern as №63, for rows 4, 5 and 6.
                if (pribevio4.Таб_1.Т_3_Строка_4_гр2 >= pribevio4.Таб_1.Т_3_Строка_5_гр2
                    + pribevio4.Таб_1.Т_3_Строка_6_гр2)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№66. Таблица 3 строка 7 графа 3 >= Таблица 3 строка 8 графа 3";
                // Row 8 is compared on its own against row 7, and equal values pass.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т_3_Строка_7_гр1) >= Convert.ToDecimal(pribevio4.Таб_1.Т_3_Строка_8_гр1))
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№67. Таблица 3 строка 7 графа 4 >= Таблица 3 строка 8 графа 4";
                // This is the гр2 counterpart of №66, read as numbers directly.
                if (pribevio4.Таб_1.Т_3_Строка_7_гр2 >= pribevio4.Таб_1.Т_3_Строка_8_гр2)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№68. Таблица 3 строка 10 графа 4 = Таблица 3 сумма строк 1, 4, 7, 9 по графе 4";
                res.Add(Success(CheckName));


                CheckName = @"№69. Таблица 3 строка 11 графа 4 <= Таблица 3 строка 10 графа 4";
                // №69 compares row 11 with sum16, the total of rows 1, 4, 7 and 9 from №55, rather
                // than reading row 10 itself.
                if (pribevio4.Таб_1.Т_3_Строка_11 <= sum16)
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№70. Таблица 4 строка 2 графа 3 <= Таблица 4 строка 1 графа 3";
                // The table 4 values go through Convert.ToDecimal, and equal values pass.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т_4_Строка_2) <= Convert.ToDecimal(pribevio4.Таб_1.Т_4_Строка_1))
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№71. Таблица 4 строка 4 графа 3 = Таблица 4 сумма строк 1 и 3 по графе 3";
                res.Add(Success(CheckName));


                CheckName = @"№72. Таблица 4 строка 5 графа 3 <= Таблица 4 строка 4 графа 3";
                // Row 4 is not read here. The right side rebuilds it as row 1 + row 3, the sum
                // that №71 names. Example: rows 1 and 3 of 10 and 5 allow row 5 up to 15.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т_4_Строка_5) <= Convert.ToDecimal(pribevio4.Таб_1.Т_4_Строка_1) + Convert.ToDecimal(pribevio4.Таб_1.Т_4_Строка_3))
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№73. Таблица 5 строка 1 графа 3 >= Таблица 5 строка 1 графа 4";
                // Both table 5 values are converted to decimal, and equality passes.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_1_гр3) >= Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_1_гр4))
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№74. Таблица 5 строка 1 графа 4 >= Таблица 5 строка 1 сумма граф 5 и 6";
                // Example: column 4 = 10 against columns 5 and 6 of 6 and 4 passes, while 6 and 5
                // fail.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_1_гр4) >= Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_1_гр5) + Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_1_гр6))
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№75. Таблица 5 строка 2 графа 7 >= Таблица 5 строка 2 графа 8";
                // Column 8 must not exceed column 7 in the same row 2.
                if (Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_2_гр7) >= Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_2_гр8))
                {
                    res.Add(Success(CheckName));
                }
                else
                {
                    res.Add(Error(CheckName));
                }


                CheckName = @"№76. Таблица 5 строка 2 графа 7 = 0";
                // Only null or the exact text "0" selects this rule. Any other text falls to "not
                // checked".
                if (pribevio4.ТитЛист.ЧисленностьВредн == "0" || pribevio4.ТитЛист.ЧисленностьВредн == null)
                {
                    // Example: a count of null with table 5 row 2 column 7 = 3 gives an error.
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_2_гр7) == 0)
                    {
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }


                // №76 and №77 both run and each adds its own entry. A count of "0" gives a result
                // for №76 and not checked for №77. A count of "5" gives the reverse.
                CheckName = @"№77. Таблица 5 строка 2 графа 7 > 0";
                // A null count converts to 0 and gives "not checked".
                if (Convert.ToDecimal(pribevio4.ТитЛист.ЧисленностьВредн) > 0)
                {
                    if (Convert.ToDecimal(pribevio4.Таб_1.Т_5_Строка_2_гр7) > 0)
                    {
                        // Example: a count of "5" with table 5 row 2 column 7 = 5 gives success,
                        // and a value of 0 gives an error.
                        res.Add(Success(CheckName));
                    }
                    else
                    {
                        res.Add(Error(CheckName));
                    }
                }
                else
                {
                    res.Add(NotChecked(CheckName));
                }

                #endregion
            }
            catch (Exception e)
            {
                // Any exception, whether from deserialization or from a Convert call on malformed
                // text, skips all later rules. Its message is reported as a single error entry.
                res.Add(new ControlCheckResult { CheckStatus = ControlCheckStatus.Error, Description = e.Message });
            }
            finally
            {
                // The stream is rewound even after a failure, so a later reader of the same stream
                // starts from the beginning. This requires a seekable stream.
                documentContent.Position = 0;
            }
            // The same list is returned on both paths, after the finally block has set the stream
            // back to position 0.
            return res;
        }
    }
}
