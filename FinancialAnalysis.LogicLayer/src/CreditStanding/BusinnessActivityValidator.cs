/*
 * Checks that a declaration has the balance-sheet and Form 2 sections and a fixed set of their
 * lines, adding one message line per missing item and yielding at most one error for the whole
 * declaration. Checks are nested, so a missing parent section reports only itself and its child
 * lines are not examined.
 */
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using System.Collections.Generic;
using System.Text;
using FinancialAnalysis.LogicLayer.Extensions;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    class BusinnessActivityValidator : Shared.NO_BUHOTCH_Validator
    {
        /// <summary>
        /// This is an iterator, so no check runs until the result is enumerated, and a complete
        /// declaration yields an empty sequence.
        /// </summary>
        public override IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration)
        {
            var Declaration = declaration;
            var Error = new StringBuilder();

            // With no balance sheet the Form 2 checks below are skipped too, because they sit
            // inside this else branch.
            if ( Declaration.Баланс.Отсутствует() )
                Error.AppendLine( Ошибка.БалансОтсутствут );
            else
            {
                if ( Declaration.Баланс.Актив.Отсутствует() )
                {
                    Error.AppendLine( Ошибка.АктивОтстутствует );
                }
                else
                {
                    // Current and non-current assets are checked separately, so a missing
                    // current-assets block still lets the non-current lines be reported.
                    if ( Declaration.Баланс.Актив.ОборотныеАктивы.Отсутствует() )
                    {
                        Error.AppendLine( Ошибка.ОборотныеАктивыОтстутствует );

                    }
                    else
                    {
                        // Each of the five current-asset lines is tested on its own, so several
                        // missing lines each add their own message.
                        if ( Declaration.Баланс.Актив.ОборотныеАктивы.Строка1200.Отсутствует() )
                            Error.AppendLine( Ошибка.Строка1200Отстутствует );

                        if ( Declaration.Баланс.Актив.ОборотныеАктивы.Строка1210.Отсутствует() )
                            Error.AppendLine( Ошибка.Строка1210Отстутствует );

                        if ( Declaration.Баланс.Актив.ОборотныеАктивы.Строка1220.Отсутствует() )
                            Error.AppendLine( Ошибка.Строка1220Отстутствует );

                        if ( Declaration.Баланс.Актив.ОборотныеАктивы.Строка1230.Отсутствует() )
                            Error.AppendLine( Ошибка.Строка1230Отстутствует );

                        if ( Declaration.Баланс.Актив.ОборотныеАктивы.Строка1250.Отсутствует() )
                            Error.AppendLine( Ошибка.Строка1250Отстутствует );
                    }
                    if ( Declaration.Баланс.Актив.ВнеоборотныеАктивы.Отсутствует() )
                    {
                        Error.AppendLine( Ошибка.ВнеоборотныеАктивыОтстутствует );
                    }
                    else
                    {
                        if ( Declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1100.Отсутствует() )
                            Error.AppendLine( Ошибка.Строка1100Отстутствует );
                        if ( Declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1110.Отсутствует() )
                            Error.AppendLine( Ошибка.Строка1110Отстутствует );
                        if ( Declaration.Баланс.Актив.ВнеоборотныеАктивы.Строка1150.Отсутствует() )
                            Error.AppendLine( Ошибка.Строка1150Отстутствует );
                    }


                }

                // Liabilities and Form 2 are checked even when the asset side is missing, so one
                // declaration can report problems from several sections at once.
                if ( Declaration.Баланс.Пассив.Отсутствует() )
                    Error.AppendLine( Ошибка.ПассивОтстутствует );
                else if  ( Declaration.Баланс.Пассив.Строка1300.Отсутствует() )
                    Error.AppendLine( Ошибка.Строка1300Отстутствует );
                
                if ( Declaration.ОтчетФорма2.Отсутствует() )
                    Error.AppendLine( Ошибка.ОтчетФорма2Отсутствут );
                else if  ( Declaration.ОтчетФорма2.Cтрока2110.Отсутствует() )
                        Error.AppendLine( Ошибка.Строка2110Отстутствует );
            }

            // All collected messages go into a single GetError call rather than one error per
            // missing line.
            if ( Error.Length > 0 )
                yield return GetError( Declaration, Error );

        }
    }    
}
