/*
 * Keeps an observable list of analysis-enabled companies for a tree view and keeps it in step with
 * company changes published elsewhere. The constructor starts a background query for companies
 * that are not archived, available, not representative and analysis-available. A continuation then
 * sorts the result by short name and swaps it into the Companies property on the UI thread. Two
 * event subscriptions later either repeat that full reload or add, replace or remove single
 * companies by Identifier. Both paths change _companies under the shared _syncObject lock, and
 * each change is announced with a Companies property notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FinancialAnalysis.LogicLayer;
using FinancialAnalysis.Module.Factories;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.UnitOfWork;

namespace FinancialAnalysis.Module.Views
{
	internal class CompaniesTreeViewModel : 
        BaseViewModel,
		ICompaniesTreeViewModel
	{
		#region Свойства
		/// <summary>
		/// The setter raises the change notification on every assignment, even when the same
		/// company is assigned again.
		/// </summary>
		private ICompany _selectedCompany;
		public ICompany SelectedCompany
		{
			get { return _selectedCompany; }
			set 
			{
				_selectedCompany = value;
				RaisePropertyChanged(() => SelectedCompany);
			}
		}
		/// <summary>
		/// The full reload and ClearTreeView replace this field with a new instance rather than
		/// editing it, so bindings only see the new list through the Companies notification.
		/// </summary>
		private ObservableCollection<ICompany> _companies;
		public ObservableCollection<ICompany> Companies
		{
			get { return _companies; }
		}
		private IInfrastructureUoWService _uowService;
		private IInfrastructureDalFacade _dalFacade;
		private IErrorsHandlerService _errorsHandlerService;
		private IRegionManager _regionManager;
		private IEventAggregator _eventAggregator;
		/// <summary>
		/// Shared by the load continuation and LoadCompaniesInTree, so a full reload and an
		/// incremental edit never change _companies at the same time.
		/// </summary>
		private object _syncObject = new object();
		#endregion

        #region Конструктор
        public CompaniesTreeViewModel(IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade,
			IErrorsHandlerService errorsHandlerService, ITreeNodesFactory nodesFactory, IRegionManager regionManager,
			IEventAggregator eventAggregator)
		{
			// Сервисы
			_uowService = uowService;
			_dalFacade = dalFacade;
			_errorsHandlerService = errorsHandlerService;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			// An empty list makes Companies non-null before the asynchronous load finishes.
			_companies = new ObservableCollection<ICompany>();
			LoadAllCompaniesInTree();
			SubscribeEvents();
		}
		#endregion

		#region Реализация интерфейса IRegionMemberLifetime

		/// <summary>
		/// Returning true tells Prism to keep this instance in its region when it is deactivated,
		/// so the loaded list survives leaving the view.
		/// </summary>
		public bool KeepAlive
		{
			get { return true; }
		}

		#endregion

		#region Реализация интерфейса INavigationAware

		/// <summary>
		/// Определяет, что данная модель вьюхи может выступать в качестве новой цели навигации
		/// </summary>
		/// <param name="navigationContext"></param>
		/// <returns></returns>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Always true, so Prism navigation reuses this existing instance instead of creating a
			// new one.
			return true;
		}

		/// <summary>
		/// Вызывается при уходе с данной цели навигации
		/// </summary>
		/// <param name="navigationContext"></param>
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// Вызывается при заходе на цель навигации
		/// </summary>
		/// <param name="navigationContext"></param>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Асинхронная загрузка всех доступных компаний
		/// </summary>
		private void LoadAllCompaniesInTree()
		{
			// The query runs on a pool thread inside the function built by the errors handler
			// service, and its result list is passed to the continuation below.
			Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, "LoadAllCompaniesInTree", "Start Task", () =>
			{
				var query = new List<ICompany>();

				// The results are copied into query by AddRange while the Suppress scope is still
				// open.
				using ((_uowService).GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
				{
					ICompaniesRepository companiesRepository = _dalFacade.Repositories.CompaniesRepository;
					var queryParam = new CompanyQueryParam 
										{ 
											IsArchive = false,
											IsAvailable = true,
											IsRepresentative = false
										};
					queryParam.IsAnalysisAvaible = true;
					query.AddRange(companiesRepository.Query(queryParam));
				}
				return query;
			}))
				.ContinueWith(t =>
				{
					// If the load task faulted, t.Result throws inside this wrapped action.
					var shell = _errorsHandlerService.CreateAction(this, "LoadAllCompaniesInTree", "Continue Task", () =>
					{
						lock (_syncObject)
						{
							ClearTreeView();
							// ClearTreeView has already announced an empty list, so listeners see
							// two changes: empty first, then the list sorted by CompanyShortName.
							_companies = new ObservableCollection<ICompany>(t.Result.OrderBy(c => c.CompanyShortName));
							RaisePropertyChanged(() => Companies);
						}
					});
					UIThreadDispatcher.Instance.Invoke(shell);
				});
		}

		/// <summary>
		/// Загружает компании в дерево
		/// </summary>
		/// <param name="companies"></param>
		private void LoadCompaniesInTree(IList<ICompany> companies, WorkMode? workMode)
		{
			// Unlike the full load, this method changes _companies on the calling thread without
			// going through UIThreadDispatcher.
			lock(_syncObject)
			{
				// A null workMode changes nothing, but the Companies notification below is still
				// raised.
				if(workMode.HasValue)
				{
					switch(workMode.Value)
					{
						// Create appends with no duplicate check, so adding an Identifier that is
						// already listed gives two entries.
						case WorkMode.Create:
						{
							// Загружаем всю компании в список
							for (int i = 0; i < companies.Count(); i++)
							{
								_companies.Add(companies[i]);
							}

							break;
						}
						// The replacement goes to the end of the list, so an edited company leaves
						// its short-name position. For example, editing B in [A, B, C] gives [A,
						// C, B].
						case WorkMode.Edit:
						{
							// Загружаем всю компании. Потом удаляем старый экземпляр
							for (int i = 0; i < companies.Count(); i++)
							{
								ICompany old = _companies.FirstOrDefault(c => c.Identifier == companies[i].Identifier);
								// Удаляем
								if (old != null)
								{
									_companies.Remove(old);
								}
								// Вставляем новый
								_companies.Add(companies[i]);
							}

							break;
						}
						// Companies whose Identifier is not in the list are ignored.
						case WorkMode.Delete:
						{
							for (int i = 0; i < companies.Count(); i++)
							{
								ICompany old = _companies.FirstOrDefault(c => c.Identifier == companies[i].Identifier);
								// Удаляем
								if (old != null)
								{
									_companies.Remove(old);
								}
							}

							break;
						}
					}
				}
			     RaisePropertyChanged(() => Companies);
			}
		}

		/// <summary>
		/// Очистка дерева
		/// </summary>
		private void ClearTreeView()
		{
			// A new instance is assigned instead of calling Clear, which is why the property
			// notification is needed.
			_companies = new ObservableCollection<ICompany>();
			RaisePropertyChanged(() => Companies);
		}

	    /// <summary>
	    /// Подписка на события
	    /// </summary>
	    private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<UpdateAnalysisCompaniesAvaibleEvent>().Subscribe(OnAvaibleChanged);
            _eventAggregator.GetEvent<CompanyArchiveStateChangedEvent>().Subscribe(OnArchiveCompanyHandle);
	    }

        /// <summary>
        /// Обработчик, на архивацию компание
        /// </summary>
        /// <param name="company"></param>
        private void OnArchiveCompanyHandle(ICompany company)
        {
            // Companies that are not analysis-available are ignored here, even when they were just
            // archived.
            if(!company.AnalysisAvaible)
            {
                return;
            }
            
            if (company.IsArchive)
            {
                LoadCompaniesInTree(new List<ICompany> { company }, WorkMode.Delete);
            }
            else
            {
                LoadCompaniesInTree(new List<ICompany> { company }, WorkMode.Create);
            }
        }

	    private void OnAvaibleChanged(UpdateAnalysisCompaniesAvaibleEventArg arg)
	    {
            // A null Companies list means a full reload.
            if (arg.Companies == null)
            {
                LoadAllCompaniesInTree();
            }
            else
            {
                // A change is applied only if every company is analysis-available or the mode is
                // Delete. A mixed list with Edit is dropped entirely. An empty list passes All and
                // only raises the notification.
                if (arg.Companies.All(c => c.AnalysisAvaible) || (arg.WorkMode.HasValue && arg.WorkMode.Value == WorkMode.Delete))
                {
                    LoadCompaniesInTree(arg.Companies, arg.WorkMode);
                }
            }
        }

	    #endregion
	}
}
