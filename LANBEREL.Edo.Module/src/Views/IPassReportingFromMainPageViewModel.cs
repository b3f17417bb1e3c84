/*
 * Contract for a view model with commands and change notification. Its only own member is the
 * dialog request it raises.
 */
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public interface IPassReportingFromMainPageViewModel : IWithCommandsViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

    }
}
