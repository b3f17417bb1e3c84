/*
 * Runs a background update of reference data: Handle checks the demo flag and an auto-update
 * setting. If both allow it, it asks the update service for one Update-mode request set built from
 * a fixed list of request names. It then drops any null activities and hands each remaining
 * activity, wrapped in SafeRunActivity, to the splash screen manager. The constructor only stores
 * the injected services, and Handle reads four of them.
 */
using System.Linq;
using LANBEREL.Repository.Activities;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.SplashScreen;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
    /// <summary>
    /// At startup, runs background updates of reference data unless the app is in demo mode or auto
    /// update is turned off in settings.
    /// </summary>
    public class BootstrapperModulesInitializedEventHandler : IPracticesEventHandler<object>
    {
        /// <summary>
        /// Injected services are assigned once in the constructor and never reassigned, so a
        /// handler instance always works with the same service set.
        /// </summary>
        private IApplicationState _appState;

        protected IEventAggregator EventAggregator;

        private IVariableResources _variableResources;

        private IApplicationSettingsService _settings;

        private IUpdateRequestService _updateService;

        private ISplashScreenManager _splashScreenManager;

        private IInfrastructureActivitiesSet _activitySet;
        
        public BootstrapperModulesInitializedEventHandler(
        IApplicationState appState,
           IEventAggregator eventAggregator, 
            IApplicationSettingsService settings,
            IVariableResources variableResources,
            IUpdateRequestService updateService,
            ISplashScreenManager splashScreenManager,
            IInfrastructureActivitiesSet activitySet)
        {
            _appState = appState;
            EventAggregator = eventAggregator;
            _variableResources = variableResources;
            _settings = settings;
            _updateService = updateService;
            _splashScreenManager = splashScreenManager;
            _activitySet = activitySet;
        }

        /// <summary>
        /// The parameter is never read, so the outcome depends only on the demo flag, the setting
        /// and what the update service returns.
        /// </summary>
        public void Handle(object parameter)
        {
            // The && stops at the demo check, so in demo mode the setting is never read and
            // nothing is requested or run.
            if (!_variableResources.IsDemoMode && _settings.GetSetting<bool>("inf:AutoUpdateConnectionsSettings")) //Обновление подключений
            {
                // The chained requests make up one set; Done returns the activities, and null
                // entries are dropped.
                var updateActivities = _updateService.RequestSet(UpdateMode.Update).
                    Request(UpdateRequestNames.SignCertificates).
                    Request(UpdateRequestNames.UpdateCertificatesFsrar).
                    Request(UpdateRequestNames.ProductionCalendar).
                    Request(UpdateRequestNames.SpareConnectionsToZendatra).
                    Request(UpdateRequestNames.PfrToolsUpdates).
                    Request(UpdateRequestNames.PfrOrganisationSons).
                    Request(UpdateRequestNames.PfrIndexies).
                    Request(UpdateRequestNames.PribevioToolsUpdates).
                    Request(UpdateRequestNames.PribevioPrimary).
                    Request(UpdateRequestNames.PribevioUniversal).
                    Request(UpdateRequestNames.FstechHelpStructures).
                    Request(UpdateRequestNames.FstechContactPersons).
                    Request(UpdateRequestNames.FstechOrganisationSons).
                    Request(UpdateRequestNames.Cyrovel).Done().Where(e => e != null).ToList();
                // If Done yields only nulls or nothing, the list is empty and the splash screen
                // manager is never called.
                if(updateActivities.Any())
                {
                    // Each activity is wrapped in SafeRunActivity and run one after another under
                    // the splash screen, each waiting for the one before it.
                    foreach (var safeRunActivity in updateActivities.Select(e => new SafeRunActivity(e)).ToList())
                    {
                        // Activities run in the order Done returned them, since Where, Select and
                        // ToList keep order. For example, if only the first and last requests
                        // produce activities, the SignCertificates activity runs before the
                        // Cyrovel one.
                        _splashScreenManager.WaitWhileProcessActivity(safeRunActivity);
                    }
                }
            }
        }
    }
}
