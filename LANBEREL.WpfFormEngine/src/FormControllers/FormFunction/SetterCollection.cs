namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Коллекция установщиков свойств формы
    /// </summary>
    public class SetterCollection : SetParentCollection<IFormSetter>
    {
        /// <summary>
        /// Runs every setter from its source to its target, in collection order.
        /// </summary>
        public void SourceToTarget()
        {
            foreach (var item in this)
            {
                item.SourceToTarget();
            }
        }

        /// <summary>
        /// Runs every setter from its target back to its source, in collection order.
        /// </summary>
        public void TargetToSource()
        {
            foreach (var item in this)
            {
                item.TargetToSource();
            }
        }
    }
}
