/*
 * Lets the user change the migration settings, run the migration, or continue to the main screens
 * without it, through three registered commands. Settings and migration each open a new dialog
 * host through DialogRequest and navigate a view into that host's region. The migration runs as a
 * single ActionActivity published in an ActivityRunReportingEvent; closures share a local result
 * that later picks the summary text and decides whether a restart is offered. The settings start
 * with archived connections, documents and distributions enabled, and only the settings view
 * model's callback replaces them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Diagnostics;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility;
using LANBEREL.Utility.ApplicationArgs;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.PrintDocuments;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Repository.Constants;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class MigrationRequestViewModel : WithCommandsViewModel, IMigrationRequestViewModel
    {
        #region Fields

        private IRegionManager _regionManager;
        private IUnityContainer _container;
        private IHostContentFactory _hostFactory;
        private IEventAggregator _eventAggregator;
        private IMigrationService _migrationService;

        /// <summary>
        /// Passed to every RunMigration call and to the settings view model; the callback from
        /// ShowSettingsHandle reassigns it.
        /// </summary>
        private MigrationSettings _migrationSettings;

        #endregion

        #region Constructors

        public MigrationRequestViewModel(IRegionManager regionManager,
            IUnityContainer container,
            IHostContentFactory hostFactory,
            IEventAggregator eventAggregator,
            IMigrationService migrationService)
        {
            _regionManager = regionManager;
            _container = container;
            _hostFactory = hostFactory;
            _eventAggregator = eventAggregator;
            _migrationService = migrationService;

            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();

            _migrationSettings = new MigrationSettings()
            {
                CanMigrateArchivedConnections = true,
                CanMigrateDocuments = true,
                CanMigrateZendatraDistributions = true,
            };

            // Runs last, after all services and dialog requests are assigned, so the command
            // handlers never see unset fields.
            ConfigureCommands();
        }

        #endregion

        #region IView Members

        public CanCloseUserDialogRequestt DialogRequest { get; set; }
        public UserDialogRequest InfoDialog { get; private set; }

        #endregion

        #region IWithCommands implementation

        private void ConfigureCommands()
        {
            // Both predicates currently return true, so the wrapper leaves these two commands
            // always enabled.
            _commands["ContinueWithoutMigration"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleContinueWithoutMigration, this.CanContinueWithoutMigration));

            _commands["StartMigration"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleStartMigration, this.CanStartMigration));

            _commands["ShowSettingsCommand"] = new DelegateCommand(ShowSettingsHandle);
        }

        private void ShowSettingsHandle()
        {
            // The host is raised as a dialog first, so that its RegionName can then be used as the
            // navigation target.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.MigrationSettingsView);

            // The settings view model calls this with its result, which replaces the stored
            // settings as a whole.
            Action<MigrationSettings> callback = (settings) => _migrationSettings = settings;
            // Single throws unless the host region has exactly one active view, so this relies on
            // the navigation just requested having activated the settings view, and the cast
            // requires it to be an IView of IMigrationSettingsViewModel.
            var currentView = (IView<IMigrationSettingsViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single();
            currentView.ViewModel.Configure(_migrationSettings, callback);
        }

        private bool CanStartMigration()
        {
            return true;
        }

        private void HandleStartMigration()
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

            // Captured by the activity, the message function and the after-close action; it stays
            // null if RunMigration never returns a value.
            IMigrationResult migrationResult = null;
            var activitiResultCallbacks = new Dictionary<IActivity, Action>();
            // The progress argument and halt flag supplied by the activity runner are passed
            // straight through to the migration service.
            var migrationActivity = new ActionActivity((p, isHalted) =>
            {
                migrationResult = _migrationService.RunMigration(p, isHalted, _migrationSettings);
            });

            // The callback does nothing, but this dictionary is the only way the activity reaches
            // the event argument, so the entry is required.
            activitiResultCallbacks.Add(migrationActivity, () => { });

            // The message function maps the result: failure gives the errors text, success with
            // warnings gives the warnings text, and a clean success gives the completed text.
            var args = new ActivityRunReportingEventArg(
                Text.MigrationActivityTitle,
                () =>
                {
                    // A null result means RunMigration did not return and is reported as errors.
                    if (migrationResult == null || !migrationResult.IsSuccess)
                    {
                        return Text.MigrationActivityHasErrors;
                    }

                    return migrationResult.HasWarnings ? Text.MigrationActivityHasWarnings : Text.MigrationActivityCompleted;
                }, activitiResultCallbacks);

            // Nothing follows a failed or missing result; a successful migration offers a close
            // command bound to RestartApplication.
            args.AfterProgressViewClosed = () =>
            {
                if (migrationResult.IsNotNull() && migrationResult.IsSuccess)
                {
                    var command = CommandInfo.GetInfo("utility:CloseCommand", RestartApplication);

                    InfoDialog.Raise(Text.MigrationSuccessAndNeedReboot, command);
                }
            };

            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(args);
        }

        private bool CanContinueWithoutMigration()
        {
            return true;
        }

        private void HandleContinueWithoutMigration()
        {
            // Each of the three main regions gets its starting view, and the mail header region
            // resolves MainHeaderActionsView from the container on demand.
            _regionManager.RequestNavigate("inf:MainRegion", Constants.ViewNames.MainPagesView);
            _regionManager.RequestNavigate("inf:GeneralPageRegion", Constants.ViewNames.MainView);
            _regionManager.RequestNavigate("inf:CompaniespageRegion", Constants.ViewNames.MainCompanyView);
            _regionManager.RegisterViewWithRegion("inf:MainMailRegion", () => _container.Resolve<MainHeaderActionsView>());
        }

        protected void RestartApplication()
        {
            // The ShowMigration argument is added with a null value and the builder turns it into
            // the command line for the new process.
            var argsBuilder = ApplicationCommandArgs.InitBuilder
                                 .AddArg(CommandArgs.ShowMigration, null);

            var commandLine = argsBuilder.ToCommandLine();

            // The shell executable is started from the application's base directory before this
            // process shuts down with exit code 0.
            Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LANBEREL.Infrastructure.Shell.exe"), commandLine);
            Application.Current.Shutdown(0);
        }

        #endregion
    }
}
