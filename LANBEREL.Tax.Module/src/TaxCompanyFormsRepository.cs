/*
 * Lists the report forms a company may create for a given year. It learns the company's taxation
 * system by publishing an event and then filters the schema facade's creatable forms by the
 * company's taxpayer type and that system.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;


namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// Представляет реализацию репозитория форм организаций.
    /// </summary>
    class TaxCompanyFormsRepository : ITaxCompanyFormsRepository
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;
        private readonly IFormSchemasFacade _schemasFacade;

        #endregion Fields

        public TaxCompanyFormsRepository(IEventAggregator eventAggregator, IFormSchemasFacade schemasFacade)
        {
            _eventAggregator = eventAggregator;
            _schemasFacade = schemasFacade;
        }

        #region ITaxCompanyFormsRepository Members

        public IEnumerable<IReportingInfo> GetInfosForCreatingByCompany(ICompany company, int? year)
        {
            var taxSystemTypeArg = new RequestTaxationSystemArg(company);
            // The reply comes back through the argument object: TaxationSystem is read right after
            // Publish returns, so a subscriber must set it during the call.
            _eventAggregator.GetEvent<RequestTaxationSystemEvent>().Publish(taxSystemTypeArg);

            var taxationSystem = taxSystemTypeArg.TaxationSystem;
            // ToArray runs the filter once, so the caller gets a fixed array rather than a query
            // that re-reads the facade.
            var infos = _schemasFacade.GetAllInfosForCreating(year).Where(r => r.IsSuitableFor(company.TaxpayerType, taxationSystem)).ToArray();

            return infos;
        }

        #endregion
    }
}
