/*
 * Contract for a dialog view model that lists sync account profiles from the sync service proxy
 * and holds the one the user picks, with commands and a can-close signal.
 */
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    public interface ISelectSyncAccViewModel : IWithCommandsViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        /// <summary>
        /// профили синхронизации
        /// </summary>
        IEnumerable<SyncAccountInfo> Accounts { get; }

        /// <summary>
        /// выбранный профиль синхронизации
        /// </summary>
        SyncAccountInfo SelectedAccount { get; set; }

    }
}
