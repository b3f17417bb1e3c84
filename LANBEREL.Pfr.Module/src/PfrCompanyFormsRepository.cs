/*
 * Lists the report forms that can be created for a company. It first asks for the company's
 * taxation system and other taxes by publishing an event. It then filters every creatable form by
 * the company's taxpayer type together with those answers.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using Microsoft.Practices.Prism.Events;
using System.Linq;
using System.Collections.Generic;

namespace LANBEREL.Pfr.Module {
    /// <summary>
    /// Имплементация репозитория бланков отчетов для организации
    /// </summary>
    internal class PfrCompanyFormsRepository : IPfrCompanyFormsRepository {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPfrFormInfoRepository _formInfoRepository;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="eventAggregator">Преобразователь событий</param>
        /// <param name="formInfoRepository">Репозиторий бланков отчетов ПФР</param>
        public PfrCompanyFormsRepository(IEventAggregator eventAggregator, IPfrFormInfoRepository formInfoRepository) {
            _eventAggregator = eventAggregator;
            _formInfoRepository = formInfoRepository;
        }

        /// <summary>
        /// Получить бланки, которые можно создать для организации
        /// </summary>
        /// <param name="company">Организация</param>
        /// <returns>Бланки отчетов, которые можно создать для организации</returns>
        public IEnumerable<IPfrReportingInfo> GetInfosForCreatingByCompany(ICompany company) {
            var taxationSystemArg = new RequestTaxationSystemArg(company);
            // The taxation values are read from the same argument object right after Publish, so a
            // subscriber must fill them during the call. Otherwise the filter gets whatever the
            // argument holds after publishing.
            _eventAggregator.GetEvent<RequestTaxationSystemEvent>().Publish(taxationSystemArg);
            return _formInfoRepository
                .GetAllInfosForCreating()
                .Where(r => r.IsSuitableFor(company.TaxpayerType, taxationSystemArg.TaxationSystem, taxationSystemArg.OtherTaxes))
                .ToArray();
        }
    }
}
