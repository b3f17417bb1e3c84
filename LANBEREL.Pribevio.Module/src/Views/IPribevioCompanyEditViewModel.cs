/*
 * Region-hosted view model for creating or editing a company's connections. Setup receives the
 * company-loaded event payload, and ConnectionAdapters holds the editable connection adapters.
 * Read-only flags report whether generated data may be edited, whether server registration is
 * possible and succeeded, and read-only mode. StatusErrorText lists connection status messages,
 * and three dialog requests drive closing, info and error prompts.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using System.Collections.ObjectModel;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioCompanyEditViewModel : IWithCommandsViewModel, IRegionMemberLifetime
    {
        void Setup(CompanyForEditLoadedEvent parameters);
        ObservableCollection<IPribevioConnectionAdapter> ConnectionAdapters { get; }
        bool ConnectionIsNeeded { get; set; }
        bool IsCreateMode { get; set; }
        bool IsAllowEditGeneratedData { get; }
        bool CanRegistrateOnServer { get; }
        bool IsSuccessRegistration { get; }
        bool IsReadOnly { get; }
        IEnumerable<ConnectionStatusAdapter> StatusErrorText { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest InfoDialog { get; }
        UserDialogRequest ErrorDialog { get; }
    }
}
