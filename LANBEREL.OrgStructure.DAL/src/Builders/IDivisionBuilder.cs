/*
 * Declares chainable division setters, so calls like ForDivisionTitle(t).ForCompany(c) return the
 * same builder.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.OrgStructure.DAL.Builders
{
	public interface IDivisionBuilder : IEntityBuilder<IDivision>
	{
		IDivisionBuilder ForDivisionTitle(string title);
		IDivisionBuilder ForCompany(ICompany company);
	}
}
