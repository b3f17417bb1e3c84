using System.ComponentModel;
using System.Windows.Input;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Интерфейс действия в панели задач.
    /// </summary>
    public interface IAdditionalActionAdapter
    {
        /// <summary>
        /// Описание.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Команда.
        /// </summary>
        ICommand Command { get; }

        /// <summary>
        /// Геометрический ресурс, содержащий иконку.
        /// </summary>
        string GeometryResourceKey { get; }
    }
}
