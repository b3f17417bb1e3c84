/*
 * Exposes the three ЕНВД steps through one service: fetch a company's indicators for a year, judge
 * applicability from them, then compute ЕНВД from that judgement. It keeps no state of its own and
 * passes each call to the matching injected helper.
 */
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    public class EnvdApplicabilityService : IEnvdApplicabilityService
    {
        private EnvdInfoFactory _infoFactory;
        private ПрименениеЕНВД _применениеЕНВД;
        private ПостроительРасчетаЕНВД _построительЕНВД;

        public EnvdApplicabilityService(EnvdInfoFactory infoFactory, ПрименениеЕНВД применениеЕНВД, ПостроительРасчетаЕНВД построительЕНВД)
        {
            _infoFactory = infoFactory;
            _применениеЕНВД = применениеЕНВД;
            _построительЕНВД = построительЕНВД;
        }

        // Получить информацию по применению ЕНВД
        public IEnvdApplicabilityForCompany GetEnvdApplacabilityForCompany(ICompany company, int year)
        {
            // The factory returns an error-carrying result rather than throwing when it builds the
            // result through GetError.
            return _infoFactory.GetnvdApplacabilityForCompany(company, year);
        }

        // Вычисляет возможность применения ЕНВД по одному из  параметров
        public ИВозможностьПримененияЕНВД ВозможностьПрмененияПоПоказателю(ИПоказателиПримененияЕНВД показатель)
        {
            return _применениеЕНВД.ВозможностьПереходаПоПоказателю(показатель);
        }

        /// <summary>
        /// Expects the outcome of ВозможностьПрмененияПоПоказателю as input, so that call comes
        /// first.
        /// </summary>
        public ИРасчетЕНВД РасчитатьЕНВД(ИВозможностьПримененияЕНВД возможность)
        {
            return _построительЕНВД.РасчитатьЕНВД(возможность);
        }
    }
}
