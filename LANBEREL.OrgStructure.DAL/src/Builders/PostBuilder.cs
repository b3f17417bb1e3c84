/*
 * Fills in a post entity given to the constructor; each method writes onto it and returns this
 * builder so setters chain.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Builders
{
	public class PostBuilder : BaseEntityBuilder<IPost>, IPostBuilder
	{
		public PostBuilder(IPost post) : base(post) { }

		public IPostBuilder ForPostTitle(string title)
		{
			_entity.PostTitle = title;

			return this;
		}

		public IPostBuilder ForCompany(ICompany company)
		{
			// Stores the company's Identifier as a string in the field IPost marks non-null; a
			// null company throws here.
			_entity.RelatedCompanyIdentifier = company.Identifier.ToString();

			return this;
		}
	}
}
