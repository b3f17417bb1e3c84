/*
 * Answers which of the requested companies use this module. The company keys of the request go to
 * the connection repository, and each company id it returns is marked in the request with
 * ModuleType.Fsgs.
 */
using System.Linq;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
	internal class RequestCompaniesModulesEventHandler : IPracticesEventHandler<RequestCompaniesModulesEventArg>
	{
		private readonly IFsgsDalFacade _dalFacade;
		
		private readonly IFsgsUoWService _uowService;

		public RequestCompaniesModulesEventHandler(IFsgsDalFacade dalFacade, IFsgsUoWService uowService)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
		}

		public void Handle(RequestCompaniesModulesEventArg parameter)
		{
			// The scope only reads and is never committed; ReadUncommitted lets the lookup run
			// without waiting on rows locked by other transactions, at the cost of possibly seeing
			// uncommitted data.
			using (var scope = _uowService.GetScope(isolationLevel: System.Data.IsolationLevel.ReadUncommitted))
			{
				var availableCompanies = _dalFacade.Repositories.ConnectionRepository.FilterCompaniesByExistConnections(parameter.CompaniesModules.Select(c => c.Key));
				
				foreach (var companyId in availableCompanies)
				{
					parameter.AddModule(companyId, ModuleType.Fsgs);
				}
			}
		}
	}
}
