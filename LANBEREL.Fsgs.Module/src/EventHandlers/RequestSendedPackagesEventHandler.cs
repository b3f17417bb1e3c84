/*
 * Counts the sent report and respondent-letter exchanges for the requested company and the
 * available companies it represents, adding the result to SendedCount. Company identifiers are
 * first resolved to connection identifiers, and those are then counted against exchanges. Both
 * steps query in batches of at most 2000 identifiers inside one unit-of-work scope.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    /// <summary>
    /// Counts sent report and letter exchanges for a company and for the companies it
    /// represents among those available to the current user.
    /// </summary>
    class RequestSendedPackagesEventHandler : IPracticesEventHandler<RequestSendedPackagesEventArg>
    {
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IApplicationState _appState;

        public RequestSendedPackagesEventHandler(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IApplicationState appState)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _appState = appState;
        }

        #region Implementation of IPracticesEventHandler<RequestSendedPackagesEventArg>

        public void Handle(RequestSendedPackagesEventArg parameter)
        {
            // Inside this scope, the Union below puts the company itself first and drops
            // duplicates, so the id list is never empty and the first loop always has work.
            using (_uowService.GetScope())
            {
                //выбрать все подключения сотрудника и через представителя
                var allCompaniesId = (new[] {parameter.Company.Identifier}).Union(
                    _appState.CompaniesAvailableForCurrentUser.Where(c => c.RepresentedBy != null && c.RepresentedBy.Identifier == parameter.Company.Identifier).
                    Select(c => c.Identifier)).ToArray();
                List<string> connectionIdentifiers = new List<string>();
                int skip = 0;
                // Batches keep each query's identifier list to at most 2000 entries. For 4500 ids,
                // skip goes 0, 2000, 4000, 4500, and the loop stops after three queries.
                int take = 2000;
                do
                {
                    var companiesPart = allCompaniesId.Skip(skip).Take(take);
                    FsgsConnectionQueryParam connectionParam = new FsgsConnectionQueryParam()
                    {
                        CompanyIdentifiers = companiesPart.ToArray()
                    };
                    connectionIdentifiers.AddRange(_dalFacade.Repositories.ConnectionRepository.Query(connectionParam).Select(c => c.Identifier.ToString()).ToList());
                    // Skip advances by the real batch size, so the short final batch ends the
                    // loop.
                    skip = skip + companiesPart.Count();
                } while (skip < allCompaniesId.Count());

                //выбрать документы с этими подключениями
                int connectionsSkip = 0;
                int connectionsTake = 2000;
                // A do-while runs once even with no connections, issuing a single count with an
                // empty identifier list.
                do
                {
                    var identifiersPart = connectionIdentifiers.Skip(connectionsSkip).Take(connectionsTake);
                    FsgsExchangeQueryParam param = new FsgsExchangeQueryParam()
                    {
                        RelatedConnectionsIdentifiers = identifiersPart.ToList(),
                        Types = new List<ExchangeType>() {ExchangeType.Report, ExchangeType.RespondentLetter}
                    };
                    // Counts are added to whatever SendedCount already holds, so each batch sums
                    // into the same total.
                    parameter.SendedCount += _dalFacade.Repositories.ExchangeRepository.QueryCount(param);
                    connectionsSkip = connectionsSkip + identifiersPart.Count();
                } while (connectionsSkip < connectionIdentifiers.Count);
            }
        }

        #endregion
    }
}
