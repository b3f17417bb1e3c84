/*
 * Adds to a company's sent-package count. Inside a unit-of-work scope it collects the identifiers
 * of all the company's connections. It then counts the outgoing top-level documents linked to them
 * that are neither dirty nor ready to send.
 */
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    internal class RequestSendedPackagesEventHandler : IPracticesEventHandler<RequestSendedPackagesEventArg>
    {
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;

        public RequestSendedPackagesEventHandler(ITaxDalFacade dalFacade, ITaxUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public void Handle(RequestSendedPackagesEventArg parameter)
        {
            using (_uowService.GetScope())
            {
                var connections = _dalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(new ConnectionQueryParam
                {
                    CompanyIdentifier = parameter.Company.Identifier
                });
                // Identifiers are turned into strings because the document query matches related
                // connections by string.
                var relatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList();
                // The count is added rather than assigned, so a value already in the argument is
                // kept; for example, 4 already held plus 6 matching documents gives 10.
                parameter.SendedCount += _dalFacade.Repositories.DocumentRepository.QueryCount(new TaxDocumentQueryParam
                {
                    RelatedConnectionsIdentifiers = relatedConnectionsIdentifiers,
                    Direction = Direction.Outgoing,
                    IsDirty = false,
                    IsReadyToSend = false,
                    IsTopDocument = true
                });
            }
        }
    }
}
