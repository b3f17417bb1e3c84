using System.Windows;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Информационный объект: связывает значение элемента формы (Target) с источником данных (Source).
    /// </summary>
    public class ExObjectInfo : ISetParent
    {
        protected DependencyObject _parent;

        public ExObjectInfo()
        {
        }

        /// <summary>
        /// Источник данных.
        /// </summary>
        public ITwoWaySetter Source { get; set; }

        /// <summary>
        /// Элемент формы.
        /// </summary>
        public ITwoWaySetter Target { get; set; }

        /// <summary>
        /// Chooses the element the setters are bound to; by default the given parent itself.
        /// </summary>
        public virtual DependencyObject GetParent(DependencyObject parent)
        {
            return parent;
        }

        public void SetParent(DependencyObject value)
        {
            _parent = GetParent(value);
            Source.SetParent(_parent);
            Target.SetParent(_parent);
        }

        /// <summary>
        /// Writes the element's value to the data source.
        /// </summary>
        public void SetValue()
        {
            Source.SetValue(Target.GetValue());
        }

        /// <summary>
        /// Puts the data source's value back into the element.
        /// </summary>
        public void KickBackValue()
        {
            Target.SetValue(Source.GetValue());
        }
    }
}
