using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Позволяет указать родительский элемент формы
    /// </summary>
    public interface ISetParent
    {
        /// <summary>
        /// Sets the form element used to resolve relative references.
        /// </summary>
        void SetParent(DependencyObject value);
    }
}
