/*
 * Declares a company builder: SetRequiredParams returns the builder for chaining, while
 * SetFullName and Empty each hand back an IEntityBuilder of ICompany.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Infrastructure.DAL
{
    public interface ICompanyBuilder
    {
        ICompanyBuilder SetRequiredParams(string innString, string ogrnString);
        IEntityBuilder<ICompany> SetFullName(string companyFullName);
        IEntityBuilder<ICompany> Empty();
    }
}
