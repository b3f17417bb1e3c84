/*
 * Matches exchanges in which any related transaction holds a document with the given document's
 * identifier. The Guid is copied at construction, so the document object itself is not kept.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class ForDocumentSpcification : CompositeSpecification<IDocumentExchange>
	{
		Guid identifire;

		public ForDocumentSpcification(IDocument doc)
		{
			this.identifire = doc.Identifier;
		}

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			return candidate.RelatedTransactions.Any(t => t.RelatedDocuments.Any(d => d.Identifier == identifire));
		}
	}
}
