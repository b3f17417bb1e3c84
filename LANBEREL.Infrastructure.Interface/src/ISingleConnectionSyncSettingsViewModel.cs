using System;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Sync settings for one connection: connection parameters and exchanges are shown with
    /// separate states and dates.
    /// </summary>
    public interface ISingleConnectionSyncSettingsViewModel: IDelayBusyViewModel, IWithCommandsViewModel, IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        ///     отображаемый результат синхронизации сведений подключения
        /// </summary>
        SyncStates ConnectionSyncState { get; }

        /// <summary>
        ///     Дата последней синхронизации параметров 
        /// </summary>
        DateTime? LastParametersDateSync { get; }
        
        /// <summary>
        ///     отображаемый результат синхронизации обмениваемых пакетов и сертификатов 
        /// </summary>
        SyncStates ExchangesSyncState { get; }

        /// <summary>
        ///     Дата последней синхронизации обмена
        /// </summary>
        DateTime? LastExchangesDateSync { get; }
    }
}
