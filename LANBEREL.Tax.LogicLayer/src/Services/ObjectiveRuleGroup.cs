/*
 * Pairs a selection rule with the objective data it governs. ReportingDataManageService uses the
 * rule to pick source documents, and uses the data to learn which target paths to fill or clear.
 */
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Services
{
    sealed class ObjectiveRuleGroup : IObjectiveRuleGroup
    {
        public ObjectiveRuleGroup(ISelectionRule selectionRule, IEnumerable<IObjectiveReportingData> objectiveDatas)
        {
            SelectionRule = selectionRule;
            ObjectiveDatas = objectiveDatas;
        }

        public ISelectionRule SelectionRule { get; private set; }
        public IEnumerable<IObjectiveReportingData> ObjectiveDatas { get; private set; }
    }
}
