/*
 * The container resolves the factory once with its ten services, and it then creates department
 * dialogs on demand. Create is an explicit interface implementation, so callers can reach it only
 * through IFsgsDepartmentDialogFactory. Apart from those services, the factory keeps no state
 * between calls.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Fsgs.Module.Constants;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Builds the department picker dialog. It passes along all the services the list view model
    /// needs, so the caller supplies only the callback invoked with the chosen department.
    /// </summary>
    public class FsgsDepartmentDialogFactory : IFsgsDepartmentDialogFactory
    {
        /// <summary>
        /// These fields are kept only to be handed to each new list view model; the factory itself
        /// calls none of them.
        /// </summary>
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly ICertificateBoxFactory _certBoxFactory;
        private readonly IFsgsSettingsService _settingsService;
        private readonly ICertStoreDialogFactory _certDlgFactory;
        private readonly IViewModelErrorsInfo _errorsInfo;
        private readonly IWcfFactory _wcfFactory;
        private readonly IApplicationSettingsService _appSettings;

        public FsgsDepartmentDialogFactory(
            IFsgsUoWService uowService,
            IFsgsDalFacade dalFacade,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            ICertificateBoxFactory certBoxFactory,
            IFsgsSettingsService settingsService,
            ICertStoreDialogFactory certDlgFactory,
            IViewModelErrorsInfo errorsInfo,
            IWcfFactory wcfFactory,
            IApplicationSettingsService appSettings
            
            ) {
            _settingsService = settingsService;
            _certBoxFactory = certBoxFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _certDlgFactory = certDlgFactory;
            _errorsInfo = errorsInfo;
            _wcfFactory = wcfFactory;
            _appSettings = appSettings;
        }

        /// <summary>
        /// Each call creates a new view model and view, so no selection state carries over between
        /// dialogs.
        /// </summary>
        FsgsDepartmentListView IFsgsDepartmentDialogFactory.Create(Action<IDepartment> selectedAction)
        {
            // The list view model loads departments in its own constructor, so this line already
            // queries the store. selectedAction runs later, when the user picks a department.
            var viewModel = new FsgsDepartmentListViewModel(selectedAction, _uowService, _dalFacade, _regionManager, _hostFactory, _certBoxFactory, _settingsService, _certDlgFactory, _errorsInfo, _wcfFactory, _appSettings);
            // The view is returned ready to show. The view model signals closing through its
            // CanCloseDialog flag.
            return new FsgsDepartmentListView(viewModel);
        }
    }
}
