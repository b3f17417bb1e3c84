/*
 * Builds, on every call, the ordered chain of transaction steps for an exchange, chosen by its
 * type. From that chain it answers two questions: which type opens the exchange, and which later
 * steps are still missing from the exchange's stored transactions. Letters have two steps whose
 * incoming flags depend on the exchange direction. The request-like types and every other type
 * have four steps each.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration
{
    /// <summary>
    /// Chains of transactions of an exchange, by exchange type: the first one starts the exchange
    /// (it is the sent package), the rest are awaited from the other side.
    /// </summary>
    public class ExchangeConfiguration : IExchangeConfiguration
    {
        public TransactionType FirstTransactionType(IDocumentExchange exchange)
        {
            // Index 0 always exists, since each branch of Chain adds at least two steps.
            return Chain(exchange)[0].Type;
        }

        public IEnumerable<ITransactionInfo> RemainTransactions(IDocumentExchange exchange)
        {
            // A null transaction collection counts as empty, so every step after the first is
            // returned.
            var existing = (exchange.Transactions ?? Enumerable.Empty<ITransaction>()).Select(t => t.Type).ToList();
            // Chain order is kept. Example: a Query exchange already holding Request and
            // RequestConfirm yields Response (order 3) and ResponceConfirm (order 4).
            return Chain(exchange).Skip(1).Where(i => !existing.Contains(i.Type)).ToList();
        }

        private static List<TransactionInfo> Chain(IDocumentExchange exchange)
        {
            var chain = new List<TransactionInfo>();
            switch (exchange.Type)
            {
                case ExchangeType.Letter:
                    // The two letter steps get opposite incoming flags, both set from whether the
                    // exchange direction is Incoming.
                    chain.Add(new TransactionInfo(TransactionType.Letter, exchange.Direction != Direction.Incoming));
                    chain.Add(new TransactionInfo(TransactionType.LetterConfirm, exchange.Direction == Direction.Incoming));
                    break;
                case ExchangeType.Query:
                case ExchangeType.InformationRequest:
                case ExchangeType.PreRetirementRequest:
                case ExchangeType.PaymentsClarification:
                case ExchangeType.CoordinationFIOandSNILS:
                    chain.Add(new TransactionInfo(TransactionType.Request, false));
                    chain.Add(new TransactionInfo(TransactionType.RequestConfirm, true));
                    chain.Add(new TransactionInfo(TransactionType.Response, true));
                    chain.Add(new TransactionInfo(TransactionType.ResponceConfirm, false));
                    break;
                default:
                    chain.Add(new TransactionInfo(TransactionType.Information, false));
                    chain.Add(new TransactionInfo(TransactionType.ReceiveConfirm, true));
                    chain.Add(new TransactionInfo(TransactionType.Protocol, true));
                    chain.Add(new TransactionInfo(TransactionType.ProtocolConfirm, false));
                    break;
            }
            // Order numbers are 1-based positions in the finished chain, so they follow the order
            // of the Add calls above.
            for (int i = 0; i < chain.Count; i++)
            {
                chain[i].OrderNumber = i + 1;
            }
            return chain;
        }

        private class TransactionInfo : ITransactionInfo
        {
            public TransactionInfo(TransactionType type, bool incoming)
            {
                Type = type;
                Incoming = incoming;
                Name = type.ToString();
            }

            /// <summary>
            /// HasIncoming only mirrors Incoming, and Name is the enum member's name.
            /// </summary>
            public bool HasIncoming { get { return Incoming; } }
            public bool Incoming { get; set; }
            public string Name { get; set; }
            public int OrderNumber { get; set; }
            public TransactionType Type { get; private set; }
        }
    }
}
