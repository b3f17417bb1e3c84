/*
 * Fills in the represented person's full name for a company. Inside a unit-of-work scope it finds
 * the company's first connection. Unless that connection is marked as the CEO's, it reads the
 * procuration content of the connection's first route and extracts the representative from it. The
 * name is set only when a representative is found; otherwise the argument is left as it was.
 */
using System.Linq;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    internal class RequestProcurationRepresentedEventHandler : IPracticesEventHandler<RequestProcurationRepresentedEventArg>
    {
        protected readonly ITaxUoWService _uowService;
        protected readonly ITaxDalFacade _dalFacade;
        protected readonly IProcurationService _procurationService;

        public RequestProcurationRepresentedEventHandler(ITaxUoWService uowService, ITaxDalFacade dalFacade, IProcurationService procurationService)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _procurationService = procurationService;
        }

        public void Handle(RequestProcurationRepresentedEventArg parameter)
        {
            using (_uowService.GetScope())
            {
                var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                IConnection connection = connectionRepository.Query(new ConnectionQueryParam
                {
                    CompanyIdentifiers = new[] { parameter.Company.Identifier }
                }).FirstOrDefault();
                if (connection != null)
                {
                    // For a CEO connection the representative stays null and no procuration is
                    // read; for any other connection Routes.First() throws unless at least one
                    // route exists.
                    var representative = connection.IsCeo
                        ? null
                        : Representative.GetRepresentative(_procurationService.GetProcurationContent(connection, connection.Routes.First()));
                    if (representative != null)
                    {
                        parameter.RepresentedFio = new FioEntity(representative.RepresentedFio);
                    }
                }
            }
        }
    }
}
