/*
 * Extends the company route editor with server registration. CanRegistrateOnServer is true, which
 * enables CanRegister and the status reporting after a save, and the card also receives Register
 * as its registration action. Register runs the registration activity for each modified route,
 * checks the address it gets back with PostValidation, and records the outcome on the adapter.
 * RunConnectionSave later turns routes that are still unregistered into StatusErrorText. Register
 * has to run before the save for that status to reflect it, because the save reads the flags
 * Register sets.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Synchronization;
using LANBEREL.Fsgs.Repository.CommonTypes;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.UnitOfWork;
using SresService = LANBEREL.Resources.Common.Text;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Company edit for a company registered by itself: the ordinary company edit, whose new or
    /// changed connections are registered on the server before the company is saved.
    /// </summary>
    public class FsgsCompanySelfRegistrationViewModel : FsgsCompanyEditViewModel, IFsgsCompanySelfRegistrationViewModel
    {
        /// <summary>
        /// Passes every dependency through to the base editor unchanged; this class adds no state
        /// of its own.
        /// </summary>
        public FsgsCompanySelfRegistrationViewModel(IEventAggregator eventAggregator, IApplicationState appState,
            IViewModelErrorsInfo errorsInfo, IFsgsOkpoFactory fsgsOkpoFactory, IFsgsTogsFactory fsgsTogsFactory,
            IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, IRegionManager regionManager,
            IFsgsSettingsService settingsService, ICertificateBoxFactory certBoxFactory, IFsgsUoWService uowService,
            IFsgsDalFacade dalFacade, IFsgsConnectionImporter connectionImporter, IFsgsActivitiesSet activitiesSet,
            IVariableResources variableResources, IFsgsSyncService fsgsSyncService, IWcfFactory wcfFactory,
            ILoggerFacade logger, IFsgsDepartmentDialogFactory departmentDialogFactory,
            IApplicationSettingsService appSettings, IDispatcherService dispatcherService)
            : base(eventAggregator, appState, errorsInfo, fsgsOkpoFactory, fsgsTogsFactory, hostFactory, certDlgFactory,
            regionManager, settingsService, certBoxFactory, uowService, dalFacade, connectionImporter, activitiesSet, variableResources,
            fsgsSyncService, wcfFactory, logger, departmentDialogFactory, appSettings, dispatcherService)
        {
        }

        public override bool CanRegistrateOnServer
        {
            // True turns on CanRegister and the registration status built in RunConnectionSave.
            get { return true; }
        }

        protected override void PublishEvents()
        {
            // The same event as in the base class, plus RegistrationAction, so the card can run
            // Register.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.Fsgs,
                SaveAction = RunConnectionSave,
                RegistrationAction = Register,
                Validation = () => Validate()
            });
        }

        /// <summary>
        /// Registers each new or changed connection as a subscriber, but for one imported with the
        /// server's address; the address the server gives must belong to no other connection. Null
        /// when no connection is needed.
        /// </summary>
        private bool? Register()
        {
            if (!ConnectionIsNeeded)
            {
                return null;
            }
            // The list is taken once, so the final check covers exactly the routes handled here;
            // routes that were not modified are neither registered nor judged.
            var modified = ConnectionAdapters.Where(a => a.IsModified).ToList();
            foreach (var adapter in modified)
            {
                var connection = adapter.AdaptedItem;
                if (adapter.IsEmptyCreated && !string.IsNullOrEmpty(connection.Email))
                {
                    // Imported from the server with its address: a subscriber already.
                    adapter.ConnectionRegistered = true;
                    continue;
                }
                // The route is tied to the company and its email is cleared, so any address
                // present after the run was written during registration.
                connection.Company = _editableCompany;
                connection.Email = null;
                // Each route gets its own activity run, so each result maps back to a single
                // adapter.
                _activitiesSet.GetRegisterConnectionsActivity(new[] { connection }).Run(new ProgressReportBackground());
                // No address after the run means the route was not registered. When there is an
                // address, PostValidation decides, and rejects it if another connection already
                // uses it. Example: a route left without an address gets the "not registered"
                // message with its OKPO, and ConnectionRegistered becomes false.
                var postValidation = string.IsNullOrEmpty(connection.Email)
                    ? new PostRegValidationResult { IsSuccess = false, PostValidationMessage = string.Format("Абонент {0} не зарегистрирован", connection.Okpo) }
                    : PostValidation(connection.Email, connection.Identifier);
                adapter.ConnectionRegistered = postValidation.IsSuccess;
                adapter.AdditionalRegistrationMessage = postValidation.PostValidationMessage;
            }
            // True only when every modified route ended up registered; with no modified routes,
            // All returns true.
            return modified.All(a => a.ConnectionRegistered);
        }
    }
}
