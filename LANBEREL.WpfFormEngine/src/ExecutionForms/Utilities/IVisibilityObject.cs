using System.Windows;

namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Интерфейс, которых должны реализовать объекты,
    /// у которых скрывается и удаляется информация при скрытии в Visibility.
    /// </summary>
    public interface IVisibilityObject
    {
        /// <summary>
        /// Метод, который определяет правила скрытия и не учета 
        /// текущего элемента в ренденринге, в связке с его родителями.
        /// </summary>
        ISectionParantVisibility VisibilityRule();
    }
}
