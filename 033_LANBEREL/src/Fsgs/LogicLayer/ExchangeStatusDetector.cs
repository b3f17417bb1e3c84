using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
namespace LANBEREL.Fsgs.LogicLayer
{
  public class ExchangeStatusDetector : IExchangeStatusDetector
  {
    public StatementStatus Get(IDocumentExchange exchange)
    {
      switch (exchange.Status)
      {
        case DocumentExchangeStatus.Created:
          return StatementStatus.Created;

        case DocumentExchangeStatus.ToSend:
          return StatementStatus.ToSend;

        case DocumentExchangeStatus.Send:
        case DocumentExchangeStatus.DocumentReceived:
          // The exchange is reported as Sent both when the document has been sent and when its
          // receipt has been confirmed.
          return StatementStatus.Sent;

        // For a received exchange, the status depends on the type and category. Inbound documents,
        // reads and Category22 are checked first, so they map to Processed even when the type is a
        // receipt.
        case DocumentExchangeStatus.Received:

          if (exchange.Type == ExchangeType.InDoc
            || exchange.Type == ExchangeType.Read
            || exchange.Category == DocumentExchangeCategory.Category22)
          {
            return StatementStatus.Processed;
          }
          else if (exchange.Type == ExchangeType.ReceivedReceipt) // Квитанция о получении документа - НП
          {
            return StatementStatus.DocReceived;
          }
          else
          {
            return StatementStatus.Accepted;
          }

        // Error and Processed exchange states map to Accepted and Sent respectively.
        case DocumentExchangeStatus.Error:
          return StatementStatus.Accepted;

        case DocumentExchangeStatus.Processed:
          return StatementStatus.Sent;

        default:
          // Any status not listed here falls back to Created.
          return StatementStatus.Created;
      }
    }
  }
}
