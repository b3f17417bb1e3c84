/*
 * Checks that Form 2 of a declaration has the nine rows tested below. It collects one Ошибка
 * message per missing row in a StringBuilder and passes them to the inherited GetError, which
 * produces a single error string.
 */
using System.Collections.Generic;
using System.Text;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    internal class FinancialResultsValidator : NO_BUHOTCH_Validator
    {
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            var d = declaration;
            var sb = new StringBuilder();
            // An absent Form 2 gives a single message and skips every row check below.
            if (d.ОтчетФорма2.Отсутствует())
                sb.AppendLine(Ошибка.ОтчетФорма2Отсутствут);
            else
            {
                // The row checks are independent, so every missing row among the nine is reported.
                // They run in this order, which lists 2300 ahead of 2320 and 2310.
                if (d.ОтчетФорма2.Cтрока2110.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2110Отстутствует);
                if (d.ОтчетФорма2.Cтрока2120.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2120Отстутствует);
                if (d.ОтчетФорма2.Cтрока2220.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2220Отстутствует);
                if (d.ОтчетФорма2.Cтрока2300.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2300Отстутствует);
                if (d.ОтчетФорма2.Cтрока2320.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2320Отстутствует);
                if (d.ОтчетФорма2.Cтрока2310.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2310Отстутствует);
                if (d.ОтчетФорма2.Cтрока2330.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2330Отстутствует);
                if (d.ОтчетФорма2.Cтрока2340.Отсутствует())
                    sb.AppendLine(Ошибка.Cтрока2340Отстутствует);
                if (d.ОтчетФорма2.Cтрока2350.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2350Отстутствует);
            }
            // At most one string comes out, and only enumerating the result runs the checks.
            if (sb.Length > 0)
                yield return GetError(d, sb);
        }
    }
}
