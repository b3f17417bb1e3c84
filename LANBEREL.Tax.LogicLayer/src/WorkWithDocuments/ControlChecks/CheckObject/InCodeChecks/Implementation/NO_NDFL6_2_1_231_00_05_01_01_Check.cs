/*
 * Runs a fixed sequence of numbered cross-checks, 1.2 to 1.20, on one deserialized НДФЛ62
 * calculation and returns a list of success, error or not-executed results. The summary collection
 * РасчСумНал is checked on its own first (1.2 to 1.4). Then, only when СправДох statements exist
 * and Период converts to 3, two kinds of check run. Each rate instance of РасчСумНал is compared
 * with totals built from all statement lines of the same rate (1.5, 1.9, 1.10, 1.18 to 1.20). Each
 * statement line is also checked internally (1.11 to 1.17). Every check resets the shared counter
 * ex to 0 before walking its collection, so instance numbers are 1-based positions. Checks that
 * cannot run because a collection or a condition is missing add a not-executed result instead.
 */
using System;
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using NO_NDFL6_2_1_231_00_05_01_01 = LANBEREL.CameralCheckModel.Entities.NO_NDFL6_2_1_231_00_05_01_01;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Holds only an override of Execute from BaseDeclarationCheck. All check state lives in local
    /// variables of that method, so the class keeps no fields between calls.
    /// </summary>
    public class NO_NDFL6_2_1_231_00_05_01_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Обработать правила
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // The predicate accepts any declaration, so which declaration is used is left to
            // GetDeclaration. The cast throws InvalidCastException if its
            // DeserializedRepresentation is not this Файл type. Документ and НДФЛ62 are
            // dereferenced below without null checks, so both must be present.
            NO_NDFL6_2_1_231_00_05_01_01.Файл fileObject = (NO_NDFL6_2_1_231_00_05_01_01.Файл)env.GetDeclaration(d => true).DeserializedRepresentation;
            // Results are appended in the order the checks run, and the caller receives them in
            // that order.
            List<ICameralCheckResult> result = new List<ICameralCheckResult>();
            // Выполнить проверки в разделе 1

            // массив работодателей
            var employeeNaList = fileObject.Документ.НДФЛ62.ОбязНА;

            // массив расчета по суммам налога
            var rasSumNalList = fileObject.Документ.НДФЛ62.РасчСумНал;

            // массив справки о доходах и налогах
            NO_NDFL6_2_1_231_00_05_01_01.ФайлДокументНДФЛ62СправДох[] documentNdfl62SpravDohList = fileObject.Документ.НДФЛ62.СправДох;

            // Reset to 0 before each check and incremented before use, so the first element of any
            // collection is labelled 1. The compound ushort addition casts back implicitly.
            ushort ex = 0;	// номер экземпляра расчта по суммам строки "Расчет сумм налога..."

            // Reused later in check 1.14 as the sum of ПредВычССИ deductions and in 1.19 as the
            // same kind of sum per rate; each of those checks zeroes it first.
            decimal iDSNumInc = 0; // расчитанная сумма налога исчисленный

            // Starts at 0. If the first instance that reaches 1.3 has no usable ОбязНА entry, its
            // tolerance is therefore zero and any difference fails.
            decimal iddNalDoh = 0; // максимальная сумма неудержанного налога

            #region Проверки ранее шаблона 1.3

            // All three summary checks below need only РасчСумНал; the statements are not
            // consulted here.
            if (rasSumNalList != null)
            {
                #region Проверки ранее шаблона 1.2


                // проверка 1.2
                ex = 0;
                foreach (var item in rasSumNalList)
                {
                    ex += 1;
                    // Check 1.2 requires accrued income to be at least the deductions, and
                    // equality passes. For example, income 100000 with deductions 100000 passes,
                    // and deductions 100001 fail.
                    if (item.СумНачислНач >= item.СумВыч)
                    {
                        AddSuccessResult(result, string.Format("1.2 - экземпляр {0}", ex), @"если строка 110 < строка 130, то завышена сумма налоговых вычетов");
                    }
                    else
                    {
                        AddErrorResult(result, string.Format("1.2 - экземпляр {0}", ex), @"если строка 110 < строка 130, то завышена сумма налоговых вычетов");
                    }
                }
                #endregion

                #region Проверки раньше шаблона 1.5

                // проверка 1.3
                ex = 0;
                foreach (var item in rasSumNalList)
                {
                    ex += 1;
                    // Check 1.3 runs only for instances that pass the 1.2 condition, so the
                    // taxable difference below is never negative. The other instances get a
                    // not-executed result labelled just "1.3", with no instance number.
                    if (item.СумНачислНач >= item.СумВыч)
                    {
                        // This guard is needed because ОбязНА can be absent or shorter than
                        // РасчСумНал. Without it, the index would throw. When it fails, iddNalDoh
                        // is not recomputed for this instance.
                        if (employeeNaList != null && employeeNaList.Length >= ex)
                        {
                            // A null СведСумНалУд also leaves iddNalDoh at its previous value.
                            if (employeeNaList[ex - 1].СведСумНалУд != null)
                            {
                                // Tolerance is the count of СведСумНалУд entries in the ОбязНА
                                // element at the same position, times КолФЛ. Elements are paired
                                // by index, not by rate. With 3 entries and КолФЛ of 10, the
                                // allowed difference is 30.
                                iddNalDoh = employeeNaList[ex - 1].СведСумНалУд.Length * Convert.ToDecimal(item.КолФЛ);
                            }
                        }

                        // Expected tax is (income − deductions) × rate / 100, with no rounding.
                        // Convert.ToDecimal parses the rate string with the current culture and
                        // yields 0 for a null rate. For income 110000, deductions 10000 and rate
                        // 13, this gives 13000.
                        iDSNumInc = ((item.СумНачислНач - item.СумВыч) * Convert.ToDecimal(item.Ставка)) / 100;

                        // The comparison is two-sided and inclusive. With expected 13000 and
                        // tolerance 30, a declared tax from 12970 to 13030 passes and 13031 fails.
                        if (Math.Abs(iDSNumInc - Convert.ToDecimal(item.СумНалИсч)) <= iddNalDoh)
                        {
                            AddSuccessResult(result, string.Format("1.3 - экземпляр {0}", ex), @"если строка 110 - строка 130 / 100 * строка 100 <,> строка 140 (с учетом соотношения 1.2), то завышена/занижена сумма исчисленного налога. При этом, с учетом пункта 6 статьи 52 НК РФ, допускается погрешность в обе стороны, определяемая следующим образом: строка 120 * 1 руб. * количество строк 021");
                        }
                        else
                        {
                            AddErrorResult(result, string.Format("1.3 - экземпляр {0}", ex), @"если строка 110 - строка 130 / 100 * строка 100 <,> строка 140 (с учетом соотношения 1.2), то завышена/занижена сумма исчисленного налога. При этом, с учетом пункта 6 статьи 52 НК РФ, допускается погрешность в обе стороны, определяемая следующим образом: строка 120 * 1 руб. * количество строк 021");
                        }
                    }
                    else
                    {
                        AddNotExecuteResult(result, "1.3");
                    }
                }

                // проверка 1.4
                ex = 0;
                foreach (var item in rasSumNalList)
                {
                    ex += 1;
                    // Check 1.4 has no precondition from 1.2. A calculated tax equal to the fixed
                    // advance payment passes, and only a smaller tax fails.
                    if (Convert.ToDecimal(item.СумНалИсч) >= Convert.ToDecimal(item.СумФикс))
                    {
                        AddSuccessResult(result, string.Format("1.4 - экземпляр {0}", ex), @"если строка 140 < строка 150, то завышена сумма фиксированного авансового платежа");
                    }
                    else
                    {
                        AddErrorResult(result, string.Format("1.4 - экземпляр {0}", ex), @"если строка 140 < строка 150, то завышена сумма фиксированного авансового платежа");
                    }
                }
                #endregion
            }
            else
            {
                // With no РасчСумНал, one not-executed result labelled "1.2 - 1.3" stands for the
                // whole block, and no per-instance results are added.
                AddNotExecuteResult(result, "1.2 - 1.3");
            }
            #endregion

            #region Проверки раньше шаблона 1.11

            // The && short-circuits, so Период is converted only when statements exist.
            // Convert.ToInt32 throws if Период cannot be converted to an integer.
            if (documentNdfl62SpravDohList != null && Convert.ToInt32(fileObject.Документ.Период) == 3)
            {
                // 1-based position of a line within the current statement's СведДох, used in
                // labels of the form ex.ix by checks 1.11, 1.12 and 1.14 to 1.17.
                ushort ix = 0;

                // Scratch values shared by the checks below. dSum and dVych hold a sum, a count or
                // a single field depending on the check, so each check assigns them before
                // reading.
                decimal dSum, dVych, decimalStavka;

                #region Проверки ранее шаблона 1.4
                // проверка 1.5
                if (rasSumNalList != null)
                {
                    ex = 0;

                    foreach (var item in rasSumNalList)
                    {
                        ex += 1;

                        // Each rate instance is compared with the total income of all statements
                        // over all taxpayers at the same rate.
                        dSum = 0;
                        // Every statement is scanned again for each rate instance, so the work
                        // grows with the number of instances times the number of statement lines.
                        foreach (var spravDoh in documentNdfl62SpravDohList)
                        {
                            if (spravDoh.СведДох != null)
                            {
                                foreach (var sih in spravDoh.СведДох)
                                {
                                    // Rates are compared as strings, so "13" and "13.0" do not match.
                                    // A statement line with a null rate is not counted.
                                    if (sih.Ставка != null && item.Ставка == sih.Ставка)
                                    {
                                        dSum += sih.СумИтНалПер.СумДохОбщ;
                                    }
                                }
                            }
                        }
                        // Equality is exact, with no tolerance. A rate with no matching statement
                        // lines leaves dSum at 0, so that instance passes only if its accrued
                        // income is also 0.
                        if (item.СумНачислНач == dSum)
                        {
                            AddSuccessResult(result, string.Format("1.5 - экземпляр {0}", ex), @"если строка 110 по соответствующей ставке (строка 100) <,> сумме строк ""Общая сумма дохода"" по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма начисленного дохода");
                        }
                        else
                        {
                            AddErrorResult(result, string.Format("1.5 - экземпляр {0}", ex), @"если строка 110 по соответствующей ставке (строка 100) <,> сумме строк ""Общая сумма дохода"" по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма начисленного дохода");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(result, "1.5");
                }
                #endregion

                #region Проверки ранее шаблона 1.10

                // проверка 1.9
                if (rasSumNalList != null)
                {
                    ex = 0;
                    foreach (var item in rasSumNalList)
                    {
                        ex += 1;
                        // The accumulator is reset for each rate instance, so sums never carry
                        // over between instances. As in 1.5, the lines of all statements over all
                        // taxpayers are summed.
                        dSum = 0;
                        foreach (var spravDoh in documentNdfl62SpravDohList)
                        {
                            if (spravDoh.СведДох != null)
                            {
                                //список справок с указанной суммой. перебираем их и суммируем
                                foreach (var sih in spravDoh.СведДох)
                                {
                                    if (sih.Ставка != null)
                                    {
                                        if (item.Ставка == sih.Ставка)
                                        {
                                            // Adds the calculated tax of each matching line; lines
                                            // whose rate differs or is null contribute nothing.
                                            dSum += Convert.ToDecimal(sih.СумИтНалПер.НалИсчисл);
                                        }
                                    }
                                }
                            }
                        }

                        // Exact match with no rounding tolerance, unlike 1.3. A rate whose lines
                        // carry no calculated tax needs СумНалИсч of 0 to pass.
                        if (Convert.ToDecimal(item.СумНалИсч) == dSum)
                        {
                            AddSuccessResult(result, string.Format("1.9 - экземпляр {0}", ex), @"если строка 140 по соответствующей ставке налога (строка 100) <,> сумме строк ""Сумма налога исчисленная"" по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то возможно занижена/завышена сумма налога исчисленного");
                        }
                        else
                        {
                            AddErrorResult(result, string.Format("1.9 - экземпляр {0}", ex), @"если строка 140 по соответствующей ставке налога (строка 100) <,> сумме строк ""Сумма налога исчисленная"" по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то возможно занижена/завышена сумма налога исчисленного");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(result, "1.9");
                }

                // проверка 1.10
                if (rasSumNalList != null)
                {
                    ex = 0;
                    foreach (var item in rasSumNalList)
                    {
                        ex += 1;
                        dSum = 0;
                        foreach (var spravDoh in documentNdfl62SpravDohList)
                        {
                            if (spravDoh.СведДох != null)
                            {
                                foreach (var sih in spravDoh.СведДох)
                                {
                                    // Lines without an unwithheld-tax block add nothing but do not
                                    // cause a not-executed result. Statements with no such lines
                                    // therefore need declared unwithheld tax of 0 to pass.
                                    if (sih.Ставка != null && sih.СумДохНеУд != null)
                                    {
                                        if (item.Ставка == sih.Ставка)
                                        {
                                            dSum += Convert.ToDecimal(sih.СумДохНеУд.СумНеУдНал);
                                        }
                                    }
                                }
                            }
                        }
                        // Exact comparison of the declared unwithheld tax with the per-rate sum,
                        // with no tolerance in either direction.
                        if (Convert.ToDecimal(item.СумНалНеУдерж) == dSum)
                        {
                            AddSuccessResult(result, string.Format("1.10 - экземпляр {0}", ex), @"Если строка 170 <,> сумме строк ""Сумма налога не удержанная налоговым агентом"" приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то возможно занижена/завышена сумма налога не удержанная налоговым агентом");
                        }
                        else
                        {
                            AddErrorResult(result, string.Format("1.10 - экземпляр {0}", ex), @"Если строка 170 <,> сумме строк ""Сумма налога не удержанная налоговым агентом"" приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то возможно занижена/завышена сумма налога не удержанная налоговым агентом");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(result, "1.10");
                }
                #endregion

                #region Проверки ранее шаблона 1.13

                // проверка 1.11
                dSum = 0; // общая сумма дохода;
                dVych = 0; // сумма вычета

                {
                    ex = 0;
                    foreach (var item in documentNdfl62SpravDohList)
                    {
                        ex += 1;
                        if (item.СведДох != null)
                        {
                            ix = 0;
                            foreach (var sih in item.СведДох)
                            {
                                ix += 1;
                                // Only lines with rate "13" or "15" are checked here. Lines with
                                // other rates, including null, get a not-executed result under
                                // their ex.ix label, and check 1.12 covers the non-null other
                                // rates.
                                if (sih.Ставка != null && (sih.Ставка == "13" || sih.Ставка == "15"))
                                {

                                    // Reset per line so monthly deductions from an earlier line of
                                    // the same or a previous statement do not carry over.
                                    dVych = 0;

                                    dSum = sih.СумИтНалПер.СумДохОбщ;
                                    decimal baseCalc = sih.СумИтНалПер.НалБаза;
                                    // Суммирование СумВычет
                                    if (sih.НалВычССИ != null)
                                    {
                                        // Whenever НалВычССИ exists, its ПредВычССИ is enumerated
                                        // directly, so that collection must then be non-null.
                                        // These deductions are subtracted straight from dSum,
                                        // while monthly ones are gathered in dVych first.
                                        foreach (var vych in sih.НалВычССИ.ПредВычССИ)
                                        {

                                            dSum -= vych.СумВычет;
                                        }
                                    }
                                    if (sih.ДохВыч != null)
                                    {
                                        foreach (var dv in sih.ДохВыч)
                                        {
                                            if (dv.СвСумВыч != null)
                                            {
                                                foreach (var svv in dv.СвСумВыч)
                                                {
                                                    dVych += svv.СумВычет;
                                                }
                                            }
                                        }
                                    }
                                    // Example: total income 500000, ПредВычССИ deductions 12000
                                    // and monthly deductions 8000 give 480000, and НалБаза must
                                    // equal that exactly.
                                    dSum -= dVych;
                                    if (baseCalc == dSum)
                                    {
                                        AddSuccessResult(result, string.Format("1.11 - экземпляр {0}.{1}",
                                            ex, ix), @"Если строка ""Налоговая база"" раздела 2 приложения N 1 к 6НДФЛ <,> строки ""Общая сумма дохода"" Раздела 2 - сумма всех строк ""Сумма вычета"" Приложения ""Сведения о доходах и соответствующих вычетах по месяцам налогового периода"" - сумма всех строк ""Сумма вычета"" Раздела 3, то налоговая база не соответствует расчетному значению (завышена/занижена налоговая база)");
                                    }
                                    else
                                    {
                                        AddErrorResult(result, string.Format("1.11 - экземпляр {0}.{1}",
                                            ex, ix), @"Если строка ""Налоговая база"" раздела 2 приложения N 1 к 6НДФЛ <,> строки ""Общая сумма дохода"" Раздела 2 - сумма всех строк ""Сумма вычета"" Приложения ""Сведения о доходах и соответствующих вычетах по месяцам налогового периода"" - сумма всех строк ""Сумма вычета"" Раздела 3, то налоговая база не соответствует расчетному значению (завышена/занижена налоговая база)");
                                    }
                                }
                                else
                                {
                                    AddNotExecuteResult(result, string.Format("1.11 - экземпляр {0}.{1}",
                                            ex, ix));
                                }
                            }
                        }
                        else
                        {
                            // A statement with no СведДох lines produces a single not-executed
                            // result labelled by ex alone.
                            AddNotExecuteResult(result, string.Format("1.11 - экземпляр {0}", ex));
                        }
                    }
                }

                // проверка 1.12
                {
                    ex = 0;
                    foreach (var item in documentNdfl62SpravDohList)
                    {
                        ex += 1;
                        if (item.СведДох != null)
                        {
                            ix = 0;
                            foreach (var sih in item.СведДох)
                            {
                                ix += 1;
                                // Complement of 1.11 for non-null rates other than "13" and "15".
                                // A null rate is not-executed in both checks.
                                if (sih.Ставка != null && (sih.Ставка != "13" && sih.Ставка != "15"))
                                {
                                    dVych = 0;

                                    dSum = sih.СумИтНалПер.СумДохОбщ;
                                    decimal baseCalc = sih.СумИтНалПер.НалБаза;
                                    // Суммирование СумВычет
                                    if (sih.НалВычССИ != null)
                                    {
                                        foreach (var vych in sih.НалВычССИ.ПредВычССИ)
                                        {
                                            dVych += vych.СумВычет;
                                        }
                                    }
                                    // Only ПредВычССИ deductions are subtracted for these rates;
                                    // monthly ДохВыч deductions are ignored. For example, income
                                    // 200000 and deductions 5000 require НалБаза of 195000.
                                    dSum -= dVych;
                                    if (baseCalc == dSum)
                                    {
                                        AddSuccessResult(result, string.Format("1.12 - экземпляр {0}.{1}",
                                            ex, ix), @"Если строка ""Налоговая база"" раздела 2 приложения N 1 к 6НДФЛ (при значении ставки, отличной от 13% и 15%) <,> строки ""Общая сумма дохода"" Раздела 2 - сумма всех строк ""Сумма вычета"" Приложения ""Сведения о доходах и соответствующих вычетах по месяцам налогового периода"", то налоговая база не соответствует расчетному значению (завышена/занижена налоговая база).");
                                    }
                                    else
                                    {
                                        AddErrorResult(result, string.Format("1.12 - экземпляр {0}.{1}",
                                            ex, ix), @"Если строка ""Налоговая база"" раздела 2 приложения N 1 к 6НДФЛ (при значении ставки, отличной от 13% и 15%) <,> строки ""Общая сумма дохода"" Раздела 2 - сумма всех строк ""Сумма вычета"" Приложения ""Сведения о доходах и соответствующих вычетах по месяцам налогового периода"", то налоговая база не соответствует расчетному значению (завышена/занижена налоговая база).");
                                    }
                                }
                                else
                                {
                                    AddNotExecuteResult(result, string.Format("1.12 - экземпляр {0}.{1}",
                                            ex, ix));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result, string.Format("1.12 - экземпляр {0}", ex));
                        }
                    }
                }

                // проверка 1.13
                {
                    ex = 0;
                    foreach (var item in documentNdfl62SpravDohList)
                    {
                        ex += 1;
                        if (item.СведДох != null)
                        {
                            // Every line is checked whatever its rate. Labels use ex only, so
                            // several lines of one statement share the same label.
                            foreach (var sih in item.СведДох)
                            {
                                dSum = Convert.ToDecimal(sih.СумИтНалПер.НалИсчисл);
                                dVych = sih.СумИтНалПер.НалБаза;
                                // A null rate converts to 0, which makes the expected tax 0.
                                decimalStavka = Convert.ToDecimal(sih.Ставка); // сумма ставки
                                // The test is one-sided: only a declared tax more than 1 above
                                // base × rate / 100 fails. For base 100000 at rate 13 the expected
                                // value is 13000, so 13001 passes, 13002 fails and 12000 passes.
                                if (dSum - (dVych * decimalStavka / 100) <= 1)
                                {
                                    AddSuccessResult(result, string.Format("1.13 - экземпляр {0}", ex), @"Если ""Сумма налога исчисленна"" раздела 2 приложения N 1 к 6НДФЛ - ""Налоговая база"" * ""Ставка налога"" / 100 > 1 руб., сумма налога исчисленная не соответствует расчетному значению");
                                }
                                else
                                {
                                    AddErrorResult(result, string.Format("1.13 - экземпляр {0}", ex), @"Если ""Сумма налога исчисленная"" раздела 2 приложения N 1 к 6НДФЛ - ""Налоговая база"" * ""Ставка налога"" / 100 > 1 руб., сумма налога исчисленная не соответствует расчетному значению");
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result, string.Format("1.13 - экземпляр {0}", ex));
                        }
                    }
                }
                #endregion

                #region Проверки ранее шаблона 1.16

                // проверка 1.14
                {
                    ex = 0;
                    foreach (var item in documentNdfl62SpravDohList)
                    {
                        ex += 1;
                        ix = 0;
                        if (item.СведДох != null)
                        {
                            foreach (var sih in item.СведДох)
                            {
                                ix += 1;
                                // Lines with calculated tax of 0 or less are not-executed. No rate
                                // filter applies, so every rate with positive tax is checked.
                                if (Convert.ToDecimal(sih.СумИтНалПер.НалИсчисл) > 0)
                                {
                                    // In this check dSum sums monthly СумДоход rather than using
                                    // СумДохОбщ, and dVych sums monthly deductions. iDSNumInc is
                                    // zeroed and reused for ПредВычССИ deductions, replacing the
                                    // value left by 1.3.
                                    dSum = 0;
                                    dVych = 0;
                                    decimalStavka = Convert.ToDecimal(sih.Ставка);
                                    iDSNumInc = 0;
                                    // Суммирование НалВычССИ
                                    if (sih.НалВычССИ != null)
                                    {
                                        foreach (var nalV in sih.НалВычССИ.ПредВычССИ)
                                        {
                                            iDSNumInc += nalV.СумВычет;
                                        }
                                    }

                                    // Суммирование ДохВыч
                                    if (sih.ДохВыч != null)
                                    {
                                        foreach (var Dow in sih.ДохВыч)
                                        {
                                            dSum += Dow.СумДоход;
                                            if (Dow.СвСумВыч != null)
                                            {
                                                foreach (var SVch in Dow.СвСумВыч)
                                                {
                                                    dVych += SVch.СумВычет;
                                                }
                                            }
                                        }
                                    }
                                    // One-sided in the opposite direction to 1.13: only a formula
                                    // value more than 1 above the declared tax fails. Example:
                                    // monthly income 120000, monthly deductions 2000 and other
                                    // deductions 18000 at rate 13 give 13000. A declared 12999
                                    // passes, 12998.9 fails, and any larger declared tax passes.
                                    if (((dSum - dVych - iDSNumInc) * decimalStavka / 100 - Convert.ToDecimal(sih.СумИтНалПер.НалИсчисл)) <= 1)
                                    {
                                        AddSuccessResult(result, string.Format("1.14 - экземпляр {0}.{1}",
                                            ex, ix), @"Если ""Сумма налога исчисленная"" раздела 2 приложения N 1 к 6НДФЛ (при значении ставки 13 или 15%) > больше 1 руб., сумма налога исчисленная не соответствует расчетному значению");
                                    }
                                    else
                                    {
                                        AddErrorResult(result, string.Format("1.14 - экземпляр {0}.{1}",
                                            ex, ix), @"Если ""Сумма налога исчисленная"" раздела 2 приложения N 1 к 6НДФЛ (при значении ставки 13 или 15%) > больше 1 руб., сумма налога исчисленная не соответствует расчетному значению");
                                    }
                                }
                                else
                                {
                                    AddNotExecuteResult(result, string.Format("1.14 - экземпляр {0}.{1}",
                                            ex, ix));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result, string.Format("1.14 - экземпляр {0}", ex));
                        }
                    }
                }

                // проверка 1.15
                {
                    ex = 0;
                    foreach (var item in documentNdfl62SpravDohList)
                    {
                        ex += 1;
                        ix = 0;
                        if (item.СведДох != null)
                        {
                            foreach (var sih in item.СведДох)
                            {
                                ix += 1;
                                // Only lines with an unwithheld block whose unwithheld tax is
                                // positive are checked. A missing block or a zero amount gives a
                                // not-executed result.
                                if (sih.СумДохНеУд != null && Convert.ToDecimal(sih.СумДохНеУд.СумНеУдНал) > 0)
                                {
                                    // Expected unwithheld tax is unwithheld income × rate / 100,
                                    // and only an expected value more than 1 above the declared
                                    // one fails. For 10000 at rate 13 the expected value is 1300,
                                    // so any declared amount from 1299 upward passes.
                                    if ((sih.СумДохНеУд.СумДохНеУдерж * Convert.ToDecimal(sih.Ставка) / 100) - Convert.ToDecimal(sih.СумДохНеУд.СумНеУдНал) <= 1)
                                    {
                                        AddSuccessResult(result, string.Format("1.15 - экземпляр {0}.{1}",
                                            ex, ix), @"Если ""Сумма неудержанного налога"" раздела 2 приложения N 1 к 6НДФЛ > больше 1 руб., сумма неудержанного налога не соответствует расчетному значению.");
                                    }
                                    else
                                    {
                                        AddErrorResult(result, string.Format("1.15 - экземпляр {0}.{1}",
                                            ex, ix), @"Если ""Сумма неудержанного налога"" раздела 2 приложения N 1 к 6НДФЛ > больше 1 руб., сумма неудержанного налога не соответствует расчетному значению.");
                                    }
                                }
                                else
                                {
                                    AddNotExecuteResult(result, string.Format("1.15 - экземпляр {0}.{1}",
                                            ex, ix));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result, string.Format("1.15 - экземпляр {0}", ex));
                        }
                    }
                }

                // проверка 1.16
                {
                    ex = 0;
                    foreach (var item in documentNdfl62SpravDohList)
                    {
                        ex += 1;
                        ix = 0;
                        if (item.СведДох != null)
                        {
                            foreach (var sih in item.СведДох)
                            {
                                ix += 1;
                                // Lines with total income of 0 or less are not-executed.
                                if (Convert.ToDecimal(sih.СумИтНалПер.СумДохОбщ) > 0)
                                {
                                    dSum = 0;
                                    if (sih.ДохВыч != null)
                                    {
                                        foreach (var Dow in sih.ДохВыч)
                                        {
                                            dSum += Convert.ToDecimal(Dow.СумДоход);
                                        }
                                    }
                                    // Total income must equal the sum of monthly СумДоход exactly.
                                    // A line without ДохВыч sums to 0, so it fails whenever its
                                    // total is positive.
                                    if (sih.СумИтНалПер.СумДохОбщ == dSum)
                                    {
                                        AddSuccessResult(result, string.Format("1.16 - экземпляр {0}.{1}",
                                            ex, ix), @"Если общая сумма дохода не равна сумме всех доходов, то данное значение не соответствует расчетному значению.");
                                    }
                                    else
                                    {
                                        AddErrorResult(result, string.Format("1.16 - экземпляр {0}.{1}",
                                            ex, ix), @"Если общая сумма дохода не равна сумме всех доходов, то данное значение не соответствует расчетному значению.");
                                    }
                                }
                                else
                                {
                                    AddNotExecuteResult(result, string.Format("1.16 - экземпляр {0}.{1}",
                                            ex, ix));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result, string.Format("1.16 - экземпляр {0}", ex));
                        }
                    }
                }

                // проверка 1.17
                {
                    ex = 0;
                    foreach (var item in documentNdfl62SpravDohList)
                    {
                        ex += 1;
                        ix = 0;
                        if (item.СведДох != null)
                        {
                            foreach (var sih in item.СведДох)
                            {
                                ix += 1;
                                if (sih.СумДохНеУд != null && Convert.ToDecimal(sih.СумДохНеУд.СумНеУдНал) > 0)
                                {
                                    // Uses the same positive-unwithheld-tax filter as 1.15.
                                    // Unwithheld income may equal total income; only a larger
                                    // amount fails.
                                    if (sih.СумДохНеУд.СумДохНеУдерж <= sih.СумИтНалПер.СумДохОбщ)
                                    {
                                        AddSuccessResult(result, string.Format("1.17 - экземпляр {0}.{1}",
                                            ex, ix), @"Если сумма дохода, с которого не удержан налог налоговым агентом, превышает общую сумму дохода, то данное значение не соответствует расчетному значению.");
                                    }
                                    else
                                    {
                                        AddErrorResult(result, string.Format("1.17 - экземпляр {0}.{1}",
                                            ex, ix), @"Если сумма дохода, с которого не удержан налог налоговым агентом, превышает общую сумму дохода, то данное значение не соответствует расчетному значению.");
                                    }
                                }
                                else
                                {
                                    AddNotExecuteResult(result, string.Format("1.17 - экземпляр {0}.{1}",
                                            ex, ix));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result, string.Format("1.17 - экземпляр {0}", ex));
                        }
                    }
                }

                #endregion

                #region Проверки ранее шаблона 1.20

                //проверка 1.18
                if (rasSumNalList != null)
                {
                    ex = 0;
                    foreach (var item in rasSumNalList)
                    {
                        ex += 1;
                        // As in 1.5, the lines of all statements over all taxpayers are counted.
                        dSum = 0;
                        foreach (var spravDoh in documentNdfl62SpravDohList)
                        {
                            if (spravDoh.СведДох != null)
                            {
                                // Высчитывается количество элементов, относящихся к данной ставке
                                foreach (var sih in spravDoh.СведДох)
                                {
                                    // Unlike 1.5, there is no null guard on the rate, so a
                                    // null-rate instance matches and counts null-rate lines. Each
                                    // matching line adds 1 whatever its amounts.
                                    if (item.Ставка == sih.Ставка)
                                        dSum += 1;
                                }
                            }
                        }
                        // Example: if two lines across all statements have rate "13", an instance
                        // at rate "13" passes only when КолФЛ converts to 2.
                        if (Convert.ToInt32(item.КолФЛ) == dSum)
                        {
                            AddSuccessResult(result, string.Format("1.18 - экземпляр {0}", ex), @"Если количество физических лиц, получивших доход (строка 120) по соответствующей ставке (строка 100) <,> количество разделов 2 приложений N 1 к 6НДФЛ по соответствующей ставке, то завышено/занижено количество физических лиц, получивших доход, облагаемый по соответствующей ставке или не в полном объеме представлены приложения N 1 к 6НДФЛ");
                        }
                        else
                        {
                            AddErrorResult(result, string.Format("1.18 - экземпляр {0}", ex), @"Если количество физических лиц, получивших доход (строка 120) по соответствующей ставке (строка 100) <,> количество разделов 2 приложений N 1 к 6НДФЛ по соответствующей ставке, то завышено/занижено количество физических лиц, получивших доход, облагаемый по соответствующей ставке или не в полном объеме представлены приложения N 1 к 6НДФЛ");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(result, "1.18");
                }

                // проверка 1.19
                if (rasSumNalList != null)
                {
                    ex = 0;
                    foreach (var item in rasSumNalList)
                    {
                        ex += 1;
                        iDSNumInc = 0;
                        dVych = 0;
                        foreach (var spravDoh in documentNdfl62SpravDohList)
                        {
                            if (spravDoh.СведДох != null)
                            {
                                // Deductions are summed over the lines of all statements whose
                                // rate equals this instance's rate, as in 1.5.
                                foreach (var sih in spravDoh.СведДох)
                                {
                                    // The rate match has no null guard here either, so a null-rate
                                    // instance gathers deductions from null-rate lines.
                                    if (item.Ставка != sih.Ставка)
                                        continue;
                                    if (sih.НалВычССИ != null)
                                    {
                                        foreach (var ss in sih.НалВычССИ.ПредВычССИ)
                                        {
                                            iDSNumInc += ss.СумВычет;
                                        }
                                    }
                                    if (sih.ДохВыч != null)
                                    {
                                        foreach (var ss in sih.ДохВыч)
                                        {
                                            if (ss.СвСумВыч != null)
                                            {
                                                foreach (var ss2 in ss.СвСумВыч)
                                                {
                                                    dVych += ss2.СумВычет;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Both deduction kinds are added and compared exactly with СумВыч. For
                        // example, 12000 of ПредВычССИ and 8000 of monthly deductions require
                        // 20000.
                        if (item.СумВыч == (iDSNumInc + dVych))
                        {
                            AddSuccessResult(result, string.Format("1.19 - экземпляр {0}", ex), @"Если общая сумма вычетов не равна сумме всех вычетов, то данное значение не соответствует расчетному значению");
                        }
                        else
                        {
                            AddErrorResult(result, string.Format("1.19 - экземпляр {0}", ex), @"Если общая сумма вычетов не равна сумме всех вычетов, то данное значение не соответствует расчетному значению");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(result, "1.19");
                }

                // проверка 1.20
                if (rasSumNalList != null)
                {
                    ex = 0;
                    foreach (var item in rasSumNalList)
                    {
                        ex += 1;
                        dSum = 0;
                        foreach (var spravDoh in documentNdfl62SpravDohList)
                        {
                            if (spravDoh.СведДох != null)
                            {
                                // Подсчитывается сумма, фиксированных авансовых платежей определённой ставки
                                foreach (var sih in spravDoh.СведДох)
                                {
                                    if (item.Ставка == sih.Ставка)
                                    {
                                        // Every matching line adds its fixed advance payment,
                                        // matched by rate without a null guard as in 1.18.
                                        dSum += Convert.ToDecimal(sih.СумИтНалПер.АвансПлатФикс);
                                    }
                                }
                            }
                        }
                        // The declared fixed advance payment must equal the per-rate sum exactly.
                        // A rate with no matching lines requires СумФикс of 0.
                        if (Convert.ToDecimal(item.СумФикс) == dSum)
                        {
                            AddSuccessResult(result, string.Format("1.20 - экземпляр {0}", ex), @"Если общая сумма фиксированных авансовых платежей не равна сумме всех фиксированных авансовых платежей, то данное значение не соответствует расчетному значению.");
                        }
                        else
                        {
                            AddErrorResult(result, string.Format("1.20 - экземпляр {0}", ex), @"Если общая сумма фиксированных авансовых платежей не равна сумме всех фиксированных авансовых платежей, то данное значение не соответствует расчетному значению.");
                        }
                    }
                }
                else
                {
                    AddNotExecuteResult(result, "1.20");
                }
                #endregion
            }
            else
            {
                // Without statements, or with a period other than 3, one not-executed result
                // labelled "1.5 - 1.20" replaces all these checks, including those that also need
                // РасчСумНал.
                AddNotExecuteResult(result, "1.5 - 1.20");
            }
            #endregion

            // Holds 1.2 to 1.4 results first, then 1.5, 1.9, 1.10 and 1.11 to 1.20 in that order,
            // or the block-level not-executed entries that replace them.
            return result;
        }
    }
}
