/*
 * Exposes USN transition queries as a thin facade. Company lookups are forwarded to
 * UsnInfoFactory, and the eligibility verdict for an already filled indicator table is forwarded
 * to ПереходНаУСН. Both dependencies come in through the constructor and are its only state.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.USN
{
    public class UsnTransitionService : IUsnTransitionService 
    {
        private ПереходНаУСН _переходНаУСН;
        private UsnInfoFactory _factory;

        public UsnTransitionService(ПереходНаУСН переходНаУСН, UsnInfoFactory factory)
        {
            _переходНаУСН = переходНаУСН;
            _factory = factory;
        }

        public IUsnTransitionInfoForCompany GetTransitionInfoForCompany(ICompany company, int year)
        {
            return _factory.GetTransitionInfoForCompany(company, year);
        }

        public ИВозможностьПереходаНаУСН ВозможностьПереходаПоПоказателю(ИПоказателиПереходаНаУСН показатель)
        {
            return _переходНаУСН.ВозможностьПереходаПоПоказателю(показатель);
        }
    }
}
