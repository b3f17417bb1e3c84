/*
 * Document information: a summary of a document, the type of an attachment, filling form info into
 * an exchange member, and the member a cancellation document targets.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public interface IDocumentSummaryService 
    {
        IDocumentInfo GetInfoAbout(IDocument document);
        DocumentType GetAttachmentType(IAttachment attachment);
        void SetFormInfo(IEdoExchangeMember document);
        IEdoExchangeMember GetCancellingDocument(IDocument cancellationDoc, IDocumentExchange exchange);
    }
}
