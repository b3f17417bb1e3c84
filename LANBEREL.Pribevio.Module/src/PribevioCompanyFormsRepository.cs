/*
 * Lists the report forms a company can create, filtered by the company's taxpayer type and tax
 * setup. It publishes a request event carrying the company and then reads the taxation system and
 * other taxes from the event argument. Only the form infos that TaxSystemsHelper judges suitable
 * are kept.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Entities;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Pribevio.Module
{
    class PribevioCompanyFormsRepository : IPribevioCompanyFormsRepository
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPribevioFormInfoRepository _formInfoRepository;

        public PribevioCompanyFormsRepository(IEventAggregator eventAggregator, IPribevioFormInfoRepository formInfoRepository)
        {
            _eventAggregator = eventAggregator;
            _formInfoRepository = formInfoRepository;
        }

        public IEnumerable<IReportingInfo> GetInfosForCreatingByCompany(ICompany company)
        {
            // Publish must finish before filtering, because the filter reads the values
            // subscribers set on arg; if no subscriber fills them, the filter sees whatever the
            // argument holds by default.
            var arg = new RequestTaxationSystemArg(company);
            _eventAggregator.GetEvent<RequestTaxationSystemEvent>().Publish(arg);

            // ToArray evaluates the filter now, so the result does not change with later changes
            // to arg or to the repository.
            return _formInfoRepository.GetAllInfosForCreating()
                .Where(r => LANBEREL.Infrastructure.Interface.Utility.TaxSystemsHelper.IsSuitableFor(
                    info: r,
                    taxpayerType: company.TaxpayerType,
                    taxationSystem: arg.TaxationSystem,
                    otherTaxes: arg.OtherTaxes))
                .ToArray();
        }
    }
}
