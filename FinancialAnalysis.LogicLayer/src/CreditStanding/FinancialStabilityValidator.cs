/*
 * Checks that a NO_BUHOTCH_1_105_00_05_05_01 declaration holds the balance-sheet sections and
 * lines its stability analysis needs, and collects one text line for each missing item. The checks
 * descend from Баланс to Актив and Пассив and then to their sections, and a line is checked only
 * once its section is known to be present. This validator asks for all seven ОборотныеАктивы lines
 * from Строка1200 to Строка1260, and for Строка1500 and Строка1700 on the Пассив side. All gaps
 * leave through one GetError call, so a caller gets either no string or exactly one.
 */
using System.Collections.Generic;
using System.Text;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    class FinancialStabilityValidator : NO_BUHOTCH_Validator
    {
        /// <summary>
        /// The body is an iterator, so nothing runs until the result is enumerated.
        /// </summary>
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            // An absent declaration yields an empty sequence, the same result as a complete one,
            // so callers cannot tell the two apart from this output alone.
            if (declaration.Отсутствует())
            {
                yield break;
            }

            {
                // <Граф name="Проверка на получение всех необходимых данных для проведения анализа">
                StringBuilder sb = new StringBuilder();

                // Every later check reads through Баланс, so when it is missing this is the only
                // message.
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
                        // When ВнеоборотныеАктивы is missing, it is reported in place of its
                        // Строка1100, and that line is not checked.
                        if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.ВнеоборотныеАктивыОтстутствует);
                        }
                        else if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1100.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1100Отстутствует);
                        }

                        if (declaration.Баланс.Актив.ОборотныеАктивы.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.ОборотныеАктивыОтстутствует);
                        }
                        else
                        {
                            // These seven line checks are independent ifs, not an else-if chain,
                            // so every missing line is listed. For example, if Строка1220 and
                            // Строка1250 are both absent, two lines are added here.
                            if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1200.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1200Отстутствует);
                            }

                            if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1210.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1210Отстутствует);
                            }

                            if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1220.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1220Отстутствует);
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

                            if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1260.Отсутствует())
                            {
                                sb.AppendLine(Ошибка.Строка1260Отстутствует);
                            }
                        }
                    }
                    // Пассив is checked even when Актив was missing, so one message can report
                    // gaps on both sides.
                    if (declaration.Баланс.Пассив.Отсутствует())
                    {
                        sb.AppendLine(Ошибка.ПассивОтстутствует);
                    }
                    else
                    {
                        if (declaration.Баланс.Пассив.ДолгосрочныеОбязательства.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.ДолгосрочныеОбязательстваОтстутствует);
                        }
                        else if (declaration.Баланс.Пассив.ДолгосрочныеОбязательства.Строка1400.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1400Отстутствует);
                        }

                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.КраткосрочныеОбязательстваОтстутствует);
                        }
                        else if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1500.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1500Отстутствует);
                        }

                        // Строка1300 and Строка1700 sit directly on Пассив, so they are checked
                        // even when ДолгосрочныеОбязательства or КраткосрочныеОбязательства is
                        // missing.
                        if (declaration.Баланс.Пассив.Строка1300.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1300Отстутствует);
                        }

                        if (declaration.Баланс.Пассив.Строка1700.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1700Отстутствует);
                        }
                    }
                }

                // Message lines follow the order of the checks above. If none were appended, no
                // string is yielded.
                if (sb.Length > 0)
                {
                    yield return GetError(declaration, sb);
                }

                //</Граф>
            }
        }
    }
}
