using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// User list dialog with a busy indicator that can be delayed. NameFilter and LoginFilter
    /// narrow the Users collection.
    /// </summary>
    public interface IUsersListViewModel : INotifyPropertyChanged, IDelayBusyViewModel, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Пользователи.
        /// </summary>
        ObservableCollection<IUser> Users { get; }

        /// <summary>
        /// Фильтр по ФИО.
        /// </summary>
        string NameFilter { get; set; }

        /// <summary>
        /// Фильтр по логину.
        /// </summary>
        string LoginFilter { get; set; }

        /// <summary>
        /// Whether the list accepts input; it is read-only, so the view model decides it.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Запрос на закрытие окна.
        /// </summary>
        UserDialogRequest CloseRequest { get; }

        /// <summary>
        /// Диалог ошибки.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Надо вызывать при создании.
        /// </summary>
        /// <param name="concreteUserLogin">для выбора определенного пользователя.</param>
        void Setup(string concreteUserLogin);
    }
}
