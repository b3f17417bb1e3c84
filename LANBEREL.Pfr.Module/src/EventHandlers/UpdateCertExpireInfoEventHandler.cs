/*
 * Fills the certificate-expiry data of an event argument for the companies it names. Handle opens
 * a read-only unit-of-work scope and queries connections by those companies' identifiers. It maps
 * each connection into an abonent record with the company INN, the CEO certificates, the
 * connection's registration number and its main department's registration number. The resulting
 * list replaces whatever ExpiryInfo.Pfr held before.
 */
using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    class UpdateCertExpireInfoEventHandler : IPracticesEventHandler<UpdateCertExpireInfoEventArg>
    {
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        public UpdateCertExpireInfoEventHandler(IPfrUoWService uowService, IPfrDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void Handle(UpdateCertExpireInfoEventArg parameter)
        {
            // Read-only scope: nothing is committed, the data is only collected into the event
            // argument.
            using (var scope = _uowService.GetReadonlyScope())
            {
                // The identifiers come in the order of parameter.Companies; a null Companies makes
                // Select throw here.
                var query = new PfrConnectionQueryParam
                {
                    CompanyIdentifiers = parameter.Companies.Select(c => c.Identifier).ToArray()
                };

                // The query runs once here, so the mapping below walks a list instead of querying
                // the repository again, and it still runs inside the scope.
                var certFilterResult = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
                // One entry per found connection. Every entry receives the certificate of the
                // requested company owning that connection.
                parameter.ExpiryInfo.Pfr = certFilterResult.Select(c => new PfrAbonentXml
                {
                    Inn = c.Company.InnString,
                    Certs = parameter.Companies.Where(comp => comp.Identifier == c.Company.Identifier)
                        .Select(comp => new CertXml(comp.CeoCertificate)).ToList(),
                    RegNumber = c.RegistrationNumber,
                    PfrRegNumber = c.MainPfrDepartment.RegistrationNumber
                }).ToList();
            }
        }
    }
}
