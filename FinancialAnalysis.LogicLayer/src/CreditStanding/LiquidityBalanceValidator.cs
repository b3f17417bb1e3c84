/*
 * Checks that a declaration holds every balance-sheet section and line used to build a liquidity
 * balance, and appends one message for each one that is missing. The checks follow the tree from
 * Баланс down to asset groups, liability groups and individual lines. A missing parent skips its
 * children, so nothing below it is read. All messages go into one StringBuilder that GetError
 * turns into at most one result.
 */
using System.Collections.Generic;
using System.Text;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.Resources;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    /// <summary>
    /// Валидатор на постоение ликвидного баланса
    /// </summary>
    internal class LiquidityBalanceValidator : NO_BUHOTCH_Validator
    {
        /// <summary>
        /// Iterator: no check runs until the result is enumerated, and an empty sequence means the
        /// declaration passed.
        /// </summary>
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            var result = new StringBuilder();

            // Without a balance, none of the other checks run and only this message is reported.
            if (declaration.Баланс.Отсутствует())
            {
                result.AppendLine(Ошибка.БалансОтсутствут);
            }
            else
            {
                // A missing Актив skips both asset groups, but Пассив is still checked further
                // down.
                if (declaration.Баланс.Актив.Отсутствует())
                {
                    result.AppendLine(Ошибка.АктивОтстутствует);
                }
                else
                {
                    if (declaration.Баланс.Актив.ОборотныеАктивы.Отсутствует())
                    {
                        result.AppendLine(Ошибка.ОборотныеАктивыОтстутствует);
                    }
                    else
                    {
                        // Lines within a group are checked independently, so several missing lines
                        // each add their own message.
                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1210.Отсутствует())
                            result.AppendLine(Ошибка.Строка1210Отстутствует);
                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1220.Отсутствует())
                            result.AppendLine(Ошибка.Строка1220Отстутствует);
                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1230.Отсутствует())
                            result.AppendLine(Ошибка.Строка1230Отстутствует);
                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1260.Отсутствует())
                            result.AppendLine(Ошибка.Строка1260Отстутствует);

                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1240.Отсутствует())
                            result.AppendLine(Ошибка.Строка1240Отстутствует);
                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1250.Отсутствует())
                            result.AppendLine(Ошибка.Строка1250Отстутствует);
                    }

                    // Checked whether or not ОборотныеАктивы was present, since both groups sit
                    // directly under Актив.
                    if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Отсутствует())
                    {
                        result.AppendLine(Ошибка.ВнеоборотныеАктивыОтстутствует);
                    }
                    else if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1100.Отсутствует())
                        result.AppendLine(Ошибка.Строка1100Отстутствует);
                }

                // Handled on its own, so messages about assets and liabilities can appear
                // together.
                if (declaration.Баланс.Пассив.Отсутствует())
                {
                    result.AppendLine(Ошибка.ПассивОтстутствует);
                }
                else
                {
                    if (declaration.Баланс.Пассив.ДолгосрочныеОбязательства.Отсутствует())
                    {
                        result.AppendLine(Ошибка.ДолгосрочныеОбязательстваОтстутствует);
                    }
                    else if (declaration.Баланс.Пассив.ДолгосрочныеОбязательства.Строка1400.Отсутствует())
                        result.AppendLine(Ошибка.Строка1400Отстутствует);

                    if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Отсутствует())
                    {
                        result.AppendLine(Ошибка.КраткосрочныеОбязательстваОтстутствует);
                    }
                    else
                    {
                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1510.Отсутствует())
                            result.AppendLine(Ошибка.Строка1510Отстутствует);
                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1530.Отсутствует())
                            result.AppendLine(Ошибка.Строка1530Отстутствует);

                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1540.Отсутствует())
                            result.AppendLine(Ошибка.Строка1540Отстутствует);
                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1550.Отсутствует())
                            result.AppendLine(Ошибка.Строка1550Отстутствует);
                    }
                    // Строка1300 hangs directly off Пассив, so it is checked whenever Пассив
                    // exists, whatever the state of the obligation groups.
                    if (declaration.Баланс.Пассив.Строка1300.Отсутствует())
                        result.AppendLine(Ошибка.Строка1300Отстутствует);
                }
            }
            if (result.Length > 0)
            {
                // Reached only when at least one message was appended; the whole accumulated text
                // becomes a single error.
                yield return GetError(declaration, result);
            }
        }
    }
}
