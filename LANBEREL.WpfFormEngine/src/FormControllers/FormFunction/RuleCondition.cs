/*
 * The condition that triggers a rule; IfRulePass is zero, so an unset field reads as IfRulePass.
 */
namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Тригер правила.
    /// </summary>
    public enum RuleCondition
    {
        IfRulePass  = 0x0000,
        IfRuleFailed = 0x0001,
        Always = 0x0002
    }
}
