using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// TaxParams builder
    /// </summary>
    public class TaxParamsBuilder : BaseEntityBuilder<ITaxParams>, ITaxParamsBuilder
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="taxParams"></param>
        public TaxParamsBuilder(ITaxParams taxParams) : base(taxParams)
        {
        }

        /// <summary>
        /// Для компании устанавливает идентификатор компании
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public ITaxParamsBuilder ForCompany(ICompany company)
        {
            // A null company leaves CompanyIdentifier untouched rather than clearing it, so a
            // value set earlier survives this call.
            if (company != null)
                _entity.CompanyIdentifier = company.Identifier;
            return this;
        }
    }
}
