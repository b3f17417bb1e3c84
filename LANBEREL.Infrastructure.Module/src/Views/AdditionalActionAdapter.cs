using System.Windows.Input;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Действие в панели задач.
    /// </summary>
    public class AdditionalActionAdapter : IAdditionalActionAdapter
    {
        /// <summary>
        /// Описание.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Команда.
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        /// Геометрический ресурс, содержащий иконку.
        /// </summary>
        public string GeometryResourceKey { get; set; }
    }
}
