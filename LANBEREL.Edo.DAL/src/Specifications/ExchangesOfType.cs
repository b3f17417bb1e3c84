/*
 * Matches document exchanges whose Type equals the exchange type given at construction. It is a
 * plain type filter that looks at no transactions or documents.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class ExchangesOfType : CompositeSpecification<IDocumentExchange>
	{
		private DocumentExchangeType _type;

		public ExchangesOfType(DocumentExchangeType type)
		{
			_type = type;
		}
		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			return candidate.Type == _type;
		}
	}
}
