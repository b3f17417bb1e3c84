/*
 * Builds the ЕНВД indicator set for a company and year through the shared InfoFactory flow. The
 * base calls the protected FillInfo with a connection; this creates ПоказателиПримененияЕНВД,
 * counts average staff from accepted tax documents and fixes the yes/no criteria. Failures become
 * a result carrying the exception message through GetError.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    // Создает экземпляр класса компания со счетом
    public class EnvdInfoFactory : InfoFactory<IEnvdApplicabilityForCompany>
    {
        public EnvdInfoFactory(ITaxDalFacade dalFacade, ITaxUoWService uowService, ДефляторыЕНВД дефляторы)
            : base(dalFacade, uowService,дефляторы)
        {
        }

        public IEnvdApplicabilityForCompany GetnvdApplacabilityForCompany(ICompany company, int year)
        {
            return GetInfoForCompany(company, year);
        }

        private IEnvdApplicabilityForCompany FillInfo(IConnection connection, ИПоказателиПримененияЕНВД показатель)
        {

            // Selects only accepted documents linked to this connection for the indicator's year,
            // newest first, and hands them to NO_SRCHIS_Calculation for the average staff count.
            var knParams = new TaxDocumentQueryParam
                               {
                                   RelatedConnectionsIdentifiers =
                                       new List<string> { connection.Identifier.ToString() },
                                   Year = показатель.Год,
                                   OrderByCreationDate = OrderBy.Desc,
                                   AcceptState = DocumentAcceptState.Accepted
                               };

            //Заполняем поля
            показатель.СредЧислРаботников = NO_SRCHIS_Calculation(knParams);
            // These two criteria are set to false here, not read from any document.
            показатель.ПредоставляетАрендуАЗС = false;
            показатель.СовместнаяДеятельность = false;

            // ЮЛ
            if (показатель.Компания.TaxpayerType == TaxpayerTypeEnum.Organization)
            {
                // Organizations must have both values set, because ПрименениеЕНВД throws
                // ArgumentException when either is empty; other taxpayer types skip these fields.
                показатель.КрупнейшийНалогоплательщик = false;
                показатель.ДоляУчастияДругихОрганизаций25 = false;
            }
            return new EnvdApplicabilityForCompany(показатель);
        }
            
        protected override IEnvdApplicabilityForCompany FillInfo(ICompany company, IConnection connection, int year)
        {
            var result = new ПоказателиПримененияЕНВД(company, year);
            return FillInfo(connection, result);
        }

        /// <summary>
        /// Only the exception message is kept, as the single error entry.
        /// </summary>
        protected override IEnvdApplicabilityForCompany GetError(ICompany company, Exception ex)
        {
            return new EnvdApplicabilityForCompany(company, new[] { ex.Message });
        }
    }
}
