/*
 * Checks that a bookkeeping declaration carries every balance-sheet section and row this validator
 * relies on, and reports each one that is absent. Validate walks down from Баланс to individual
 * rows and tests each node with Отсутствует. It only descends into a section once that section has
 * passed its own check, so a missing parent yields one message instead of one per child. All
 * messages go into a single StringBuilder, one per line, and at most one combined string is
 * produced through the inherited GetError.
 */
using System.Collections.Generic;
using System.Text;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.LogicLayer.Extensions;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer
{
    internal class MarketStabilityValidator : NO_BUHOTCH_Validator
    {
        /// <summary>
        /// Because this is an iterator, none of the checks run until the caller enumerates the
        /// result. A declaration with nothing missing yields an empty sequence, not an empty
        /// string.
        /// </summary>
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            var error = new StringBuilder();

            // When Баланс itself is absent, only this one line is recorded, and neither the asset
            // side nor the liability side is inspected.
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
                    // Row 1600 sits directly on Актив, so it is checked even when the non-current
                    // or current asset sections are missing.
                    if (declaration.Баланс.Актив.Строка1600.Отсутствует())
                        error.AppendLine(Ошибка.Строка1600Отстутствует);

                    if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Отсутствует())
                        error.AppendLine(Ошибка.ВнеоборотныеАктивыОтстутствует);
                    else if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1100.Отсутствует())
                        error.AppendLine(Ошибка.Строка1100Отстутствует);

                    // The current-asset rows are tested independently, so any of 1200, 1210, 1220,
                    // 1240 and 1250 can each add their own line in one pass.
                    if (declaration.Баланс.Актив.ОборотныеАктивы.Отсутствует())
                        error.AppendLine(Ошибка.ОборотныеАктивыОтстутствует);
                    else
                    {
                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1200.Отсутствует())
                            error.AppendLine(Ошибка.Строка1200Отстутствует);

                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1210.Отсутствует())
                            error.AppendLine(Ошибка.Строка1210Отстутствует);

                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1220.Отсутствует())
                            error.AppendLine(Ошибка.Строка1220Отстутствует);

                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1240.Отсутствует())
                            error.AppendLine(Ошибка.Строка1240Отстутствует);

                        if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1250.Отсутствует())
                            error.AppendLine(Ошибка.Строка1250Отстутствует);
                    }
                }

                // The liability side is checked whatever the asset side reported, so a declaration
                // missing both Актив and Пассив gets two lines.
                if (declaration.Баланс.Пассив.Отсутствует())
                {
                    error.AppendLine(Ошибка.ПассивОтстутствует);
                }
                else
                {
                    if (declaration.Баланс.Пассив.ДолгосрочныеОбязательства.Отсутствует())
                        error.AppendLine(Ошибка.ДолгосрочныеОбязательстваОтстутствует);
                    else if (declaration.Баланс.Пассив.ДолгосрочныеОбязательства.Строка1400.Отсутствует())
                        error.AppendLine(Ошибка.Строка1400Отстутствует);

                    if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Отсутствует())
                        error.AppendLine(Ошибка.КраткосрочныеОбязательстваОтстутствует);
                    else
                    {
                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1500.Отсутствует())
                            error.AppendLine(Ошибка.Строка1500Отстутствует);

                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1530.Отсутствует())
                            error.AppendLine(Ошибка.Строка1530Отстутствует);

                        if (declaration.Баланс.Пассив.КраткосрочныеОбязательства.Строка1520.Отсутствует())
                            error.AppendLine(Ошибка.Строка1520Отстутствует);
                    }

                    // Rows 1300 and 1700 belong to Пассив directly and are checked even when
                    // either obligations section is absent.
                    if (declaration.Баланс.Пассив.Строка1300.Отсутствует())
                        error.AppendLine(Ошибка.Строка1300Отстутствует);

                    if (declaration.Баланс.Пассив.Строка1700.Отсутствует())
                        error.AppendLine(Ошибка.Строка1700Отстутствует);
                }
            }

            // Example: if only Актив is absent and every liability node is present, the builder
            // holds one line and a single error string is yielded. If nothing is absent, the
            // length stays 0 and nothing is yielded.
            if (error.Length > 0)
                yield return GetError(declaration, error);
        }


    }
}
