using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Sync server address; host and port are set on their own, and changes go through
    /// ConfirmDialog.
    /// </summary>
    public interface ISyncSettingsViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получает объект предоставляющий интерфейс для взаимодействия с пользователем
        /// </summary>
        Utility.Interactions.UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Получает или устанавливает хост сервера синхронизации
        /// </summary>
        string SyncServerHost { get; set; }

        /// <summary>
        /// Получает или устанавливает порт сервера синхронизации
        /// </summary>
        int SyncServerPort { get; set; }
    }
}
