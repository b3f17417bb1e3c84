/*
 * Contract for a dialog view model that edits department data: registration number, name, email,
 * optional time zone and work mode, package version and an editable set of X.509 certificates. It
 * also exposes requests for error and close dialogs.
 */
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface ICreateEditDepartmentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string RegNum { get; set; }

        string Name { get; set; }

        string Email { get; set; }

        short? TimeZone { get; set; }

        string PackageVer { get; set; }

        int? WorkMode { get; set; }

        ObservableCollection<X509Certificate2> Certificates { get; set; }

        UserDialogRequest ErrorDialog { get; set; }

        CanCloseUserDialogRequestt DialogRequest { get; set; }
    }
}
