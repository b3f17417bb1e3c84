/*
 * Dialog view model contract for creating or editing a department. It holds the department's
 * editable fields, an observable list of X509Certificate2 objects, and the dialog requests used to
 * report errors and close.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Pfr.Module.Views
{
    public interface ICreateEditDepartmentViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel
        , INotifyCanCloseChanged
    {
        /// <summary>
        /// The registration number is held as two separate strings, RegNumFirstPart and
        /// RegNumSecondPart.
        /// </summary>
        string RegNumFirstPart { get; set; }
        string RegNumSecondPart { get; set; }
        string Name { get; set; }
        string Email { get; set; }
        /// <summary>
        /// TimeZone and WorkMode are nullable, so they can stay unset.
        /// </summary>
        short? TimeZone { get; set; }
        string PackageVer { get; set; }
        int? WorkMode { get; set; }
        /// <summary>
        /// Список сертификатов
        /// </summary>
        ObservableCollection<X509Certificate2> Certificates { get; set; }

        UserDialogRequest ErrorDialog { get; set; }
        CanCloseUserDialogRequestt DialogRequest { get; set; }


    }
}
