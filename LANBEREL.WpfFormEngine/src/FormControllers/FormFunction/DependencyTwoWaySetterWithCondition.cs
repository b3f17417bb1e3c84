namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Наследник DependencyTwoWaySetter но с условием выполнения
    /// </summary>
    public class DependencyTwoWaySetterWithCondition : DependencyTwoWaySetter
    {
        /// <summary>
        /// Условие
        /// </summary>
        public RuleCondition Condition { get; set; }

        /// <summary>
        /// Without a condition set, the setter is treated as always running. The strategy above
        /// picks out only the IfRuleFailed ones.
        /// </summary>
        public DependencyTwoWaySetterWithCondition()
        {
            Condition = RuleCondition.Always;
        }
    }
}
