using System.Windows;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Интерфейс для проставления пути
    /// определяет метод необходимого формировать путь или нет
    /// </summary>
    public interface IMakePath
    {
        /// <summary>
        /// Отдает или принимает необходимость формирования пути
        /// </summary>
        bool MakePath { get; set; }
    }
}
