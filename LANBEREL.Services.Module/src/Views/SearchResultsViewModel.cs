using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Constants;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Services.Module.Enums;
using LANBEREL.Services.Module.Events;
using RequestType = LANBEREL.Services.Module.Events.RequestType;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.DictionaryRepository;

namespace LANBEREL.Services.Module.Views
{
	/// <summary>
	/// Вью-модель отображения результатов поиска
	/// </summary>
	public class SearchResultsViewModel : WithCommandsViewModel, ISearchResultsViewModel
	{
		/// <summary>
		/// Флаг, определяющий наличие обработки запроса сервером
		/// </summary>
		private bool _isWaiting;

		/// <summary>
		/// Направление сортировки по ИНН
		/// </summary>
		protected bool _isInnSortAsc;

		/// <summary>
		/// Направление сортировки по ОГРН
		/// </summary>
		protected bool _isOgrnSortAsc;

		/// <summary>
		/// Направление сортировки по наименованию
		/// </summary>
		protected bool _isNameSortAsc;

		/// <summary>
		/// Информация о загрузке документов
		/// </summary>
		private IList<ISearchQueryInfoAdapter> _downloadInfo;

		/// <summary>
		/// Информация о запросах
		/// </summary>
		private ObservableCollection<ISearchQueryInfoAdapter> _info;

		/// <summary>
		/// Подсистема ЕГРЮЛ
		/// </summary>
		private IEgrulSubsystem _subSystem;

		/// <summary>
		/// Фабрика ОГРН
		/// </summary>
		private IOgrnFactory _ogrnFactory;

		/// <summary>
		/// Фабрика ИНН
		/// </summary>
		private IInnFactory _innFactory;

		/// <summary>
		/// Обработчик глобальных событий
		/// </summary>
		private IEventAggregator _eventAggregator;

		/// <summary>
		/// Сервис работы с uow
		/// </summary>
		private IServicesUoWService _uowService;

		/// <summary>
		/// Сервис-локатор репозиториев
		/// </summary>
		private IServicesDalFacade _dalFacade;

		/// <summary>
		/// Помощник приложения для запуска внешнего ПО
		/// </summary>
		private IShellExecuteHelper _externalHelper;

		/// <summary>
		/// Словарь типов юр. лиц
		/// </summary>
		private IXmlDictionary _orgTypesDictionary;
		
		/// <summary>
		/// Элементов на странице
		/// </summary>
		private int _itemsPerPage;

		/// <summary>
		/// Номер текущей страницы
		/// </summary>
		private int _currentPageNumber;

		/// <summary>
		/// Общее количество элементов
		/// </summary>
		private int _totalItemsCount;

		/// <summary>
		/// Ordered extracts are always requested and saved in this one format, so the saved
		/// record's format matches what was downloaded.
		/// </summary>
		private const OrderedStatementFormat statementFormat = OrderedStatementFormat.Pdf;

		public SearchResultsViewModel(IEventAggregator aggreagtor, 
			IEgrulSubsystem subSystem,
			IOgrnFactory factory,
			IInnFactory innFactory,
			IServicesUoWService uowService,
			IServicesDalFacade dalFacade,
			IShellExecuteHelper externalHelper,
			ISerializableDictionaryService dictionariesService)
		{
			_info = new ObservableCollection<ISearchQueryInfoAdapter>();
			_eventAggregator = aggreagtor;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_innFactory = innFactory;
			_externalHelper = externalHelper;
			_subSystem = subSystem;
			_ogrnFactory = factory;
			// The organisation-type dictionary is loaded once here and shared by every adapter
			// built in Map to apply abbreviations to names.
			_orgTypesDictionary = dictionariesService.GetDictionaryByName("OrgTypes.xml");
			// Pages are numbered from 1; UpdateDocumentsPerPage skips (CurrentPageNumber - 1) *
			// ItemsPerPage items, so page 1 skips none.
			_currentPageNumber = 1;
			_itemsPerPage = 10;
			ErrorDialog = new UserDialogRequest();
			ConfigureCommands();
		}

		#region Page proporties
		/// <summary>
		/// Элементов на одной странице
		/// </summary>
		public int ItemsPerPage
		{
			get { return _itemsPerPage; }
			set
			{
				// Changing the page size does not re-slice Info; the new size takes effect on the
				// next page change or result update.
				_itemsPerPage = value;
				RaisePropertyChanged(() => ItemsPerPage);
			}
		}

