/*
 * Contract for a sync settings view model covering several connections, each shown as a
 * TConAdapter item. It has a flag for showing sync info and two dialog requests for the view. Its
 * base interfaces add delayed busy state, commands and change notification.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface
{
    public interface IMultyConnectionSyncSettingsViewModel<TConAdapter>: IDelayBusyViewModel, IWithCommandsViewModel, IViewModel, INotifyPropertyChanged
    {
		IEnumerable<TConAdapter> Connections { get; }
        bool IsShowSyncInfo { get; }

        /// <summary>
        ///     Запрос информационного диалогового сообщения
        /// </summary>
        UserDialogRequest InfoDialog { get; set; }

        /// <summary>
        ///     Запрос диалогового окна 
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; set; }
    }
}
