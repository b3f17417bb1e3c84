/*
 * Checks that Form 2 of a declaration carries seventeen rows, arranged in four groups that end
 * with 2100, 2200, 2300 and 2400. The missing rows are gathered into one StringBuilder as Ошибка
 * messages, and the inherited GetError turns them into a single error string. The method yields
 * that string only when at least one row is absent.
 */
using System.Collections.Generic;
using System.Text;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    internal class DynamicFactorValidator : NO_BUHOTCH_Validator
    {
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            var d = declaration;
            var sb = new StringBuilder();

            // If Form 2 is absent, only this one message is recorded and none of its rows are
            // read.
            if (d.ОтчетФорма2.Отсутствует())
                sb.AppendLine(Ошибка.ОтчетФорма2Отсутствут);
            else
            {
                // Each group's other rows are checked before the row that ends it: 2110 and 2120,
                // then 2100; 2210 and 2220, then 2200; and so on. Messages keep this order.
                if (d.ОтчетФорма2.Cтрока2110.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2110Отстутствует);

                if (d.ОтчетФорма2.Cтрока2120.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2120Отстутствует);

                if (d.ОтчетФорма2.Cтрока2100.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2100Отстутствует);

                if (d.ОтчетФорма2.Cтрока2210.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2210Отстутствует);

                if (d.ОтчетФорма2.Cтрока2220.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2220Отстутствует);

                if (d.ОтчетФорма2.Cтрока2200.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2200Отстутствует);

                if (d.ОтчетФорма2.Cтрока2310.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2310Отстутствует);

                if (d.ОтчетФорма2.Cтрока2320.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2320Отстутствует);

                if (d.ОтчетФорма2.Cтрока2330.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2330Отстутствует);

                if (d.ОтчетФорма2.Cтрока2340.Отсутствует())
                    sb.AppendLine(Ошибка.Cтрока2340Отстутствует);

                if (d.ОтчетФорма2.Cтрока2350.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2350Отстутствует);

                if (d.ОтчетФорма2.Cтрока2300.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2300Отстутствует);

                if (d.ОтчетФорма2.Cтрока2410.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2410Отстутствует);

                if (d.ОтчетФорма2.Cтрока2430.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2430Отстутствует);

                if (d.ОтчетФорма2.Cтрока2450.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2450Отстутствует);

                if (d.ОтчетФорма2.Cтрока2460.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2460Отстутствует);

                if (d.ОтчетФорма2.Cтрока2400.Отсутствует())
                    sb.AppendLine(Ошибка.Строка2400Отстутствует);

            }
            
            // For example, a Form 2 missing only Строка2330 and Строка2400 yields one string built
            // from two lines. A complete form yields an empty sequence, and nothing runs until the
            // result is enumerated.
            if (sb.Length > 0)
                yield return GetError(d, sb);
        }
    }
}
