using LANBEREL.Talrefen.DAL;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Talrefen.DAL.QueryObjects;

namespace LANBEREL.Talrefen.Module.EventHandling
{
	internal sealed class RequestActiveModulesForCompanyEventHandler : IPracticesEventHandler<RequestActiveModulesForCompanyEventArgs>
	{
		private ITalrefenUoWService _uowService;
		private ITalrefenDalFacade _dalFacade;

		public RequestActiveModulesForCompanyEventHandler(ITalrefenUoWService uowService, ITalrefenDalFacade dalFacade)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
		}

		/// <summary>
		/// TALREFEN is reported as an active module for a company only when at least one available
		/// connection exists for it; no connection, or only unavailable ones, adds nothing.
		/// </summary>
		public void Handle(RequestActiveModulesForCompanyEventArgs parameter)
		{
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
			{
				if (_dalFacade.Repositories.ConnectionRepository.QueryCount(
					new TalrefenConnectionQueryParam
					{
						CompanyIdentifier = parameter.Company.Identifier,
						IsAvailable = true
					}) > 0)
				{
					parameter.AddModuleInfo(new ModuleReportingInfo(ModuleType.Talrefen, false, false));
				}
			}
		}
	}
}
