/*
 * Contract for the region view model that edits a company's connections. It is set up from a
 * CompanyForEditLoadedEvent payload and keeps one IConnectionAdapter per connection in an
 * observable collection. It exposes flags for server registration and read-only state, plus dialog
 * requests for errors, information and closing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrCompanyEditViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Setup takes the CompanyForEditLoadedEvent object itself as its parameter.
        /// </summary>
        void Setup(CompanyForEditLoadedEvent parameters);

        ObservableCollection<IConnectionAdapter> ConnectionAdapters { get; }

        /// <summary>
        /// Требуется ли возможность регистрации подключений из ViewModel
        /// </summary>
        bool ConnectionIsNeeded { get; set; }

        bool IsCreateMode { get; set; }
        bool IsSuccessRegistration { get; }
        /// <summary>
        /// StatusErrorText is a sequence of ConnectionStatusAdapter objects, not a single string.
        /// </summary>
        IEnumerable<ConnectionStatusAdapter> StatusErrorText { get; }
        /// <summary>
        /// отображать контрол регистрации
        /// </summary>
        bool IsAllowEditGeneratedData { get; }

        bool CanRegistrateOnServer { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest ErrorDialog {get;}
        UserDialogRequest InfoDialog {get;}
        bool IsReadOnly { get; }
    }

}
