/*
 * Takes the companies that are keys of the event's company-module map and asks the connection
 * repository which of them have stored connections. It then records the TALREFEN module for each
 * match, all inside one unit-of-work scope.
 */
namespace LANBEREL.Talrefen.Module.EventHandling
{
    using System.Data;
    using System.Linq;

    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Talrefen.DAL;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Prism;

    /// <summary>
    /// Adds the TALREFEN module to every requested company that has at least one stored connection;
    /// companies without one are left untouched.
    /// </summary>
    internal class RequestCompaniesModulesEventHandler : IPracticesEventHandler<RequestCompaniesModulesEventArg>
    {
        private readonly ITalrefenDalFacade _dalFacade;

        private readonly ITalrefenUoWService _uowService;

        public RequestCompaniesModulesEventHandler(ITalrefenDalFacade dalFacade, ITalrefenUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public void Handle(RequestCompaniesModulesEventArg parameter)
        {
            // Reads uncommitted data and opens no transaction, since nothing here writes; the
            // using block disposes the scope after the loop.
            using (_uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.DoNotCreateTransaction))
            {
                // Only the keys are passed, so an empty map yields no companies and adds no
                // modules.
                foreach (var company in _dalFacade.Repositories.ConnectionRepository.FilterCompaniesByExistConnections(parameter.CompaniesModules.Select(c => c.Key)))
                {
                    parameter.AddModule(company, ModuleType.Talrefen);
                }
            }
        }
    }
}
