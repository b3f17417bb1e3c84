/*
 * Setter strategy that ignores both the setter and the value, so choosing it turns every write
 * into a no-op. SetParent only records the element.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Пустая стратегия, пресвоения значений
    /// </summary>
    public class EmptySetterStrategy : DependencyObject, ISetterStrategy
    {
        private DependencyObject _parent;

        #region ISetterStrategy Members

        public void SetValueStrategy(ITwoWaySetter setter, object value)
        {
        }

        #endregion

        #region ISetParent Members

        public void SetParent(DependencyObject value)
        {
            _parent = value;
        }

        #endregion
    }
}
