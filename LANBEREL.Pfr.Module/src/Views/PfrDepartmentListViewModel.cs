/*
 * Loads departments through the repository inside a read-only scope and reloads the whole list
 * whenever either filter is assigned. The name filter goes into the repository query. The
 * registration-number filter is applied afterwards through Where as a substring match. Choosing a
 * department calls SelectedAction and then sets CanCloseDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Справочник органов ПФР с фильтром по рег. номеру (часть номера) и наименованию; выбранный
    /// орган передаётся в SelectedAction, после чего диалог можно закрыть.
    /// </summary>
    public class PfrDepartmentListViewModel : WithCommandsViewModel, IPfrDepartmentListViewModel
    {
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private string _filterRegNumber;
        private string _filterName;
        private bool _canCloseDialog;
        private IEnumerable<IPFRDepartment> _departments = Enumerable.Empty<IPFRDepartment>();

        public PfrDepartmentListViewModel(IPfrUoWService uowService, IPfrDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            ErrorDialog = new UserDialogRequest();
            // The command can run only for a non-null department, so an empty selection never
            // reaches SelectedAction.
            _commands["SelectDepartment"] = new DelegateCommand<IPFRDepartment>(SelectDepartment, d => d != null);
            // The list is filled at construction while both filters are still null, so the dialog
            // opens with whatever the repository returns for a null name.
            UpdateList();
        }

        /// <summary>
        /// Получатель выбранного органа; без него выбор только закрывает диалог.
        /// </summary>
        public Action<IPFRDepartment> SelectedAction { get; set; }

        public IEnumerable<IPFRDepartment> PfrDepartmentList
        {
            get { return _departments; }
            private set { _departments = value; RaisePropertyChanged(() => PfrDepartmentList); }
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public string FilterRegNumber
        {
            get { return _filterRegNumber; }
            // Every assignment raises the change and requeries, even when the value is the same.
            set { _filterRegNumber = value; RaisePropertyChanged(() => FilterRegNumber); UpdateList(); }
        }

        public string FilterName
        {
            get { return _filterName; }
            set { _filterName = value; RaisePropertyChanged(() => FilterName); UpdateList(); }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set { _canCloseDialog = value; RaisePropertyChanged(() => CanCloseDialog); }
        }

        private void SelectDepartment(IPFRDepartment department)
        {
            if (SelectedAction != null)
            {
                SelectedAction(department);
            }
            CanCloseDialog = true;
        }

        private void UpdateList()
        {
            try
            {
                // ToList runs inside the read-only scope, so the query is fully enumerated before
                // the scope is disposed.
                using (_uowService.GetReadonlyScope())
                {
                    // A null registration number becomes an empty string, so it is kept only while
                    // the number filter is blank. For example, filter "12" keeps "012-345" and
                    // drops a department without a number.
                    PfrDepartmentList = _dalFacade.Repositories.PFRDepartmentRepository
                        .Query(new PfrDepartmentQueryParam { Name = FilterName })
                        .Where(d => FilterRegNumber.IsNullEmpty() || (d.RegistrationNumber ?? string.Empty).Contains(FilterRegNumber))
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                // On failure the previous list stays in place, and only the exception message is
                // shown.
                ErrorDialog.Raise(ex.Message);
            }
        }
    }
}
