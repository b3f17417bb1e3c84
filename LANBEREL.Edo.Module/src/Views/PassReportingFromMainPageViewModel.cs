/*
 * Provides a single command that opens the send-message view in the content panel for a new
 * document. The handler first publishes a header navigation for the upload button, then navigates
 * to the view, and finally publishes a view-message event in create-new mode.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Edo.Module.Views
{
    public class PassReportingFromMainPageViewModel : WithCommandsViewModel, IPassReportingFromMainPageViewModel
    {
        IRegionManager _regionManager;
        IHostContentFactory _hostFactory;
        IEventAggregator _eventAggregator;

        public PassReportingFromMainPageViewModel(IRegionManager regionManager, IHostContentFactory hostFactory, IEventAggregator eventAggregator)
        {
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _eventAggregator = eventAggregator;

            DialogRequest = new CanCloseUserDialogRequestt();
            ConfigureCommands();
        }

        public CanCloseUserDialogRequestt DialogRequest
        {
            get;
            private set;
        }


        void ConfigureCommands()
        {
            // The command has no can-execute condition, so it is always enabled.
            _commands["SendDocuments"] = new DelegateCommand(HandleSendDocuments);
        }

        void HandleSendDocuments()
        {
            // The header part is flagged true; the header event is published before navigation and
            // the create-new event after it.
            var header = new HeaderNavigationEventArg(HeaderPartsNames.ButtonUploadToZ1, true);
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(header);
            _regionManager.NavigateView<SendMessageView>("edo:ContentPanelRegion");
            _eventAggregator.GetEvent<Events.ViewMessageEvent>().Publish(new Events.ViewMessageEvent() { ViewMode = LANBEREL.FormInfrastructure.ViewMode.CreateNew });
        }
    }
}
