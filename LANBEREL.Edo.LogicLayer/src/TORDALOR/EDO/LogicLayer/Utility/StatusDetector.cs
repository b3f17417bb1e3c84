/*
 * Works out one statement status for a document from a short summary of its document exchange and
 * the state of its attachments. Get first applies checks that hold for every exchange: a missing
 * exchange, a termination that was the latest delivered transaction, and a pending or completed
 * cancellation. It then dispatches on the type of the first transaction, or on the exchange type,
 * to a helper for documents, letters, invitations or universal documents. These helpers share two
 * rules. A transaction counts as active when it is Sent or Delivered. An outgoing item is still
 * Sending while the first transaction is Sent and only one active transaction exists.
 */
namespace TORDALOR.EDO.LogicLayer.Utility {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Edo.DAL.Enums;
    using LANBEREL.Edo.Repository.Enums;
    using LANBEREL.Utility.Extensions;

    public class StatusDetector : IStatusDetector {
        public EdoStatementStatus Get(IEdoExchangeMember document, ExchangeShortInfo exchange, AttachmentStatus attachStatus) {
            if (exchange.IsNull()) return EdoStatementStatus.NotSent;

            // Only the newest delivered transaction is checked, so a termination followed by a
            // later delivered transaction does not end the exchange here.
            var lastDelivered = exchange.RelatedTransactions
                .Where(t => t.Status == TransactionStatus.Delivered)
                .OrderByDescending(t => t.CreationDate)
                .FirstOrDefault();
            if (lastDelivered != null && lastDelivered.Type == TransactionType.ExchangeTermination) return EdoStatementStatus.ExchangeTerminated;

            // Cancellation outranks every type-specific status but not termination; any other
            // cancellation state falls through.
            switch (document.CancellationState) {
                case CancellationState.Waiting:
                    return EdoStatementStatus.Cancelling;
                case CancellationState.Cancelled:
                    return EdoStatementStatus.Cancelled;
            }

            // The order of these checks matters: an Invitation exchange is recognised only when
            // its first transaction is neither a Document nor a SentNotification, and this check
            // comes before the UniversalDocument test.
            var first = exchange.FirstTransaction;
            if (first.Type == TransactionType.Document) return GetDocumentStatus(exchange, first);
            if (first.Type == TransactionType.SentNotification) return GetLetterStatus(exchange, first, attachStatus);
            if (exchange.Type == DocumentExchangeType.Invitation) return GetInvitationStatus(exchange);
            if (first.Type == TransactionType.UniversalDocument) return GetUniversalDocumentStatus(exchange, first);

            return EdoStatementStatus.None;
        }

        private static EdoStatementStatus GetDocumentStatus(ExchangeShortInfo exchange, TransactionShortInfo first) {
            switch (first.Direction) {
                // For an incoming document, replies are our own outgoing active transactions.
                case TransactionDirection.In: {
                    var replies = ActiveTransactions(exchange, TransactionDirection.Out);
                    if (replies.Any(t => t.Type == TransactionType.Rejection)) return EdoStatementStatus.RejectedByUs;
                    // Completed when every related transaction is Delivered or Failed; an empty
                    // transaction list also gives Completed.
                    if (!exchange.RelatedTransactions.Any(t => t.Status != TransactionStatus.Delivered && t.Status != TransactionStatus.Failed)) return EdoStatementStatus.Completed;
                    return EdoStatementStatus.InProgress;
                }
                case TransactionDirection.Out: {
                    if (IsAwaitingDelivery(exchange, first)) return EdoStatementStatus.Sending;
                    var replies = ActiveTransactions(exchange, TransactionDirection.In);
                    // Rejection is tested before signature, so a counterparty that both signed and
                    // rejected yields Rejected.
                    if (replies.Any(t => t.Type == TransactionType.Rejection)) return EdoStatementStatus.Rejected;
                    if (replies.Any(t => t.Type == TransactionType.Signature)) return EdoStatementStatus.CompletedByCounterparty;
                    return EdoStatementStatus.InProgress;
                }
                default:
                    return EdoStatementStatus.None;
            }
        }

        private static EdoStatementStatus GetLetterStatus(ExchangeShortInfo exchange, TransactionShortInfo first, AttachmentStatus attachStatus) {
            switch (first.Direction) {
                case TransactionDirection.In:
                    // For incoming letters, an attachment status of Processing, Failed or
                    // Receiving overrides the transaction-based result.
                    switch (attachStatus) {
                        case AttachmentStatus.Processing:
                            return EdoStatementStatus.AttachmentsProcessing;
                        case AttachmentStatus.Failed:
                            return EdoStatementStatus.AttachmentsFailed;
                        case AttachmentStatus.Receiving:
                            return EdoStatementStatus.AttachmentsReceiving;
                        default:
                            // Delivery and read notices count as finished whatever their own
                            // status, so an undelivered read notice does not keep the letter
                            // InProgress.
                            if (exchange.RelatedTransactions.All(t => t.Status == TransactionStatus.Delivered || t.Type == TransactionType.DeliveryNotice || t.Type == TransactionType.ReadNotice)) return EdoStatementStatus.Completed;
                            return EdoStatementStatus.InProgress;
                    }
                case TransactionDirection.Out:
                    if (IsAwaitingDelivery(exchange, first)) return EdoStatementStatus.Sending;
                    // Receiving has no case here, so an outgoing letter with Receiving attachments
                    // is judged by its letter receipt.
                    switch (attachStatus) {
                        case AttachmentStatus.Sending:
                            return EdoStatementStatus.AttachmentsSending;
                        case AttachmentStatus.Processing:
                            return EdoStatementStatus.AttachmentsProcessing;
                        case AttachmentStatus.Failed:
                            return EdoStatementStatus.AttachmentsFailed;
                        default:
                            if (exchange.RelatedTransactions.Any(t => t.Type == TransactionType.LetterReceipt && t.Status == TransactionStatus.Delivered)) return EdoStatementStatus.CompletedByCounterparty;
                            return EdoStatementStatus.InProgress;
                    }
                default:
                    return EdoStatementStatus.None;
            }
        }

