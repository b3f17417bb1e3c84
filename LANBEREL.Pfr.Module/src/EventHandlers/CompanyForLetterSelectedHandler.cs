namespace LANBEREL.Pfr.Module.EventHandlers
{
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using LANBEREL.Repository.DAL;
    using LANBEREL.Pfr.DAL;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Prism;
    using LANBEREL.UnitOfWork;

	/// <summary>
	/// Обработчик события, который происходит при выборе компании c письмами ДО ПФР
	/// </summary>
	public class CompanyForLetterSelectedHandler : IPracticesEventHandler<ICompany>
	{
		#region Поля

		/// <summary>
		/// Менеджер регионов
		/// </summary>
    	protected IRegionManager _regionManager;

		/// <summary>
		/// Контейнер CAB
		/// </summary>
		protected IUnityContainer _container;

		/// <summary> Сервис единицы работы </summary>
		protected IPfrUoWService _uowService;

		/// <summary> Фабрика DAL </summary>
		protected IPfrDalFacade _dalFacade;
		
		/// <summary> Окружение модуля </summary>
		protected IPfrModuleEnvironment _moduleEnvironment;

		#endregion

		/// <summary>
		/// Конструктор 
		/// </summary>
		public CompanyForLetterSelectedHandler(IRegionManager regionManager, IUnityContainer container, IPfrUoWService uowService,
            IPfrDalFacade dalFacade, IPfrModuleEnvironment moduleEnvironment)
		{
			_regionManager = regionManager;
			_container = container;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_moduleEnvironment = moduleEnvironment;
		}

		/// <summary>
		/// Обработка события, когда пользователь выбрал дерево связей у себя в дереве компаний
		/// и нажал кнопку "Получение писем"
		/// </summary>
		/// <param name="company">Выбраная в дереве компаний компания</param>
		public void Handle(ICompany company)
		{
			if (company.IsNull())
			{
				return;
			}

            // Stays false if the count query finds no rows, so the letter-type view is not opened.
            var hasConnections = false;
            using (_uowService.GetScope())            
            {
                hasConnections = _dalFacade.Repositories.ConnectionRepository.QueryCount(new PfrConnectionQueryParam
                {
                    CompanyIdentifier = company.Identifier
                }) > 0;
            }
			if (hasConnections)
			{
				// The letter-type view is shown only for companies with at least one connection.
				_regionManager.RequestNavigate("inf:LetterTypesRegion", Constants.ViewNames.PfrLetterTypeView);
			}
			// The company is stored as the reporting company even when it has no connections and
			// no navigation happened.
			_moduleEnvironment.AddParameter(Constants.ModuleEnvironmentParams.ReportingCompany, company);
		}
	}
}
