using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pribevio.DAL;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Carries a filter change of the exchanges list: the exchange query, the navigation path and
    /// the company.
    /// </summary>
    public class CompoundSpecificationFilterArg
    {
        public CompoundSpecificationFilterArg(PribevioExchangeQueryParam query, string navigationPath, ICompany company)
        {
            ExchangesFilterQuery = query;
            NavigationPath = navigationPath;
            Company = company;
        }

        public PribevioExchangeQueryParam? ExchangesFilterQuery { get; set; }

        /// <summary>
        /// True only when an exchange query is set.
        /// </summary>
        public bool ContainsExchangeFilterQuery
        {
            get { return ExchangesFilterQuery != null; }
        }

        public string NavigationPath { get; private set; }

        public ICompany Company { get; private set; }
    }
}
