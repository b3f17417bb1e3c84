/*
 * Implements ИРискПроверки as a simple value holder. Both properties have private setters, so the
 * values are fixed once the constructor has run.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Shared.Enums;

namespace FinancialAnalysis.LogicLayer.RiskAnalysis
{
    internal class АнализРиска : ИРискПроверки
    {
        /// <summary>
        /// The description is optional and defaults to null, so anyone reading Описание must allow
        /// for a null sequence as well as an empty one.
        /// </summary>
        public АнализРиска(РискПроверки риск,IEnumerable<String> описание = null)
        {
            РискПроверки = риск;
            Описание = описание;
        }
        public РискПроверки РискПроверки{get;private set;}

        public IEnumerable<string> Описание{get;private set;}
    }
}
