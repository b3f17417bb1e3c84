/*
 * Specification that matches exchanges where some document in some related transaction refers to
 * the message given at construction.
 */
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Specifications;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class ByMessageSpecification : CompositeSpecification<IDocumentExchange>
    {
        private IMessage _message;

        public ByMessageSpecification(IMessage message)
        {
            _message = message;
        }

        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            // The message's Identifier is read on each call, so _message must stay non-null.
            return candidate.RelatedTransactions.Any(t => t.RelatedDocuments.Any(e=>e.RelatedMessageIdentifier==_message.Identifier));
        }
    }
}
