/*
 * Reports whether this module is active for a company. Inside a unit-of-work scope it counts the
 * company's connections marked available, and if any exist it adds one CalviNia module entry to
 * the event argument. A null company returns at once, without opening a scope or querying.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.Repository.Enums;

namespace LANBEREL.CalviNia.Module.EventHandling
{
    internal sealed class RequestActiveModulesForCompanyEventHandler :
        IPracticesEventHandler<RequestActiveModulesForCompanyEventArgs>
    {
        private ICalviNiaUoWService _uowService;

        private ICalviNiaDalFacade _dalFacade;

        public RequestActiveModulesForCompanyEventHandler(ICalviNiaUoWService uowService, ICalviNiaDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void Handle(RequestActiveModulesForCompanyEventArgs parameter)
        {
            if (parameter.Company == null)
                return;
            // The scope is disposed on leaving the block, including when the query throws.
            using (_uowService.GetScope())
            {
                var query = new CalviNiaConnectionQueryParam()
                                {
                                    CompanyIdentifier = parameter.Company.Identifier,
                                    IsAvailable = true
                                };
                var repository = _dalFacade.Repositories.ConnectionRepository;
                // Only existence matters: 1 and 40 matching connections both produce the same
                // single entry.
                if (repository.QueryCount(query) > 0)
                    parameter.AddModuleInfo(new ModuleReportingInfo(ModuleType.CalviNia, false, false));
            }
        }
    }
}
