/*
 * Five steps passed to SubscribeOnNext callbacks and exposed as CurrentStep.
 */
using LANBEREL.Utility.Reflection;

namespace FinancialAnalysis.Module.Enums
{
    public enum TaxAnalysisStep
    {
        MainStep,
        ZendatraStep,
        PfrStep,
        PribevioStep,
        ReportStep,
    }
}
