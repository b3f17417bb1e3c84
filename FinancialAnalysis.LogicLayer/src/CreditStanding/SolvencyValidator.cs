/*
 * Checks that a NO_BUHOTCH_1_105_00_05_05_01 declaration carries the balance-sheet lines its
 * solvency analysis reads, and gathers one text line for each missing item. The walk goes from
 * Баланс to Актив and Пассив and then to their sections, and each line is checked only under a
 * section that is present. The required lines are Строка1200, 1230, 1240 and 1250 of
 * ОборотныеАктивы, and Строка1510, 1500, 1520 and 1550 of КраткосрочныеОбязательства. Строка1600
 * on Актив and Строка1300 on Пассив are also required, while ДолгосрочныеОбязательства is not
 * examined. All gaps are joined into one GetError call, so at most one string comes out.
 */
using System.Collections.Generic;
using System.Text;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    class SolvencyValidator : NO_BUHOTCH_Validator
    {
        /// <summary>
        /// The body is an iterator, so the checks run only when the result is enumerated.
        /// </summary>
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            // An absent declaration ends the sequence with nothing yielded, exactly as a complete
            // one does.
            if (declaration.Отсутствует())
            {
                yield break;
            }

            {
                // <Граф name="Проверка на получение всех необходимых данных для проведения анализа">
                StringBuilder sb = new StringBuilder();

                // Every other check reads through Баланс, so when it is missing only this line is
                // reported.
                if (declaration.Баланс.Отсутствует())
                {
                    sb.AppendLine(Ошибка.БалансОтсутствут);
                }
                else
                {
                    if (declaration.Баланс.Актив.Отсутствует())
                    {
                        sb.AppendLine(Ошибка.АктивОтстутствует);
                    }
                    else
                    {
                        // When ОборотныеАктивы is missing, only the section is reported and its
                        // four line checks are skipped.
                        if (declaration.Баланс.Актив.ОборотныеАктивы.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.ОборотныеАктивыОтстутствует);
                        }
                        else
                        {
                            // These four checks are independent, so every missing line is listed,
                            // not just the first one found.
                            if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1200.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1200Отстутствует);
                            }

                            if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1230.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1230Отстутствует);
                            }

                            if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1240.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1240Отстутствует);
                            }

                            if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1250.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1250Отстутствует);
                            }
                        }

                        if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.ВнеоборотныеАктивыОтстутствует);
                        }
                        else if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1100.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1100Отстутствует);
                        }

                        // Строка1600 sits directly on Актив, so it is checked even when both asset
                        // sections are missing. For example, a missing ОборотныеАктивы together
                        // with a missing Строка1600 gives two lines.
                        if (declaration.Баланс.Актив.Строка1600.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1600Отстутствует);
                        }
                    }
                    // Пассив is checked regardless of the outcome on the Актив side.
                    if (declaration.Баланс.Пассив.Отсутствует())
                    {
                        sb.AppendLine(Ошибка.ПассивОтстутствует);
                    }
                    else
                    {
                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.КраткосрочныеОбязательстваОтстутствует);
                        }
                        else
                        {
                            // Like the asset side, these are four independent line checks, and
                            // they run only when КраткосрочныеОбязательства is present.
                            if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1510.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1510Отстутствует);
                            }

                            if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1500.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1500Отстутствует);
                            }

                            if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1520.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1520Отстутствует);
                            }

                            if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1550.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1550Отстутствует);
                            }
                        }

                        // Строка1300 sits directly on Пассив and is checked even when
                        // КраткосрочныеОбязательства is missing.
                        if (declaration.Баланс.Пассив.Строка1300.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1300Отстутствует);
                        }
                    }
                }

                // Lines appear in the order they were checked. An empty builder means nothing is
                // yielded.
                if (sb.Length > 0)
                {
                    yield return GetError(declaration, sb);
                }

                //</Граф>
            }
        }
    }
}