        private static EdoStatementStatus GetInvitationStatus(ExchangeShortInfo exchange) {
            // Newest first, so each FirstOrDefault below picks the latest active transaction of
            // its kind.
            var actual = exchange.RelatedTransactions
                .Where(t => t.Status == TransactionStatus.Delivered || t.Status == TransactionStatus.Sent)
                .OrderByDescending(t => t.CreationDate)
                .ToArray();

            var invitation = actual.FirstOrDefault(t => t.Type == TransactionType.Invitation);
            // An invitation exchange without an active invitation transaction is treated as an
            // error rather than given a status.
            if (invitation == null) throw new Exception("В ДО не найдено инициирующее приглашение");

            var rejection = actual.FirstOrDefault(t => t.Type == TransactionType.InvitationRejection || t.Type == TransactionType.ExchangeTermination);
            var acceptance = actual.FirstOrDefault(t => t.Type == TransactionType.InvitationAcceptance);

            // Acceptance wins when it is not older than the invitation and no later rejection
            // exists; on equal dates acceptance wins, because this check comes first.
            if (acceptance != null && acceptance.CreationDate >= invitation.CreationDate
                && (rejection == null || rejection.CreationDate <= acceptance.CreationDate)) {
                return EdoStatementStatus.InviteConfirmed;
            }

            // Example: invitation at t1, acceptance at t2, termination at t3. The acceptance check
            // fails because t3 is after t2, so this branch returns InviteDeleted; without an
            // acceptance it would return InviteRejected.
            if (rejection != null && rejection.CreationDate >= invitation.CreationDate
                && (acceptance == null || acceptance.CreationDate <= rejection.CreationDate)) {
                return acceptance == null ? EdoStatementStatus.InviteRejected : EdoStatementStatus.InviteDeleted;
            }

            // With no deciding reply, the status depends only on which side sent the invitation.
            switch (invitation.Direction) {
                case TransactionDirection.In:
                    return EdoStatementStatus.InvitationReceived;
                case TransactionDirection.Out:
                    return EdoStatementStatus.InviteSended;
                default:
                    return EdoStatementStatus.None;
            }
        }

        private static EdoStatementStatus GetUniversalDocumentStatus(ExchangeShortInfo exchange, TransactionShortInfo first) {
            switch (first.Direction) {
                case TransactionDirection.In: {
                    var replies = ActiveTransactions(exchange, TransactionDirection.Out);
                    // For an incoming universal document our own rejection gives Rejected, unlike
                    // GetDocumentStatus, which returns RejectedByUs.
                    if (replies.Any(t => t.Type == TransactionType.Rejection)) return EdoStatementStatus.Rejected;
                    if (replies.Any(t => t.Type == TransactionType.UniversalDocumentSignature)) return EdoStatementStatus.Completed;
                    return EdoStatementStatus.InProgress;
                }
                case TransactionDirection.Out: {
                    if (IsAwaitingDelivery(exchange, first)) return EdoStatementStatus.Sending;
                    var replies = ActiveTransactions(exchange, TransactionDirection.In);
                    if (replies.Any(t => t.Type == TransactionType.Rejection)) return EdoStatementStatus.Rejected;
                    if (replies.Any(t => t.Type == TransactionType.UniversalDocumentSignature)) return EdoStatementStatus.CompletedByCounterparty;
                    return EdoStatementStatus.InProgress;
                }
                default:
                    return EdoStatementStatus.None;
            }
        }

        private static bool IsAwaitingDelivery(ExchangeShortInfo exchange, TransactionShortInfo first) {
            // Example: the first transaction is Sent and the counterparty has a Delivered reply,
            // so the count is 2 and the result is false.
            return first.Status == TransactionStatus.Sent
                && exchange.RelatedTransactions.Count(t => t.Status == TransactionStatus.Sent || t.Status == TransactionStatus.Delivered) == 1;
        }

        private static IEnumerable<TransactionShortInfo> ActiveTransactions(ExchangeShortInfo exchange, TransactionDirection direction) {
            // The result is lazy, so each Any call on it enumerates RelatedTransactions again.
            return exchange.RelatedTransactions
                .Where(t => t.Direction == direction && (t.Status == TransactionStatus.Delivered || t.Status == TransactionStatus.Sent));
        }
    }
}
