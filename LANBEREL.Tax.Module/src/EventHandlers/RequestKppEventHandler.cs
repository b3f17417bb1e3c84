/*
 * Supplies the KPP requested by an event. Inside a unit-of-work scope it looks up the company's
 * first stored connection and takes the KPP of that connection's main route. When the connection
 * gives none, it falls back to the company's own main KPP. The result is written back into the
 * event argument, and the caller reads it from there.
 */
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    internal class RequestKppEventHandler : IPracticesEventHandler<RequestKppEventArg>
    {
        protected readonly ITaxUoWService _uowService;
        protected readonly ITaxDalFacade _dalFacade;

        public RequestKppEventHandler(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void Handle(RequestKppEventArg parameter)
        {
            parameter.Kpp = GetMainKppFromRoute(parameter.Company);
            // A missing connection, an empty route list or a route with an empty KPP string all
            // land here.
            if (string.IsNullOrEmpty(parameter.Kpp))
            {
                parameter.Kpp = parameter.Company.Codes.MainKpp;
            }
        }

        private string GetMainKppFromRoute(ICompany company)
        {
            if (company == null)
            {
                return null;
            }
            using (_uowService.GetScope())
            {

                ConnectionQueryParam connectionQueryParam = new ConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } };
                IConnection connection = _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).FirstOrDefault();
                if (connection == null)
                {
                    return null;
                }
                var routes = connection.Routes;
                if (routes == null || !connection.Routes.Any())
                {
                    return null;
                }
                // Prefers the route flagged as main and otherwise takes the first: routes [A,
                // B(main)] give B, and routes [A, C] with no main flag give A.
                var route = routes.FirstOrDefault(r => r.IsMain);
                if (route == null)
                {
                    route = routes.First();
                }
                return route.KppString;
            }
        }
    }
}
