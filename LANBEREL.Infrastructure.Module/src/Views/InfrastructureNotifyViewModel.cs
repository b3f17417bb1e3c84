/*
 * Links the tray notify view model to the shell's visibility through the event aggregator. After
 * subscribing in the constructor, it stops the notify icon service when a
 * ChangedShellViewStateEvent reports the shell visible, and starts it when the shell is reported
 * hidden. The open and activate actions publish that same event, and exit closes and disposes the
 * balloon tip before publishing a close-application request.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System;

    using Microsoft.Practices.Prism.Events;

    using LANBEREL.Infrastructure.Interface.ControlViews;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Services;
    using System.Windows;

    public class InfrastructureNotifyViewModel : BaseNotifyViewModel
    {
        private IEventAggregator _eventAggregator;
        private INotifyIconService _notifyService;
        private Visibility _visibility;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureNotifyViewModel"/> class
        /// </summary>
        public InfrastructureNotifyViewModel(INotifyObserver observer, LANBEREL.Repository.IVariableResources varRes, IEventAggregator eventAggregator, INotifyIconService notifyService)
			: base(observer, varRes, eventAggregator)
        {
            _eventAggregator = eventAggregator;
			_notifyService = notifyService;
			// Subscription comes after both fields are assigned because the handler dereferences
			// _notifyService.
			SubscribeEvents();
        }

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<ChangedShellViewStateEvent>().Subscribe(OnStateChanged);
		}

		private void OnStateChanged(ChangedShellViewStateEventArgs args)
		{
			// An event whose IsVisible is null leaves the notify service in its current state.
			if (args.IsVisible.HasValue)
			{
				if (args.IsVisible.Value)
				{
					_notifyService.Stop();
				}
				else
				{
					// The service runs only while the shell is hidden; the argument passed to
					// Start is used as given.
					_notifyService.Start(true);
				}
			}
		}
        
        /// <summary>
        /// Перегружаем
        /// </summary>
        protected override void HandleExitCommand()
        {
            // The balloon is closed and disposed before the close request is published, so the tip
            // is already released when subscribers receive it.
            _showTip.CloseBalloon();
            _showTip.Dispose();
            _eventAggregator.GetEvent<CloseApplicationRequestEvent>().Publish(new CloseApplicationRequestEventArgs());
        }
        
        protected override void OnOpen()
		{
			_eventAggregator.GetEvent<ChangedShellViewStateEvent>().Publish(new ChangedShellViewStateEventArgs(true, null, null));
		}

        protected override void OnActivate()
		{
			_eventAggregator.GetEvent<ChangedShellViewStateEvent>().Publish(new ChangedShellViewStateEventArgs(true, true, null));
		}
    }
}
