/*
 * Wraps a connection for editing in a view. It exposes editable route fields (department, division
 * code, email, main flag, comment), registration status and messages, and whether the item was
 * newly created or modified. It raises property-change notifications and validation errors through
 * its base interfaces.
 */
using System.ComponentModel;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IConnectionAdapter : INotifyPropertyChanged, IViewModelErrorsInfo
    {
        string ConectionOkpo { get; set; }
        IDepartment FsgsDepartment { get; set; }
        string DepartmentCode { get; }
        string DepartmentDivisionCode { get; set; }
        string Email { get; set; }
        IConnection AdaptedItem { get; }
        bool IsMain { get; set; }
        string Comment { get; set; }
        bool IsEmptyCreated { get; }
        /// <summary>
        /// Были ли какие-либо изменения по сравнению с оригиналом
        /// </summary>
        bool IsModified { get; }
        CheckConnectionStatusEnum ConnectionStatus { get; set; }
        string AdditionalRegistrationMessage { get; set; }
        bool ConnectionRegistered { get; set; }
    }
}
