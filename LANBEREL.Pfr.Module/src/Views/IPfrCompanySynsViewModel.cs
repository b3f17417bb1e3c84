using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Интерфейс представления синхронизации предприятия
    /// </summary>
    public interface IPfrCompanySynsViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IDelayBusyViewModel
    {
        /// <summary>
        /// Company synchronisation view; IDelayBusyViewModel handles the busy display while it
        /// runs.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Sync state for each of the company's connections.
        /// </summary>
        IEnumerable<ConnectionSyncAdapter> Connections { get; }
        /// <summary>
        /// true - Отображать список подключений и обновление через интернет, иначе false 
        /// </summary>
        bool IsShowSyncInfo { get; }
    }
}
