/*
 * Adds two writable filter strings to the department list, one for the registration number and one
 * for the name. An error dialog request is also exposed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Pfr.LogicLayer.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Интерфейс представления подразделений ПФР, зарегистрированных с
    /// использованием данного предприятия
    /// </summary>
    public interface IPfrDepartmentListViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        IEnumerable<IPFRDepartment> PfrDepartmentList { get; }

        /// <summary>
        /// Errors are surfaced only through ErrorDialog; no close request is declared here.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
        string FilterRegNumber { get; set; }
        string FilterName { get; set; }

    }
}
