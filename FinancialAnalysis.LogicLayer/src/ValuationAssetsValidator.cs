/*
 * Checks that a bookkeeping declaration carries the balance-sheet rows this asset valuation needs:
 * 1120 and 1230 under the asset sections, and 1300 and 1310 directly on Пассив. A section is
 * tested before its rows, and every absent node adds one line. One combined string is yielded
 * through GetError, and only if anything was recorded.
 */
using System.Collections.Generic;
using System.Text;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.LogicLayer.Extensions;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer
{
    internal class ValuationAssetsValidator : NO_BUHOTCH_Validator
    {
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            var error = new StringBuilder();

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
                    // Row 1120 is checked only once ВнеоборотныеАктивы is present, and row 1230
                    // likewise depends on ОборотныеАктивы, so each section contributes at most one
                    // line.
                    if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Отсутствует())
                        error.AppendLine(Ошибка.ВнеоборотныеАктивыОтстутствует);
                    else if (declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1120.Отсутствует())
                        error.AppendLine(Ошибка.Строка1120Отстутствует);

                    if (declaration.Баланс.Актив.ОборотныеАктивы.Отсутствует())
                        error.AppendLine(Ошибка.ОборотныеАктивыОтстутствует);
                    else if (declaration.Баланс.Актив.ОборотныеАктивы.Строка1230.Отсутствует())
                        error.AppendLine(Ошибка.Строка1230Отстутствует);
                }

                // The liability side is checked even when Актив was reported missing.
                if (declaration.Баланс.Пассив.Отсутствует())
                {
                    error.AppendLine(Ошибка.ПассивОтстутствует);
                }
                else
                {
                    if (declaration.Баланс.Пассив.Строка1300.Отсутствует())
                        error.AppendLine(Ошибка.Строка1300Отстутствует);

                    if (declaration.Баланс.Пассив.Строка1310.Отсутствует())
                        error.AppendLine(Ошибка.Строка1310тстутствует);
                }
            }

            if (error.Length > 0)
                yield return GetError(declaration, error);
        }
    }
}