		/// <summary>
		/// Номер текущей страницы
		/// </summary>
		public int CurrentPageNumber
		{
			get { return _currentPageNumber; }
			set
			{
				// Setting the page rebuilds the visible slice immediately; change notification for
				// this property is raised from inside that rebuild.
				_currentPageNumber = value;
				UpdateDocumentsPerPage();
			}
		}

		/// <summary>
		/// Общее кол-во элементов
		/// </summary>
		public int TotalItemsCount
		{
			get { return _totalItemsCount; }
			set { _totalItemsCount = value; RaisePropertyChanged(() => TotalItemsCount); }
		}
		#endregion

		#region Data properties

		/// <summary>
		/// Отображаемая информация
		/// </summary>
		public ObservableCollection<ISearchQueryInfoAdapter> Info
		{
			get { return _info; }
			set { _info = value; }
		}

		#endregion

		#region State properties

		/// <summary>
		/// Есть ли обрабатываемые сервером запросы, 
		/// данные по которым еще не были получены
		/// </summary>
		public bool IsWaiting
		{
			get { return _isWaiting; }
			private set
			{
				_isWaiting = value;
				RaisePropertyChanged(() => IsWaiting);
			}
		}
		#endregion

		#region Dialog settings

		/// <summary>
		/// Запрос прользовательского диалога
		/// </summary>
		public UserDialogRequest ErrorDialog { get; private set; }

		#endregion

		#region IRegionMemberLifetime

		/// <summary>
		/// Returning true keeps this view model and its loaded results alive when the region
		/// navigates away.
		/// </summary>
		public bool KeepAlive
		{
			get { return true; }
		}

		#endregion

		#region IConfirmNavigationRequest

		/// <summary>
		/// При навигации из представления
		/// </summary>
		/// <param name="navigationContext">Контекст навигации</param>
		/// <param name="continuationCallback">Колбэк для продолжения</param>
		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
		}

		#endregion

