using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления ожидания обновления.
    /// </summary>
    public interface IUpdaterProcessDialogViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        /// <summary>
        /// Возвращает значение показывающее обновляется ли ведомость.
        /// </summary>
        bool IsBusy { get; }
    }
}
