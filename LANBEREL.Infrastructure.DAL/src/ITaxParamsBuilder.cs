/*
 * Declares a tax params entity builder with a chainable step that binds it to a company.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Infrastructure.DAL
{
    public interface ITaxParamsBuilder : IEntityBuilder<ITaxParams>
    {
        ITaxParamsBuilder ForCompany(ICompany company);
    }
}
