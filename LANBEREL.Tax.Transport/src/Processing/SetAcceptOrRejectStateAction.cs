/*
 * Sets the top document's accept state from the notices already stored for it. An acceptance
 * notice makes it Accepted; otherwise a refusal notice makes it Rejected. With neither, nothing
 * changes and nothing is saved.
 */
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.Transport.Processing
{
    internal class SetAcceptOrRejectStateAction : Action
    {
        public override void Execute(ActionContext cntx)
        {
            cntx.NotNull("cntx");

            ITaxDalFacade facade = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
            IMessage message = cntx.Environment.GetData<IMessage>("CurrentMessage");

            IDocument topDoc = facade.Repositories.DocumentRepository.GetTopDocumentFor(message);

            // Counts only non-attachment documents related to the top document; the same parameter
            // object is reused with a different content type filter.
            TaxDocumentQueryParam param = new TaxDocumentQueryParam()
                                          {
                                              RelatedForDocument = topDoc, IsAttachment = false,
                                          };

            // Acceptance is checked first, so if both notices exist the document ends up Accepted.
            param.DocumentContentTypes = new[] { DocumentContentType.KvitNoticeOfDocAcceptFromVelratro };
            if (facade.Repositories.DocumentRepository.QueryCount(param) > 0)
            {
                topDoc.AcceptState = DocumentAcceptState.Accepted;
                facade.Repositories.DocumentRepository.Save(topDoc);
                return;
            }

            param.DocumentContentTypes = new[] { DocumentContentType.KvitNoticeOfDocRefusalFromVelratro };
            if (facade.Repositories.DocumentRepository.QueryCount(param) > 0)
            {
                topDoc.AcceptState = DocumentAcceptState.Rejected;
                facade.Repositories.DocumentRepository.Save(topDoc);
                return;
            }
        }
    }
}
