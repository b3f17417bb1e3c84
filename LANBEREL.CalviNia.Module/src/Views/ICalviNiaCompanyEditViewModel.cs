/*
 * Contract for the company edit view model. CompanyForEditLoadedHandler calls Setup with the
 * loaded event after navigation. The view binds to its flags and dialog requests, and Prism region
 * lifetime and data error reporting come through the inherited interfaces.
 */
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.CalviNia.Module.Views
{
    interface ICalviNiaCompanyEditViewModel :
        IWithCommandsViewModel, IRegionMemberLifetime, IDataErrorInfo
    {
        void Setup(CompanyForEditLoadedEvent parameters);

        bool ConnectionIsNeeded { get; set; }

        bool IsCreateMode { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest InfoDialog { get; }

        UserDialogRequest ErrorDialog { get; }

        bool IsOrganization { get; }

        bool IsReadOnly { get; }

        bool IsBusy { get; }
    }
}
