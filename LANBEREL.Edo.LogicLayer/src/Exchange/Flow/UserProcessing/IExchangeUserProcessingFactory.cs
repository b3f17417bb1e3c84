/*
 * Creates processors for user actions on an exchange: creating notes of clarification, signing,
 * rejecting or confirming notes, accepting or rejecting invitations, creating, accepting or
 * rejecting cancellations, and the customer title. Action-specific input, such as the attachment,
 * document, or rejection or cancellation text, is bound when the processor is created. The
 * exchange is passed later to IExchangeUserProcessor.Run, and the caller checks IsHalted
 * afterwards, as ContractorInviteActivity does with the accept-invitation processor.
 */
using TORDALOR.EDO.LogicLayer.Utility;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Crypto;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Edo.LogicLayer.Document;
using LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    public interface IExchangeUserProcessingFactory
    {
        IExchangeUserProcessor GetNoteOfClarificationCreateProcessor(IDocumentExchange docEx, string rejectionReason);
        IExchangeUserProcessor GetNoteSignAcceptProcessor(IAttachment attachmentToSignAccept);
        IExchangeUserProcessor GetNoteSignRejectProcessor(IAttachment attachmentToSignReject, string rejectionReason);
        IExchangeUserProcessor GetNoteConfirmProcessor();
        IExchangeUserProcessor GetAcceptInvitationProcessor();
        IExchangeUserProcessor GetRejectInvitationProcessor();
        IExchangeUserProcessor GetCreateCancellationProcessor(IEdoExchangeMember docToCancellation, string cancellationText);
        IExchangeUserProcessor GetAcceptCancellationProcessor(IDocument cancellationDoc);
        IExchangeUserProcessor GetRejectCancellationProcessor(IDocument cancellationDoc, string rejectText);
        IExchangeUserProcessor GetTitleCustomerProcessor();
    }
}
