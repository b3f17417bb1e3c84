/*
 * Maps an exchange's status, and for finished exchanges also its type and category, to the
 * statement status shown for it; an unlisted status gives None.
 */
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
          return StatementStatus.None;

        case DocumentExchangeStatus.Packed:
          return StatementStatus.ReadyToSend;

        case DocumentExchangeStatus.Sended:
        case DocumentExchangeStatus.InProcess:
          return StatementStatus.Processing;

        // Only Done looks past the status. The first test wins, so an Error-type exchange whose
        // category is ReportNeedsSpecification still maps to Accepted. Otherwise Error type stays
        // Processing and every other type is Accepted.
        case DocumentExchangeStatus.Done:

          if (exchange.Type == ExchangeType.FsgsLetter
            || exchange.Type == ExchangeType.Mailing
            || exchange.Category == DocumentExchangeCategory.ReportNeedsSpecification)
          {
            return StatementStatus.Accepted;
          }
          else if (exchange.Type == ExchangeType.Error) // Квитанция о получении документа - НП
          {
            return StatementStatus.Processing;
          }
          else
          {
            return StatementStatus.Accepted;
          }

        case DocumentExchangeStatus.Error:
          return StatementStatus.Accepted;

        case DocumentExchangeStatus.ErrorUnhandledMessage:
          return StatementStatus.Processing;

        default:
          return StatementStatus.None;
      }
    }
  }
}
