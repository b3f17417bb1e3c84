using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Интерфейс обозначающий источник данных
    /// </summary>
    public interface ISettersSource : ISetParent
    {
        /// <summary>
        ///   Возвращает значение из источника
        /// </summary>
        object GetValue();
    }
}
