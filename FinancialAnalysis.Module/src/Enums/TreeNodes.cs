/*
 * Three node kinds, each with a description attribute, carried by AnalisysNodeChangedArg and
 * keying the nodes view model's commands.
 */
using LANBEREL.Utility.Reflection;

namespace FinancialAnalysis.Module.Enums
{
    public enum TreeNodes
    {
        [EnumDescription("Финансовый анализ")]
        FinanctialStabilityNode,
        [EnumDescription("Налоговый анализ")]
        TaxAnalysisNode,
        [EnumDescription("Анализ рисков")]
        RiskAnalysisNode
    }
}
