/*
 * Runs once the shell has loaded. It schedules the periodic background sync-and-mail activity with
 * the application's mail-check interval. If the Pfr setting for checking XML updates is on, it
 * then runs the check-XML update activity inside an error-handling action. When the check returns
 * a result, it opens a decorated host showing the update view, and confirming that view starts the
 * update. When the check returns null and no check XML exists, it shows an error view in the host
 * instead. The host and decorator fields are shared by CreateAndDecorateHost and OnClose.
 */
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandling
{
    public class ShellLoadedEventHandler : IPracticesEventHandler<ShellLoadedEvent>
    {
        private IPfrSettingsService _settingsService;
        private IPfrActivitiesSet _pfractivities;
        private IHostContentFactory _hostFactory;
        private IRegionManager _regionManager;
        protected IUnityContainer _container;
        private BaseCanCloseContent host;
        private ApplicationWindowDecorator decorator;
        private IErrorsHandlerService _errorsHandlerService;

        public ShellLoadedEventHandler(IPfrSettingsService settingsService, IPfrActivitiesSet pfractivities,
                                       IHostContentFactory hostFactory, IRegionManager regionManager,
                                       IUnityContainer container, IErrorsHandlerService errorsHandlerService)
        {
            _settingsService = settingsService;
            _pfractivities = pfractivities;
            _container = container;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _errorsHandlerService = errorsHandlerService;
        }

        public void Handle(ShellLoadedEvent parameter)
        {
            // These services are resolved from the container each time Handle runs rather than
            // taken through the constructor.
            var appSettingsService = _container.Resolve<IApplicationSettingsService>();
            var backgroundScheduler = _container.Resolve<IBackgroundScheduler>();

            // The same intervalmail value is passed twice, once for each of the two interval
            // arguments of SchedulePeriodicalActivity.
            var intervalmail = appSettingsService.GetSetting<int>("inf:AutoCheckMailInterval");
            IActivity activity = _container.Resolve<IPfrActivitiesSet>().GetBackgroundSyncAndMailActivity();
            backgroundScheduler.SchedulePeriodicalActivity(ModuleConstants.MailBackgroundWorkName,
                                                           string.Empty, activity, intervalmail, intervalmail);

            // When this setting is false, only the mail scheduling takes effect and no update
            // check runs.
            if (!_settingsService.GetSetting<bool>("pfr:CheckUpDateXml"))
                return;

            var checkxmlVersionActivity = _pfractivities.CheckXmlUpDateActivity(UpdateMode.Manual);
            // CreateAction receives this handler, the method name, a message and an empty first
            // delegate. The second delegate holds the work. The action it returns is invoked at
            // the end of this statement, so the check runs during this Handle call.
            _errorsHandlerService.CreateAction(this, "Handle", "Не удалось выполнить", () => { },
                                               () => { var updateresult = checkxmlVersionActivity.Runin(null);
                // A null result means there is no update to show. An error view appears only if
                // the activity also reports that no check XML exists; otherwise nothing is
                // displayed.
                if(updateresult == null)
                {
                    if (!checkxmlVersionActivity.IsExistCheckXml)
                        {
                            CreateAndDecorateHost();
                            var errorview = _container.Resolve<UpdateCheckXmlErrorView>();
                            _regionManager.AddToRegion(host.RegionName, errorview);
                            _regionManager.Regions[host.RegionName].Activate(errorview);
                        }
                    
                    return;
                }

                // A non-null result opens the update view in a new host. The update itself runs
                // only when the view model's OnConfirm is called.
                CreateAndDecorateHost();
                var checkxml = _container.Resolve<UpDateCheckXmlView>();
                _regionManager.AddToRegion(host.RegionName, checkxml);
                _regionManager.Regions[host.RegionName].Activate(checkxml);
                checkxml.ViewModel.OnConfirm = () => checkxmlVersionActivity.Update(null);
                
                

                     }).Invoke();
        }

        /// <summary>
        /// Each call replaces the host and decorator fields, and OnClose works with those fields.
        /// OnClose is subscribed to PropertyChanged, so the decorator is removed on the host's
        /// first property change, whichever property it is.
        /// </summary>
        private void CreateAndDecorateHost()
        {
            host = _hostFactory.CreateHost();
            decorator = new ApplicationWindowDecorator();
            decorator.Decorate(host);
            host.PropertyChanged += OnClose;
        }

        /// <summary>
        /// Removes the decorator and then unsubscribes itself, so it runs at most once for each
        /// host.
        /// </summary>
        private void OnClose(object sender, PropertyChangedEventArgs e)
        {
            decorator.RemoveDecorator();
            host.PropertyChanged -= OnClose;
        }
    }
}
