using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Actions of the sick-leave section. It opens the ELN list and asks it to refresh, either
    /// through the ElnSelected command or when the ELN page is chosen.
    /// </summary>
    public class PribevioDisabilitySheetsActionsViewModel : WithCommandsViewModel, IPribevioDisabilitySheetsActionsViewModel
    {
        protected IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
		private IHostContentFactory _hostFactory;
		private readonly ILoggerFacade _logger;
		private readonly IPribevioActivitiesSet _activities;

		public PribevioDisabilitySheetsActionsViewModel(
            IEventAggregator eventAggregator, 
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
			ILoggerFacade logger,
			IPribevioActivitiesSet activities)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
			_activities = activities;
			_logger = logger;

			SetupCommands();

			SubscribeEvents();

			// The dialog request is created after the subscription, so a page event raised during
			// construction would run while DialogRequest is still null.
			DialogRequest = new CanCloseUserDialogRequestt();
		}

	    /// <summary>
	    /// Используется для работы с интерфейсом выбора ФСГ
	    /// </summary>
	    public CanCloseUserDialogRequestt DialogRequest { get; private set; }

	    public bool? IsEln
	    {
		    // Допускается работа только с ЭЛН.
		    get { return true; }
	    }

	    private void ReceivedELN()
	    {
		    // Navigation comes before the refresh event so that the list view it shows is already
		    // in the region when the event is published.
		    _regionManager.RequestNavigate("inf:ServiceDesctopRegion",
			    Constants.ViewNames.PribevioDisabiltySheetsListView);

		    // The refresh is published on every call, so the list reloads even when the view was
		    // already shown.
		    _eventAggregator.GetEvent<Events.RefreshDisabilitySheetsEvent>().Publish(new object());
	    }

		#region Commands

		private void SetupCommands()
        {
	        // The command and the main page event both go through ReceivedELN, so both open and
	        // refresh the list the same way.
	        _commands["ElnSelected"] = new DelegateCommand(() =>
	        {
				ReceivedELN();
			});
		}
        #endregion

        #region Navigation

        /// <summary>
        /// Called to determine if this instance can handle the navigation request.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">The callback you must execute to continue with the navigation request.</param>
        /// <remarks>
        /// <para>
        /// Typically, implementers will execute the callback with a value of true to indicate that this 
        /// object can handle the navigation request. However, in some cases, implementers may want to return false,
        /// such as when the view model implementing this interface should only be reused for
        /// navigation requests when the parameters are the same as the current navigation, and any other
        /// condition should result in a new instance of this view model being used.
        /// </para>
        /// <para>
        /// If implementers do not execute the <paramref name="continuationCallback"/>, navigation 
        /// will be cancelled.
        /// </para>
        /// </remarks>
        /// <seealso cref="INavigationAware"/>    
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Called on a view model instance by the <see cref="RegionNavigationService"/> to determine if it
        /// should be used to satisfy the <see cref="NavigationRequest"/>.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns>
        /// <see langword="true"/> if this instance accepts the navigation request; otherwise, <see langword="false"/>.
        /// </returns>
        /// <seealso cref="INavigationAware"/>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Called when a navigation request is no longer navigating to this object.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <seealso cref="INavigationAware"/>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Called when a navigation request is navigating to this object.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <seealso cref="INavigationAware"/>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the instance should be kept alive upon deactivation.
        /// </summary>
        /// <returns>
        /// This implementation always returns <see langword="false"/>.
        /// </returns>
        public bool KeepAlive
        {
            // Returning false lets the region drop this instance when it is deactivated. A new one
            // is created the next time.
            get { return false; }
        }

        #endregion

        #region EventHandling

        private void SubscribeEvents()
        {
            // Prism keeps a weak reference to the handler by default, so the subscription lasts
            // only while something else holds this view model.
            this._eventAggregator.GetEvent<MainPageChangedEvent>().Subscribe(MainPageChangedEventHandle);
        }

        private void MainPageChangedEventHandle(MainPageChangedEventArg arg)
        {
	        // Only the ELN section of the main page is handled; every other page change is
	        // ignored.
	        if (arg.Page == Infrastructure.Interface.Enums.HeaderPartsNames.ELN)
            {
                // IsEln is fixed at true, so this notification only makes bindings re-read it when
                // the section is opened.
                RaisePropertyChanged(() => IsEln);
                ReceivedELN();
            }
        }
        #endregion
	}
}
