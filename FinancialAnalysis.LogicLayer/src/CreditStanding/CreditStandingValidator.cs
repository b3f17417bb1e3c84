/*
 * Checks one NO_BUHOTCH_1_105_00_05_05_01 declaration for the data the financial-state report
 * needs: the ОКВЭД code, the balance with its asset and liability sections and selected rows, and
 * rows 2110 and 2200 of Form 2. Validate walks the sections from the top down and adds one Ошибка
 * message per missing item to a shared StringBuilder. It then passes the declaration and that
 * builder to the inherited GetError, yielding that single result only when something was missing.
 */
using System.Collections.Generic;
using System.Text;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    /// <summary>
    /// Валидатор для данных «Отчета о финансовом состоянии». 
    /// </summary>
    internal class CreditStandingValidator : NO_BUHOTCH_Validator
    {
        public override IEnumerable<string> Validate(
            NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            var d = declaration;

            // Every failed check appends one line here, so all gaps in one declaration are
            // reported together instead of stopping at the first.
            var sb = new StringBuilder();
            if (d.ОКВЭД.Отсутствует()) sb.AppendLine(Ошибка.ОКВЭДОтсутствует);
            // Everything below, including Пассив and Form 2, is checked only when Баланс is
            // present; a declaration without a balance yields just this message, plus the ОКВЭД
            // one if that is also absent.
            if (d.Баланс.Отсутствует()) sb.AppendLine(Ошибка.БалансОтсутствут);
            else
            {
                // Nesting means a missing parent produces one message and its children are not
                // read; an absent ОборотныеАктивы gives one line instead of the four row messages.
                if (d.Баланс.Актив.Отсутствует())
                    sb.AppendLine(Ошибка.АктивОтстутствует);
                else
                {
                    if (d.Баланс.Актив.ОборотныеАктивы.Отсутствует())
                        sb.AppendLine(Ошибка.ОборотныеАктивыОтстутствует);
                    else
                    {
                        if (d.Баланс.Актив.ОборотныеАктивы.Строка1200.Отсутствует())
                            sb.AppendLine(Ошибка.Строка1200Отстутствует);

                        if (d.Баланс.Актив.ОборотныеАктивы.Строка1230.Отсутствует())
                            sb.AppendLine(Ошибка.Строка1230Отстутствует);

                        if (d.Баланс.Актив.ОборотныеАктивы.Строка1240.Отсутствует())
                            sb.AppendLine(Ошибка.Строка1240Отстутствует);

                        if (d.Баланс.Актив.ОборотныеАктивы.Строка1250.Отсутствует())
                            sb.AppendLine(Ошибка.Строка1250Отстутствует);
                    }

                }

                if (d.Баланс.Пассив.Отсутствует())
                    sb.AppendLine(Ошибка.ПассивОтстутствует);
                else
                {
                    // The else-if keeps Строка1400 from being read when its section is reported
                    // absent.
                    if (d.Баланс.Пассив.ДолгосрочныеОбязательства.Отсутствует())
                        sb.AppendLine(Ошибка.ДолгосрочныеОбязательстваОтстутствует);
                    else if (d.Баланс.Пассив.ДолгосрочныеОбязательства.Строка1400.Отсутствует())
                        sb.AppendLine(Ошибка.Строка1400Отстутствует);

                    if (d.Баланс.Пассив.КраткосрочныеОбязательства.Отсутствует())
                        sb.AppendLine(Ошибка.КраткосрочныеОбязательстваОтстутствует);
                    else
                    {
                        if (d.Баланс.Пассив.КраткосрочныеОбязательства.Строка1500.Отсутствует())
                            sb.AppendLine(Ошибка.Строка1500Отстутствует);

                        if (d.Баланс.Пассив.КраткосрочныеОбязательства.Строка1520.Отсутствует())
                            sb.AppendLine(Ошибка.Строка1520Отстутствует);

                        if (d.Баланс.Пассив.КраткосрочныеОбязательства.Строка1530.Отсутствует())
                            sb.AppendLine(Ошибка.Строка1530Отстутствует);

                    }

                    // Строка1300 sits directly on Пассив, so it is checked whether or not either
                    // liabilities section is present.
                    if (d.Баланс.Пассив.Строка1300.Отсутствует())
                        sb.AppendLine(Ошибка.Строка1300Отстутствует);
                }

                if (d.ОтчетФорма2.Отсутствует())
                    sb.AppendLine(Ошибка.ОтчетФорма2Отсутствут);
                else
                {
                    if (d.ОтчетФорма2.Cтрока2110.Отсутствует())
                        sb.AppendLine(Ошибка.Строка2110Отстутствует);
                    if (d.ОтчетФорма2.Cтрока2200.Отсутствует())
                        sb.AppendLine(Ошибка.Строка2200Отстутствует);
                }
            }
            // An empty builder means nothing was missing and the sequence stays empty; otherwise
            // exactly one string is produced. Because this is an iterator, none of the checks run
            // until the caller enumerates the result.
            if (sb.Length > 0)
                yield return GetError(d, sb);
        }
    }
}
