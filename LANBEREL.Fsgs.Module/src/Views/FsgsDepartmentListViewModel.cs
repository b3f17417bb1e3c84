/*
 * Lists stored departments for a picker dialog and reloads the list whenever either filter text
 * changes. Each load opens a read-only unit-of-work scope, queries the department repository with
 * the current filters, and raises the list's property change. If the load fails, the list is
 * emptied and the error message is shown through ErrorDialog. Select passes the department to the
 * caller's action before setting CanCloseDialog, while Cancel only sets the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Choice of a statistics department from the stored list, filtered by registration number
    /// and name; the chosen one goes to the caller's action and the dialog closes.
    /// </summary>
    public class FsgsDepartmentListViewModel : WithCommandsViewModel, IFsgsDepartmentListViewModel
    {
        private readonly Action<IDepartment> _selectedAction;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly UserDialogRequest _errorDialog = new UserDialogRequest();
        /// <summary>
        /// The list starts as an empty sequence rather than null, and Load only ever replaces it
        /// with a list or with another empty sequence, so it is never null.
        /// </summary>
        private IEnumerable<IDepartment> _departments = Enumerable.Empty<IDepartment>();
        private string _filterRegNumber;
        private string _filterName;
        private bool _canCloseDialog;

        public FsgsDepartmentListViewModel(Action<IDepartment> selectedAction, IFsgsUoWService uowService, IFsgsDalFacade dalFacade,
            IRegionManager regionManager, IHostContentFactory hostFactory, ICertificateBoxFactory certBoxFactory,
            IFsgsSettingsService settingsService, ICertStoreDialogFactory certDlgFactory, IViewModelErrorsInfo errorsInfo,
            IWcfFactory wcfFactory, IApplicationSettingsService appSettings)
        {
            _selectedAction = selectedAction;
            _uowService = uowService;
            _dalFacade = dalFacade;
            // Select is disabled while the command parameter is null.
            _commands["Select"] = new DelegateCommand<IDepartment>(Select, d => d != null);
            _commands["Cancel"] = new DelegateCommand(() => CanCloseDialog = true);
            // The first load runs in the constructor with both filters unset.
            Load();
        }

        public IEnumerable<IDepartment> FsgsDepartmentList
        {
            get { return _departments; }
        }

        public UserDialogRequest ErrorDialog
        {
            get { return _errorDialog; }
        }

        public string FilterRegNumber
        {
            get { return _filterRegNumber; }
            set
            {
                _filterRegNumber = value;
                RaisePropertyChanged(() => FilterRegNumber);
                // Every assignment reloads at once, synchronously on the calling thread.
                Load();
            }
        }

        public string FilterName
        {
            get { return _filterName; }
            set
            {
                _filterName = value;
                RaisePropertyChanged(() => FilterName);
                Load();
            }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        private void Load()
        {
            try
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
                {
                    _departments = _dalFacade.Repositories.DepartmentRepository.Query(new FsgsDepartmentQueryParam
                    {
                        StartWithRegNumber = string.IsNullOrEmpty(_filterRegNumber) ? null : _filterRegNumber,
                        Name = string.IsNullOrEmpty(_filterName) ? null : _filterName
                    }).ToList();
                }
            }
            catch (Exception e)
            {
                // The list is reset so that it does not keep results from the previous filter.
                _departments = Enumerable.Empty<IDepartment>();
                _errorDialog.Raise(e.Message);
            }
            // This is raised after both success and failure, so the view refreshes either way.
            RaisePropertyChanged(() => FsgsDepartmentList);
        }

        private void Select(IDepartment department)
        {
            // The action runs before the close flag is set, so it runs while the dialog is still
            // open; if the action throws, the flag stays unset.
            _selectedAction(department);
            CanCloseDialog = true;
        }
    }
}
