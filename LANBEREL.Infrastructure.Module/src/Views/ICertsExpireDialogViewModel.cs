using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Контракт ViewModel диалога.
    /// </summary>
    public interface ICertsExpireDialogViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Инициализация диалога.
        /// </summary>
        void Initialize(Action<string, string> onSendAction);

        /// <summary>
        /// Имя пользователя.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Телефон для связи.
        /// </summary>
        string Phone { get; set; }

        /// <summary>
        /// Диалоговое окно информирования о результате.
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Диалоговое окно информирования об ошибках.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
    }
}
