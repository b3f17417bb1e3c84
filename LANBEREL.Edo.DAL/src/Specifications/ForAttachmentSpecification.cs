/*
 * Matches exchanges where any document of any related transaction has an attachment with the given
 * attachment's Identifier. The attachment object is held, and its Identifier is read during
 * evaluation rather than copied at construction.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Edo.DAL.Entities;
using System.Linq;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class ForAttachmentSpecification : CompositeSpecification<IDocumentExchange>
    {
        IAttachment attach;

        public ForAttachmentSpecification(IAttachment attach)
        {
            this.attach = attach; 
        }

        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            return candidate.RelatedTransactions.Any(t => t.RelatedDocuments.Any(d=>d.Attachments.Any(a=>a.Identifier==attach.Identifier)));
        }
    }
}
