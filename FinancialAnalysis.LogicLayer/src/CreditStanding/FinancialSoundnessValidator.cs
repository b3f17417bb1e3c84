/*
 * Checks that a NO_BUHOTCH_1_105_00_05_05_01 declaration contains every balance-sheet section and
 * line its soundness analysis reads, and reports each gap as one line of a single message.
 * Validate walks from Баланс to Актив and Пассив, then to their sections and lines. A line is
 * checked only when its section is present, so a missing parent is reported once and its children
 * are not. The collected lines go to the base class's GetError, so the method yields at most one
 * string.
 */
using System.Collections.Generic;
using System.Text;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;


namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    class FinancialSoundnessValidator : NO_BUHOTCH_Validator
    {
        /// <summary>
        /// The body is an iterator, so none of these checks run until the caller enumerates the
        /// result.
        /// </summary>
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            // An absent declaration yields an empty sequence, the same result as a complete one.
            if (declaration.Отсутствует())
            {
                yield break;
            }

            {
                // <Граф name="Проверка на получение всех необходимых данных для проведения анализа">
                StringBuilder sb = new StringBuilder();

                // Every later check reads through Баланс, so when it is missing this one line is
                // the whole message.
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
                        // Each section and its required line form an if/else-if pair: a missing
                        // section is reported on its own, and its line is not checked.
                        if (declaration.Баланс.Актив.ОборотныеАктивы.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.ОборотныеАктивыОтстутствует);
                        }
                        else if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1210.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1210Отстутствует);
                        }

                        if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.ВнеоборотныеАктивыОтстутствует);
                        }
                        else if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1100.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1100Отстутствует);
                        }
                    }
                    // Пассив is checked whether or not Актив was present. For example, a missing
                    // Актив plus a missing Строка1510 gives a two-line message.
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
                        else if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1510.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1510Отстутствует);
                        }

                        if (declaration.Баланс.Пассив.Строка1300.Отсутствует())
                        {
                            sb.AppendLine(Ошибка.Строка1300Отстутствует);
                        }
                    }
                }

                // Message lines keep the order of the checks above. An empty builder means nothing
                // is yielded.
                if (sb.Length > 0)
                {
                    yield return GetError(declaration, sb);
                }

                //</Граф>
            }
        }
    }
}