		#region INavigationAware

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// Handlers are detached on leaving and reattached on arrival, so events published
			// while the view is inactive are not applied to its results.
			UnSubscribeEvents();
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			SubscribeEvents();
		}
		#endregion

		#region Settings window properties

		/// <summary>
		/// Статус исключения столбца из сервиса
		/// </summary>
		/// <param name="column">Идентификатор столбца</param>
		/// <param name="value">Статус</param>
		private void SetDisableColumn(ServiceColumns column, bool value)
		{
			using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateTransactionScope))
			{
				_dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(column, value);
				scope.Commit();
			}
		}

		/// <summary>
		/// Получить статус исключения столбца
		/// </summary>
		/// <param name="column">Идентификатор столбца</param>
		private bool GetDisableColumn(ServiceColumns column)
		{
			// The getter inverts the repository flag: a column marked disabled reads as hidden
			// (false), so IsShow* means "shown".
			using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateTransactionScope))
				return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(column);
		}

		private bool _isShowSettings;

		public bool IsShowSettings
		{
			get
			{
				return _isShowSettings;
			}
			set
			{
				_isShowSettings = value;
				RaisePropertyChanged(() => IsShowSettings);
			}
		}

		public bool IsShowDate
		{
			get { return GetDisableColumn(ServiceColumns.OrderStatementSearch_Date); }
			set { SetDisableColumn(ServiceColumns.OrderStatementSearch_Date, value); RaisePropertyChanged(() => IsShowDate); }
		}

		public bool IsShowOgrn
		{
			get { return GetDisableColumn(ServiceColumns.OrderStatementSearch_Ogrn); }
			set { SetDisableColumn(ServiceColumns.OrderStatementSearch_Ogrn, value); RaisePropertyChanged(() => IsShowOgrn); }
		}

		public bool IsShowName
		{
			get { return GetDisableColumn(ServiceColumns.OrderStatementSearch_Name); }
			set { SetDisableColumn(ServiceColumns.OrderStatementSearch_Name, value); RaisePropertyChanged(() => IsShowName); }
		}

		public bool IsShowInn
		{
			get { return GetDisableColumn(ServiceColumns.OrderStatementSearch_Inn); }
			set { SetDisableColumn(ServiceColumns.OrderStatementSearch_Inn, value); RaisePropertyChanged(() => IsShowInn); }
		}
		#endregion

		#region Commands

		private void ConfigureCommands()
		{
			_commands["RequestStatement"] = new DelegateCommand<ISearchQueryInfoAdapter>(HandleRequestStatement);
		}
		#endregion

		#region Event subscription

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<EgrulRequestEvent>().Subscribe(OnRequestChange);
			_eventAggregator.GetEvent<EgrulOrderStatementDeleted>().Subscribe(OnOrderStatementDeleted);
			_eventAggregator.GetEvent<EgrulRequestErrorEvent>().Subscribe(OnRequestErrorChange);
		}

		private void UnSubscribeEvents()
		{
			_eventAggregator.GetEvent<EgrulRequestEvent>().Unsubscribe(OnRequestChange);
			_eventAggregator.GetEvent<EgrulOrderStatementDeleted>().Unsubscribe(OnOrderStatementDeleted);
			_eventAggregator.GetEvent<EgrulRequestErrorEvent>().Unsubscribe(OnRequestErrorChange);
		}

		/// <summary>
		/// При удалении реестра
		/// </summary>
		private void OnOrderStatementDeleted(IOgrn ogrn)
		{
			// _downloadInfo is null before the first result and after a new search starts, so With
			// guards the lookup and the method then returns early.
			var result = _downloadInfo.With(i => i.FirstOrDefault(x => (x.Ogrn == ogrn.StringRepresentation)));

			if (!result.IsNotNull())
				return;

			result.Status = OrgInfoStatus.No;
			// Only the matching item's status changes; Info holds the same adapter objects, so the
			// visible row updates through the adapter itself.
			RaisePropertyChanged(() => _downloadInfo);
		}

		/// <summary>
		/// Обработка события изменения состояния запроса
		/// </summary>
		/// <param name="arg">Аргументы события</param>
		private void OnRequestChange(EgrulRequestArg arg)
		{
			switch (arg.Type)
			{
				case RequestType.StartRequest:
					IsWaiting = true;
					//Очищаем данные. Если этого не сделать - анимация результатов "въезжает" слева. При очистки данных - нормально.
					_downloadInfo = null;
					break;
				case RequestType.ResultRequest:
					// Map returns the list of adapters it built, so every enumeration sees the
					// same adapters with their statuses.
					_downloadInfo = Map(arg.Result, arg.RequestCert);
					IsWaiting = false;
					break;
				case RequestType.IndividualResultRequest:
					_downloadInfo = Map(arg.IndividualResult, arg.RequestCert);
					IsWaiting = false;
					break;
				case RequestType.ResultIPRequest:
					_downloadInfo = Map(arg.ResultIP, arg.RequestCert);
					IsWaiting = false;
					break;
			}

			// Runs for every request type; for StartRequest it exits at once because _downloadInfo
			// was just cleared.
			UpdateDocumentsPerPage();
		}

		private void HandleRequestStatement(ISearchQueryInfoAdapter arg)
		{
			arg.GetCommand.Execute(arg);
		}

		private IList<ISearchQueryInfoAdapter> Map(IEnumerable<ISearchQueryOrgInfo> source, X509Certificate2 requestCert)
		{
			// Each row gets its own command that captures the certificate of the search that
			// produced it, so a later extract order is sent with that same certificate.
			var dest = source.Select(e => new SearchQueryInfoAdapter(e, OrgInfoStatus.No, new DelegateCommand<ISearchQueryInfoAdapter>(result => { OnProcess(result, requestCert); })).WithApplyAbbreviations(_orgTypesDictionary)).OfType<ISearchQueryInfoAdapter>().ToList();

			// The adapters are built once, so statuses set here carry over to the caller's list.
			UpdateInfoStatus(dest);

			return dest;
		}

		private IList<ISearchQueryInfoAdapter> Map(IEnumerable<ISearchQueryPersonInfo> source, X509Certificate2 requestCert)
		{
			var dest = source.Select(e => new SearchQueryInfoAdapter(e, OrgInfoStatus.No, new DelegateCommand<ISearchQueryInfoAdapter>(result => { OnProcess(result, requestCert); })).WithApplyAbbreviations(_orgTypesDictionary)).OfType<ISearchQueryInfoAdapter>().ToList();

			UpdateInfoStatus(dest);

			return dest;
		}

		private IList<ISearchQueryInfoAdapter> Map(IEnumerable<ISearchIPInfo> source, X509Certificate2 requestCert)
		{
			var dest = source.Select(e => new SearchQueryInfoAdapter(e, OrgInfoStatus.No, new DelegateCommand<ISearchQueryInfoAdapter>(result => { OnProcess(result, requestCert); })).WithApplyAbbreviations(_orgTypesDictionary)).OfType<ISearchQueryInfoAdapter>().ToList();

			UpdateInfoStatus(dest);

			return dest;
		}

		/// <summary>
		/// Обновление кол-ва документов
		/// </summary>
		private void UpdateDocumentsPerPage()
		{
			if (!_downloadInfo.IsNotNull())
				return;

			// Info is bound to the UI, so it is rebuilt on the dispatcher thread. With 25 items,
			// 10 per page and page 3, Skip(20).Take(10) shows items 21-25 and TotalItemsCount is
			// 25.
			UIThreadDispatcher.Instance.Invoke(() =>
				{
					TotalItemsCount = _downloadInfo.Count();

					Info.Clear();
					Info.AddRange(_downloadInfo.Skip((CurrentPageNumber - 1) * ItemsPerPage).Take(ItemsPerPage));

					RaisePropertyChanged(() => Info);
					RaisePropertyChanged(() => CurrentPageNumber);
				}, DispatcherPriority.Normal);
		}

		/// <summary>
		/// Обновление статусов готовности
		/// </summary>
		/// <param name="adapters">Адаптеры</param>
		private void UpdateInfoStatus(IEnumerable<ISearchQueryInfoAdapter> adapters)
		{
			using (var scope = _uowService.GetScope())
			{
				foreach (var adapter in adapters)
				{
					// When an organisation has several saved extracts, only the newest one decides
					// the Order status and the date shown.
					var availablility = _dalFacade.Repositories.OrderedStatementRepository.Query(new DocumentQueryParam { Ogrn = adapter.Ogrn });
					var statement = availablility.OrderByDescending(o => o.CreationDate).FirstOrDefault();

					if (statement != null)
					{
						adapter.Status = OrgInfoStatus.Order;
						adapter.CreationDate = statement.CreationDate;
					}
				}
			}
		}

		/// <summary>
		/// Метод обработки завершения процессирования адаптера
		/// </summary>
		/// <param name="source">Адаптер при процессинге которого возникло событие</param>
		private void OnProcess(ISearchQueryInfoAdapter source, X509Certificate2 requestCert)
		{
			// The status changes to Process only after the async call has been issued; completion
			// callbacks reset IsWaiting no matter which download finished.
			IsWaiting = true;
			var ogrn = _ogrnFactory.Parce(source.Ogrn);
			_subSystem.DownloadStatementAsync(ogrn, statementFormat, e => OnDownloadCompleted(source, e), requestCert);
			source.Status = OrgInfoStatus.Process;
			source.CreationDate = null;
		}

		/// <summary>
		/// Обработка завершения загрузки документа
		/// </summary>
		/// <param name="source">Адаптер которому принадлежит документ</param>
		/// <param name="data">Загруженный документ</param>
		private void OnDownloadCompleted(ISearchQueryInfoAdapter source, byte[] data)
		{
			IsWaiting = false;
			// IsWaiting is cleared before the null check, so the busy flag drops even when the
			// adapter is missing.
			if (!source.IsNotNull()) return;

			if (data == null)
			{
				UIThreadDispatcher.Instance.Invoke(() =>
					{
						ErrorDialog.Raise(
							"Содержимое документа не передано с сервера. Возможно, обработка запроса завершена с ошибкой.");
						// A failed download removes the row from the full result list; Info is not
						// rebuilt here, so the visible page still shows that row until the next
						// refresh.
						if (_downloadInfo != null)
							_downloadInfo.Remove(source);
					}, DispatcherPriority.Normal);
				return;
			}

			using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateTransactionScope))
			{
				var stmt = _dalFacade.Repositories.OrderedStatementRepository.CreateNew()
					.FormatIs(statementFormat)
					.SetContent(data);
				
				// Sole traders and similar rows may have no INN; the statement is then saved with
				// a null INN rather than trying to parse an empty string.
				if (source.Inn.IsNullEmpty())
					stmt.SetCompanyInfo(source.FullName, null, _ogrnFactory.Parce(source.Ogrn));
				else
					stmt.SetCompanyInfo(source.FullName, _innFactory.Parce(source.Inn), _ogrnFactory.Parce(source.Ogrn));

				// The creation time saved here and the CreationDate set on the adapter below come
				// from two separate DateTime.Now reads.
				_dalFacade.Repositories.OrderedStatementRepository.Save(stmt.CreatedIn(DateTime.Now).Done());

				scope.Commit();
			}

			source.Status = OrgInfoStatus.Order;
			source.CreationDate = DateTime.Now;
			// Published with a null payload; subscribers can only use it as a signal that an
			// extract was saved.
			_eventAggregator.GetEvent<EgrulOrderStatementCompleted>().Publish(null);
		}

		/// <summary>
		/// Обработка события ошибки при запросе
		/// </summary>
		/// <param name="arg">Аргументы события</param>
		private void OnRequestErrorChange(EgrulRequestArg arg)
		{
			// Any request error clears the busy indicator and nothing else; the earlier results
			// remain in _downloadInfo.
			IsWaiting = false;
		}

		#endregion
	}
}
