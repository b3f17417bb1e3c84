using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Интерфейс позволяет установить значение, при вызове тригерного события
    /// </summary>
    public interface ISetTriggerValue : ISetParent
    {
        /// <summary>
        ///   Установить значение из значения свойства источника
        /// </summary>
        void SetValue();

        /// <summary>
        ///   Вернуть сохраненное значение в свойство
        /// </summary>
        void Undo();
    }
}
