/*
 * Describes a package rule as settable data: the sender and recipient roles, the exchange and
 * transaction (each as an integer code and a string), Output and Forward flags, document type,
 * direction and a list of ProcessAction items.
 */
using System.Collections.Generic;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;

namespace LANBEREL.Edo.Repository.ExchangeFlow.Core
{
    public interface IPackageRule
    {
        ParticipantRole Sender { get; set; }
        ParticipantRole Recipient { get; set; }
        int ExchangeCode { get; set; }
        string ExchangeType { get; set; }
        int TransactionCode { get; set; }
        string TransactionType { get; set; }
        bool Output { get; set; }
        bool Forward { get; set; }
        string DocumentType { get; set; }
        string Direction { get; set; }
        IEnumerable<ProcessAction> Actions { get; set; }
    }
}
