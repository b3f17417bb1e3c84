/*
 * Maps the state of a document exchange to the reporting status that is shown for a statement. The
 * mapping is a flat switch over DocumentExchangeStatus, with no other state, and reads nothing but
 * exchange.Status.
 */
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.LogicLayer
{
    /// <summary>
    /// Определятор статуса отчетности ПФР по состоянию обмена.
    /// </summary>
    public class DocumentStatusDetector : IDocumentStatusDetector
    {
        /// <summary>
        /// Вычисляет статус отчетности из состояния обмена.
        /// </summary>
        public StatementStatus Get(IDocumentExchange exchange)
        {
            // Several exchange states collapse into one statement status. For example,
            // PacketSended and ProtocolReceived both give Processing, while Done and
            // LetterConfirmed both give Accepted.
            switch (exchange.Status)
            {
                case DocumentExchangeStatus.Created:
                    return StatementStatus.Dirty;
                case DocumentExchangeStatus.Signed:
                    return StatementStatus.ReadyToSend;
                case DocumentExchangeStatus.PacketSended:
                case DocumentExchangeStatus.ConfirmReceived:
                case DocumentExchangeStatus.ProtocolReceived:
                case DocumentExchangeStatus.TicketSended:
                case DocumentExchangeStatus.Delivered:
                case DocumentExchangeStatus.ProcessingDocument:
                    return StatementStatus.Processing;
                case DocumentExchangeStatus.Done:
                case DocumentExchangeStatus.Accepted:
                case DocumentExchangeStatus.Confirmed:
                case DocumentExchangeStatus.LetterConfirmed:
                case DocumentExchangeStatus.LetterConfirmMessageAccepted:
                    return StatementStatus.Accepted;
                // A finished exchange with errors counts as rejected, which is kept apart from the
                // transport and server error group below.
                case DocumentExchangeStatus.DoneWithErrors:
                    return StatementStatus.Rejected;
                case DocumentExchangeStatus.Error:
                case DocumentExchangeStatus.ErrorUnhandledMessage:
                case DocumentExchangeStatus.ServerError:
                case DocumentExchangeStatus.HasError:
                    return StatementStatus.Error;
                // A failed send gives NotSent rather than Error, and a failed validation gives
                // CheckError.
                case DocumentExchangeStatus.SendError:
                    return StatementStatus.NotSent;
                case DocumentExchangeStatus.NotValidate:
                    return StatementStatus.CheckError;
                case DocumentExchangeStatus.Stopped:
                    return StatementStatus.Paused;
                // Any status not listed, including values added to the enum later, gives None
                // rather than an exception.
                default:
                    return StatementStatus.None;
            }
        }
    }
}
