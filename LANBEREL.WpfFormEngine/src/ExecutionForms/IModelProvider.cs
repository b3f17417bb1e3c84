using System;
using System.ComponentModel;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Интерфейс доступа к моделям форм Windows Wpf компонентов
    /// </summary>
    public interface IModelProvider
    {
        /// <summary>
        /// Отдает модель WPF-элемента
        /// </summary>
        INotifyPropertyChanged Model { get; }
        /// <summary>
        /// Отдает тип модели 
        /// </summary>
        Type ModelType { get; }
    }
}
