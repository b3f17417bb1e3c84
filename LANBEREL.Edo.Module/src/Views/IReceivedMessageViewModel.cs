using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.Module.Views.EdoDocumentViewUtility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for viewing a received letter. It offers dialogs for reject, cancellation and
    /// confirmation actions.
    /// </summary>
    public interface IReceivedMessageViewModel : IWithCommandsViewModel, INotifyPropertyChanged, INavigationAware
    {
        /// <summary>
        /// Получает запрос пользователя
        /// </summary>
        CanCloseUserDialogRequestt UserRequest { get; }

        /// <summary>
        /// Получает диалоговое окно
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Получает диалоговое окно ошибки
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Получает запрос диалогового окна отказа
        /// </summary>
        UserDialogRequest RejectDialog { get; }

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получает запрос диалогового окна аннулирования
        /// </summary>
        UserDialogRequest CancellationDialog { get; }

        /// <summary>
        /// Получает запрос диалогового окна подтверждения
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Получает тему письма
        /// </summary>
        string LetterTheme { get; }
    }
}
