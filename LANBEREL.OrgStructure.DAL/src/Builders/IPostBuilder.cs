/*
 * Declares chainable setters for a post's title and owning company, each returning the builder for
 * further calls.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.OrgStructure.DAL.Builders
{
	public interface IPostBuilder : IEntityBuilder<IPost>
	{
		IPostBuilder ForPostTitle(string title);
		IPostBuilder ForCompany(ICompany company);
	}
}
