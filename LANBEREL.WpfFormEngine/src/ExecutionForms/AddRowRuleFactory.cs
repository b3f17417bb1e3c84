/*
 * Picks the row-adding rule for a table. It reads the AddRowRule attribute of a XAML element and
 * builds the matching IAddRowRule, falling back to the standard rule.
 */
using System;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    internal class AddRowRuleFactory : IAddRowRuleFactory
    {
        #region IAddRowRuleFactory Members

        public IAddRowRule GetRule(XElement xaml)
        {
            XAttribute addRule = xaml.Attribute("AddRowRule");
            // Enum.Parse is case-sensitive and throws on a name that is not in AddRowRules. A
            // missing attribute selects Standart.
            AddRowRules addRowRAttribute = addRule != null ? (AddRowRules)Enum.Parse(typeof(AddRowRules), addRule.Value) : AddRowRules.Standart;

            switch (addRowRAttribute)
            {
                case AddRowRules.Standart:
                    return new StandartAddRowRule(xaml);
                case AddRowRules.RSV1_SECTION6:
                    return new RSV1_SECTION6AddRule();
                default:
                    throw new Exception("Неизвестное правило!");
            }
        }

        #endregion
    }
}
