using System.Windows;

namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Интерфейс создающий объект о скрытии и не учитывания текущего элемента
    /// в ренденринге. Опеределяет его правила установки видимости.
    /// </summary>
    public interface IInitVisibilityObject
    {
        /// <summary>
        /// Метод определяющий правила того, что текущий WPF-элемент должен быть скрыт в интерфейсе и не учитывается в рендеренге.
        /// </summary>
        /// <param name="obj">Элемент, для которого необходимо проставить в неактивное состояние.</param>
        /// <returns>Обобщенный вспомогательный объект, в котором определены правила по умолчанию для установки состояния в WPF-элементе.</returns>
        IDependencyObjectVisibility For(DependencyObject obj);
    }
}
