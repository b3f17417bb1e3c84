/*
 * Setter strategy that hands the value to the setter unchanged.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Стратегия по установке значения в атомарный элемент
    /// </summary>
    public class DefaultSetterStrategy : DependencyObject, ISetterStrategy
    {
        private DependencyObject _parent;

        #region ISetterStrategy Members

        public void SetValueStrategy(ITwoWaySetter setter, object value)
        {
            // No conversion or check is made here; the setter decides what happens with null or
            // with a mismatched type.
            setter.SetValue(value);
        }

        #endregion

        #region ISetParent Members

        /// <summary>
        /// The parent is only stored; SetValueStrategy does not read it.
        /// </summary>
        public void SetParent(DependencyObject value)
        {
            _parent = value;
        }

        #endregion
    }
}
