/*
 * Loads paged news from the update service into NewsItems and tracks which part is shown: not-read
 * or read. The constructor calls SetSelectedPart, which fetches the first page of not-read items
 * and switches to the read part when there are none. After that, setting SelectedPart or
 * CurrentPageNumber refetches through GetNewsForPage. Both fetch paths read the stored last-news
 * date, and fetching not-read items moves that date to now and publishes a change event.
 * Collection changes go through the dispatcher service, while the service calls run inside the
 * work passed to RunBusy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.Misc;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Infrastructure.Module.Views
{
	internal class NewsViewModel : DelayBusyViewModel, INewsViewModel
	{
		protected readonly IWcfFactory _wcfFactory;
		protected readonly IApplicationSettingsService _appSettings;
		protected readonly IEventAggregator _eventAggregator;
		protected readonly ILoggerFacade _logger;
		private readonly IDispatcherService _dispatcherService;
		private int _currentPageNumber;
		private int _totalItemsCount;
		private int _itemsPerPage;
		/// <summary>
		/// Starts on the not-read part, and assigning the field here does not trigger the fetch
		/// that the property setter runs.
		/// </summary>
		protected NewsPart _selectedPart = NewsPart.NotReaded;

		public ObservableCollection<NewsAdapter> NewsItems { get; } = new ObservableCollection<NewsAdapter>();

		public NewsViewModel(IWcfFactory wcfFactory,
			IApplicationSettingsService appSettings,
			IEventAggregator eventAggregator,
			ILoggerFacade logger,
			IDispatcherService dispatcherService)
		{
			_wcfFactory = wcfFactory;
			_appSettings = appSettings;
			_eventAggregator = eventAggregator;
			_logger = logger;
			_dispatcherService = dispatcherService;
			_currentPageNumber = 1;
			// Set before SetSelectedPart runs, because the first request uses it as its page size.
			ItemsPerPage = 10;
			ConfigureCommands();
			SetSelectedPart();
		}

		/// <summary>
		/// Every assignment refetches, even when the value is unchanged, and this setter raises no
		/// change notification itself.
		/// </summary>
		public NewsPart SelectedPart
		{
			get
			{
				return _selectedPart;
			}
			set
			{
				_selectedPart = value;
				GetNewsForPage();
			}
		}

		public bool KeepAlive => false;
		public bool CanCloseDialog { get; protected set; }

		/// <summary>
		/// Setting a page clears and refetches before notifying. Pages start at 1, as the skip
		/// calculation in GetNewsForPage assumes.
		/// </summary>
		public int CurrentPageNumber
		{
			get
			{
				return _currentPageNumber;
			}
			set
			{
				_currentPageNumber = value;
				GetNewsForPage();
				RaisePropertyChanged(() => CurrentPageNumber);
			}
		}

		public int TotalItemsCount
		{
			get
			{
				return _totalItemsCount;
			}
			// Raises PropertyChanged only when the count actually differs.
			private set
			{
				if (_totalItemsCount == value)
					return;
				
				_totalItemsCount = value;
				RaisePropertyChanged(() => TotalItemsCount);
			}
		}

		public int ItemsPerPage
		{
			get
			{
				return _itemsPerPage;
			}
			set
			{
				_itemsPerPage = value;
				RaisePropertyChanged(() => ItemsPerPage);
			}
		}

		private void ConfigureCommands()
		{
			Commands["CloseCommand"] = new DelegateCommand(CloseHandler);
		}

		/// <summary>
		/// Lets the hosting dialog know through CanCloseDialog that it may close.
		/// </summary>
		private void CloseHandler()
		{
			CanCloseDialog = true;
			RaisePropertyChanged(() => CanCloseDialog);
		}

		private void GetNewsForPage()
		{
			// Cleared first so items of the previous page are not mixed with the new page.
			_dispatcherService.ExecuteInUIThread(() => NewsItems.Clear());
			int takeCount = ItemsPerPage;
			// Page 3 with 10 items per page gives skipCount 20 and takeCount 10. Page 1 gives
			// skipCount 0.
			int skipCount = (CurrentPageNumber - 1)*ItemsPerPage;

			RunBusy(() =>
			{
				try
				{
					NewsInfo newsInfo;
					DateTime lastNewsDate = _appSettings.GetSetting<DateTime>("inf:LastNewsDate");
					using (var proxy = _wcfFactory.CreateUpdateServiceProxy())
					{
						switch (SelectedPart)
						{
							case NewsPart.NotReaded:
								newsInfo = proxy.Proxy.WhatNewByDatePaged("SPS.Client4.News", lastNewsDate, skipCount, takeCount, null);
								// Moves the stored date to now right after this fetch, so the next
								// not-read request only returns items after this moment.
								UpdateNotReadetNewsDate();
								break;

							case NewsPart.Readed:
								// Read items are requested from DateTime.MinValue, with the stored
								// date passed as the last argument where the not-read request
								// passes null.
								newsInfo = proxy.Proxy.WhatNewByDatePaged("SPS.Client4.News", DateTime.MinValue, skipCount, takeCount,
									lastNewsDate);
								break;

							default:
								throw new Exception("Неизвестная страница " + SelectedPart);
						}
					}

					_dispatcherService.ExecuteInUIThread(() =>
					{
						NewsItems.AddRange(newsInfo.NewsItems.Select(n => new NewsAdapter(n)).Cast<NewsAdapter>());
						// An empty result gets a single placeholder adapter, so the list is never
						// left blank.
						if (NewsItems.Count() < 1)
							NewsItems.Add(new NewsAdapter("", "Новостей нет"));
					});

					// Assigned outside the dispatcher call, and the setter notifies only when the
					// total changes.
					TotalItemsCount = newsInfo.TotalCount;
				}
				catch (Exception ex)
				{
					_dispatcherService.ExecuteInUIThread(() =>
					{
						// A failure appears as one list item whose text is wrapped in error tags.
						// The full exception message is also logged at low priority.
						NewsItems.Add(
							new NewsAdapter("",
								String.Format("{0} Ошибка получения новостей: {1}{2}", "<error>", ex.Message,
									"</error>")));

						_logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
					});
				}

				RaisePropertyChanged(() => NewsItems);

				_dispatcherService.ExecuteInUIThread(() =>
				{
					// Makes WPF re-evaluate command CanExecute states after the list changes.
					CommandManager.InvalidateRequerySuggested();
				});
			});
		}

		protected void SetSelectedPart()
		{
			RunBusy(() =>
			{
				try
				{
					NewsInfo _NotReadedNewsInfo = null;

					DateTime lastNewsDate = _appSettings.GetSetting<DateTime>("inf:LastNewsDate");
					using (var proxy = _wcfFactory.CreateUpdateServiceProxy())
					{
						// Requests the first page of items newer than the stored date, using the
						// current page size.
						_NotReadedNewsInfo = proxy.Proxy.WhatNewByDatePaged("SPS.Client4.News", lastNewsDate, 0, ItemsPerPage, null);

						if (_NotReadedNewsInfo.TotalCount < 1)
						{
							// When nothing is unread, the switch goes through the property setter,
							// which itself clears the list and fetches the read items.
							SelectedPart = NewsPart.Readed;
							RaisePropertyChanged(() => SelectedPart);
						}
					}

					if (_NotReadedNewsInfo != null && _NotReadedNewsInfo.TotalCount > 0)
					{
						// The date is advanced and the event published only when unread items
						// exist.
						UpdateNotReadetNewsDate();
						_dispatcherService.ExecuteInUIThread(() =>
						{
							NewsItems.AddRange(_NotReadedNewsInfo.NewsItems.Select(n => new NewsAdapter(n)).Cast<NewsAdapter>());
						});
					}
				}
				catch (Exception ex)
				{
					_dispatcherService.ExecuteInUIThread(() => NewsItems.Add(new NewsAdapter("", $@"<error> Ошибка получения новостей: {ex.Message}</error>"))
				);
					_logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
				}

				RaisePropertyChanged(() => NewsItems);
			});
		}

		private void UpdateNotReadetNewsDate()
		{
			// The new date is taken in UTC, and subscribers are notified only after the setting is
			// saved.
			_appSettings.SaveSetting<DateTime>("inf:LastNewsDate", DateTime.UtcNow);

			_eventAggregator.GetEvent<NotReadedNewsChangedEvent>().Publish(0);
		}
	}
}
