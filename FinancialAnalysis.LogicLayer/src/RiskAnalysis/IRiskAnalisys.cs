/*
 * Declares the read-only shape of a risk check result: a risk value plus lines of description.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Shared.Enums;

namespace FinancialAnalysis.LogicLayer.RiskAnalysis
{
    internal interface ИРискПроверки
    {
        РискПроверки РискПроверки { get; }
        IEnumerable<String> Описание { get; }
    }
}
