/*
 * Fills in a division entity handed to the constructor; each setter writes onto that entity and
 * returns this builder so calls chain.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Builders
{
	public class DivisionBuilder : BaseEntityBuilder<IDivision>, IDivisionBuilder
	{
		public DivisionBuilder(IDivision division) : base(division) { }

		public IDivisionBuilder ForDivisionTitle(string title)
		{
			_entity.DivisionTitle = title;

			return this;
		}

		public IDivisionBuilder ForCompany(ICompany company)
		{
			// Keeps only the company's Identifier as text, filling the field IDivision marks
			// non-null; a null company fails here.
			_entity.RelatedCompanyIdentifier = company.Identifier.ToString();

			return this;
		}
	}
}
