using System.Windows;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Интерфейс для создания инициализатора для первоначального создания элемента в рендеренге. Расформеровывает визуальный ряд.
    /// </summary>
    public interface IElementInitBuilder<T>
    {
        /// <summary>
        /// Метод для первоначального заполнения элемента в рендеренге.
        /// </summary>
        /// <param name="item">Родительский элемент.</param>
        IElementBuilder<T> InitBuilder(UIElement item);
    }
}
