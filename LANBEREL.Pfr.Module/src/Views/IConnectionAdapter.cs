using System.ComponentModel;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Wraps an IConnection for editing and carries its own validation errors through
    /// IDataErrorInfo and IViewModelErrorsInfo.
    /// </summary>
    public interface IConnectionAdapter :INotifyPropertyChanged, IViewModelErrorsInfo, IDataErrorInfo
    {

        string ConectionRegNumber { get; set; }
        IPFRDepartment PfrDepartment { get; set; }
        IPFRDepartment AdditionalPfrDepartment { get; set; }
        /// <summary>
        /// Department codes are read-only and follow from the selected departments.
        /// </summary>
        string DepartmentCode { get; }
        string AdditionalDepartmentCode { get; }
        string Email { get; set; }
        // Флаг, указывающий, что подключение было успешно зарегистрировано на сервере
        bool ConnectionRegistered { get; set; }

        // Признак, что созданный адаптер является пустым и без какого-либо значения.
        bool IsEmptyCreated { get; }

        /// Флаг того, что был изменен настройки подключения
        bool IsModified { get; } 

        /// <summary>
        /// The wrapped connection whose settings this adapter edits.
        /// </summary>
        IConnection AdaptedItem { get; }
        CheckConnectionStatusEnum ConnectionStatus { get; set; }

        string AdditionalRegistrationMessage { get; set; }

    }
}
