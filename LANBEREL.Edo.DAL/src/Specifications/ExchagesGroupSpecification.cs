/*
 * Matches document exchanges whose GroupExchangeIdentifier equals the given string by ordinal,
 * case-sensitive comparison. A null identifier matches exchanges whose group identifier is also
 * null.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class ExchagesGroupSpecification : CompositeSpecification<IDocumentExchange>
	{
		private string _groupExchangeIdentifier;

		public ExchagesGroupSpecification(string groupExchangeIdentifier)
		{
			_groupExchangeIdentifier = groupExchangeIdentifier;
		}

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			return candidate.GroupExchangeIdentifier == _groupExchangeIdentifier;
		}
	}
}
