/*
 * Answers an abonent-identifier request by opening a unit-of-work scope, finding the company's
 * first stored connection and copying its Order693Guid into the event argument.
 */
using System.Linq;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    internal class RequestSOSAbonentIdentifierEventHandler : IPracticesEventHandler<RequestSOSAbonentIdentifierEventArg>
    {
        protected readonly ITaxUoWService _uowService;
        protected readonly ITaxDalFacade _dalFacade;

        public RequestSOSAbonentIdentifierEventHandler(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void Handle(RequestSOSAbonentIdentifierEventArg parameter)
        {
            using (_uowService.GetScope())
            {
                var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                ConnectionQueryParam queryParam = new ConnectionQueryParam { CompanyIdentifiers = new[] { parameter.Company.Identifier } };
                IConnection connection = connectionRepository.Query(queryParam).FirstOrDefault();
                // With no connection the identifier is not assigned, so whatever the argument
                // already held remains.
                if (connection != null)
                {
                    parameter.AbonentIdentifier = connection.Order693Guid;
                }
            }
        }
    }
}
