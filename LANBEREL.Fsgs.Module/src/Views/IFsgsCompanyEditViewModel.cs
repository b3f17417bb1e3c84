/*
 * Contract for the company edit screen. Setup initialises it from a loaded-company event. After
 * that it exposes connection adapters, create and read-only modes, generated-data editing, busy
 * and registration state, status error texts, and dialog requests for errors, information and
 * closing.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsCompanyEditViewModel : IWithCommandsViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Инициализирует viewmodel
        /// </summary>
        /// <param name="parameters">Параметры настройки</param>
        void Setup(CompanyForEditLoadedEvent parameters);

        ObservableCollection<IConnectionAdapter> ConnectionAdapters { get; }
        bool ConnectionIsNeeded { get; set; }
        bool IsCreateMode { get; set; }
        bool IsAllowEditGeneratedData { get; }
        new CanCloseUserDialogRequestt DialogRequest { get; }
        new UserDialogRequest ErrorDialog { get; }
        UserDialogRequest InfoDialog { get; }
        bool IsBusy { get; }
        bool IsReadOnly { get; }
        bool CanRegistrateOnServer { get; } 
        bool IsSuccessRegistration { get; }
        IEnumerable<ConnectionStatusAdapter> StatusErrorText { get; }

        bool CanRegister { get; }
    }
}
