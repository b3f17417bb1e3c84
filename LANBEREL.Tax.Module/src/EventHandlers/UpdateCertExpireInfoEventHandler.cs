/*
 * Builds certificate-expiry data for the tax side. Within a read-only unit-of-work scope it loads
 * the connections of all requested companies. Each connection becomes an abonent entry holding the
 * company's INN, the matching certificates and one entry per route.
 */
using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    internal class UpdateCertExpireInfoEventHandler : IPracticesEventHandler<UpdateCertExpireInfoEventArg>
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        public UpdateCertExpireInfoEventHandler(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void Handle(UpdateCertExpireInfoEventArg parameter)
        {
            using (_uowService.GetReadonlyScope())
            {
                // Every connection is given the certificate of its own requested company.
                ConnectionQueryParam queryParam = new ConnectionQueryParam { CompanyIdentifiers = parameter.Companies.Select(c => c.Identifier).ToArray() };
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(queryParam).ToList();
                // Tax codes parse as integers, with 0 for an empty code, and the connection's
                // one-window code overrides the route's code as the target. With one-window "7700"
                // and route "7701", TaxCode is 7701 and TargetTaxCode is 7700; with no one-window
                // code, both are 7701. A non-numeric code makes int.Parse throw.
                parameter.ExpiryInfo.Tax = connections.Select(c => new TaxAbonentXml()
                {
                    Inn = c.Company.InnString,
                    Certs = parameter.Companies.Where(comp => comp.Identifier == c.Company.Identifier)
                        .Select(comp => new CertXml(comp.CeoCertificate)).ToList(),
                    Routes = c.Routes.Select(r => new TaxRouteXml()
                    {
                        Kpp = r.KppString,
                        TaxCode = !string.IsNullOrEmpty(r.TaxCode) ? int.Parse(r.TaxCode) : 0,
                        TargetTaxCode = !string.IsNullOrEmpty(c.OneWindowTaxCode) ? int.Parse(c.OneWindowTaxCode) : (!string.IsNullOrEmpty(r.TaxCode) ? int.Parse(r.TaxCode) : 0)
                    }
                    ).ToList()

                }).ToList();
            }
        }
    }
}
