using System.Windows;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Устанавливает свойства на форме.ы
    /// </summary>
    public interface IFormSetter : ISetParent
    {
        /// <summary>
        ///   Источник данных.
        /// </summary>
        ITwoWaySetter Source { get; set; }

        /// <summary>
        ///   ПРиемник данных.
        /// </summary>
        ITwoWaySetter Target { get; set; }

        /// <summary>
        ///   Правило, по которому должна срабатывать функция
        /// </summary>
        ISettersRule Rule { get; set; }

        /// <summary>
        /// Name of the setter.
        /// </summary>
        string SetterName { get; set; }

        /// <summary>
        ///   Устанавлиает данные из ресурсов в WPF-элемент
        /// </summary>
        void SourceToTarget();

        /// <summary>
        ///   Устанавлиает данные из элемента в ресурсы
        /// </summary>
        void TargetToSource();
    }
}
