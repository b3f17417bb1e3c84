/*
 * Checks that a bookkeeping declaration holds the balance-sheet rows and ОтчетФорма2 rows needed
 * for this analysis, collecting one message per absent node. A parent node is tested with
 * Отсутствует before its children, and every message is appended as its own line. One combined
 * string is yielded through GetError, and only when something was recorded.
 */
using System.Collections.Generic;
using System.Text;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.LogicLayer.Extensions;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer
{
    internal class RentabilityAnalysisValidator : NO_BUHOTCH_Validator
    {

        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            var error = new StringBuilder();
            
            // If Баланс is absent, ОтчетФорма2 is not inspected either, because its checks sit
            // inside the same else branch. The result is then the single balance message.
            if (declaration.Баланс.Отсутствует())
            {
                error.AppendLine(Ошибка.БалансОтсутствут);
            }
            else 
            {
                if (declaration.Баланс.Актив.Отсутствует())
                {
                    error.AppendLine(Ошибка.АктивОтстутствует);
                }
                else
                {
                    // Row 1600 is checked regardless of whether ВнеоборотныеАктивы is present.
                    if (declaration.Баланс.Актив.Строка1600.Отсутствует())
                        error.AppendLine(Ошибка.Строка1600Отстутствует);

                    if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Отсутствует())
                        error.AppendLine(Ошибка.ВнеоборотныеАктивыОтстутствует);
                    else if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1100.Отсутствует())
                        error.AppendLine(Ошибка.Строка1100Отстутствует);
                }

                if (declaration.Баланс.Пассив.Отсутствует())
                {
                    error.AppendLine(Ошибка.ПассивОтстутствует);
                }
                else
                {
                    // Row 1400 is reached only when ДолгосрочныеОбязательства exists. A missing
                    // section reports the section, not the row.
                    if (declaration.Баланс.Пассив.ДолгосрочныеОбязательства.Отсутствует())
                        error.AppendLine(Ошибка.ДолгосрочныеОбязательстваОтстутствует);
                    else if (declaration.Баланс.Пассив.ДолгосрочныеОбязательства.Строка1400.Отсутствует())
                        error.AppendLine(Ошибка.Строка1400Отстутствует);

                    if (declaration.Баланс.Пассив.Строка1300.Отсутствует())
                        error.AppendLine(Ошибка.Строка1300Отстутствует);
                }

                if (declaration.ОтчетФорма2.Отсутствует())
                {
                    error.AppendLine(Ошибка.ОтчетФорма2Отсутствут);
                }
                else
                {
                    // Each report row is tested on its own, so every absent row among 2200, 2110,
                    // 2300, 2120 and 2400 adds its own line.
                    if (declaration.ОтчетФорма2.Cтрока2200.Отсутствует())
                        error.AppendLine(Ошибка.Строка2200Отстутствует);

                    if (declaration.ОтчетФорма2.Cтрока2110.Отсутствует())
                        error.AppendLine(Ошибка.Строка2110Отстутствует);

                    if (declaration.ОтчетФорма2.Cтрока2300.Отсутствует())
                        error.AppendLine(Ошибка.Строка2300Отстутствует);

                    if (declaration.ОтчетФорма2.Cтрока2120.Отсутствует())
                        error.AppendLine(Ошибка.Строка2120Отстутствует);

                    if (declaration.ОтчетФорма2.Cтрока2110.Отсутствует())
                        error.AppendLine(Ошибка.Строка2110Отстутствует);

                    if (declaration.ОтчетФорма2.Cтрока2400.Отсутствует())
                        error.AppendLine(Ошибка.Строка2400Отстутствует);   
                }
            }

            // An empty builder means nothing was missing, so the iterator finishes without
            // yielding.
            if (error.Length > 0)
                yield return GetError(declaration, error);
        }

        
    }
}
