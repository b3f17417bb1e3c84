/*
 * Keeps the injected EventAggregator and calls SubscribeEvents and then ConfigureCommands when
 * constructed; in the code shown, neither adds a subscription or a command.
 */
namespace LANBEREL.Admin.Module.Views
{
    using Microsoft.Practices.Prism.Events;
    using LANBEREL.Utility;
    using LANBEREL.Utility.MVVM;

    public class HeaderNavigationViewModel : BaseViewModel, IHeaderNavigationViewModel
    {
        EventAggregator _eventAggregator;

        public HeaderNavigationViewModel(EventAggregator eventAggregator)
        {
            this._eventAggregator = eventAggregator;

            this.SubscribeEvents();
            this.ConfigureCommands();
        }

        void ConfigureCommands()
        {
        }

        void SubscribeEvents()
        {
        }
    }
}
