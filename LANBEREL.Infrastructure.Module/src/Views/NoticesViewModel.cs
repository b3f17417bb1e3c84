/*
 * Shows a batch of notice views one at a time in the notice content region, and lets the hosting
 * dialog close once all have been shown. A ShowNoticesEvent fills a queue, and each dequeued view
 * replaces the region content. The view's can-close notifier is watched until it reports
 * CanCloseDialog true, which advances to the next view. When the queue runs empty, the model
 * unsubscribes from the event and sets its own CanCloseDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Infrastructure.Module.Views
{
	internal class NoticesViewModel : BaseViewModel, INoticesViewModel
	{
		private readonly IRegionManager _regionManager;
		private readonly IEventAggregator _eventAggregator;
		private bool _canClose;

		/// <summary>
		/// Replaced on every ShowNoticesEvent, and null until the first one arrives.
		/// </summary>
		private  Queue<INotifyCanCloseView> _noticeViews;

		public NoticesViewModel(IRegionManager regionManager, IEventAggregator eventAggregator)
		{
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;

			SubscribeEvents();
		}

		public bool CanCloseDialog
		{
			get
			{
				return _canClose;
			}
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public bool KeepAlive => false;

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<ShowNoticesEvent>().Subscribe(ShowNoticesEventHandler);
		}

		private void UnsubscribeEvents()
		{
			_eventAggregator.GetEvent<ShowNoticesEvent>().Unsubscribe(ShowNoticesEventHandler);
		}

		private void ShowNoticesEventHandler(IEnumerable<INotifyCanCloseView> views)
		{
			_noticeViews = new Queue<INotifyCanCloseView>(views);

			ShowNextNotice();
		}

		private void ShowNextNotice()
		{
			if (_noticeViews.Any())
			{
				INotifyCanCloseView view = _noticeViews.Dequeue();
				view.GetCanCloseChanged().PropertyChanged += CanCloseChangedViewModel_PropertyChanged;

				// Cleared first so only one notice is in the region at a time.
				_regionManager.ClearRegionSafely("inf:NoticeContentRegion");
				_regionManager.AddToRegion("inf:NoticeContentRegion", view);
			}
			else
			{
				// After the last notice, this instance handles no further batches.
				UnsubscribeEvents();
				CanCloseDialog = true;
			}
		}

		private void CanCloseChangedViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var viewModel = sender as INotifyCanCloseChanged;
			// Any property change runs this check. Only a true CanCloseDialog detaches the handler
			// and advances, so each notifier moves the queue forward once.
			if (viewModel.CanCloseDialog)
			{				
				viewModel.PropertyChanged -= CanCloseChangedViewModel_PropertyChanged;
				ShowNextNotice();
			}
		}
	}
}
