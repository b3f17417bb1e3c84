/*
 * Loads the exchange layout once, from an XML resource embedded in this assembly, and answers
 * queries about which transactions each exchange type consists of. An exchange is matched to its
 * configuration entry by the description text of its Type, compared with each entry's TypeName.
 * The queries return the first transaction type, the configured transactions the exchange does not
 * have yet, or all configured transactions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public sealed class ExchangeConfiguration : IExchangeConfiguration
    {
        private Configuration.ExchangesInfoXml _exchangesInfo;

        public ExchangeConfiguration()
        {
            // The resource name must match the embedded file exactly; if it does not, construction
            // fails instead of producing an empty configuration.
            using (Stream documentExchangeStream = typeof(ExchangeConfiguration).Assembly.GetManifestResourceStream("LANBEREL.Fsgs.LogicLayer.Entities.Exchange.Configuration.documentExchange.xml"))
            {
                var serializer = new XmlSerializer(typeof(Configuration.ExchangesInfoXml));
                _exchangesInfo = (Configuration.ExchangesInfoXml)serializer.Deserialize(documentExchangeStream);
            }
        }
        #region IExchangeConfiguration Members

        public TransactionType FirstTransactionType(IDocumentExchange exchange)
        {

            // Matching uses the enum's description text, not its identifier name, so the XML
            // TypeName values must equal those descriptions.
            var exchangeTypeName = exchange.Type.ToDescription();

            Configuration.ExchangeInfoXml info = (from e in _exchangesInfo.Exchanges
                        where e.TypeName == exchangeTypeName
                        select e).FirstOrDefault();

            if (info.IsNull())
                return TransactionType.Unknown;

            if (info.Transactions.Count == 0)
                return TransactionType.Unknown;

            // A type that has transactions but none with OrderNumber 1 makes First throw rather
            // than return Unknown.
            return (from p in info.Transactions
                    where p.OrderNumber == 1
                    select p).First().Type;
        }

        public IEnumerable<ITransactionInfo> RemainTransactionsFor(IDocumentExchange exchange)
        {
            var exchangeTypeName = exchange.Type.ToDescription();

            Configuration.ExchangeInfoXml info = (from e in _exchangesInfo.Exchanges
                                                  where e.TypeName == exchangeTypeName
                                                  select e).FirstOrDefault();

            // An unconfigured type yields null, not an empty sequence, so callers must check
            // before enumerating.
            if (info.IsNull())
                return null;

            // Both this query and the result are deferred, so they reflect the exchange's
            // transactions when the caller enumerates them. For example, configured Send and
            // Confirm with an existing Send yields only Confirm.
            var existingTypes = from t in exchange.Transactions select t.Type;

            return from t in info.Transactions
                   where (from existed in existingTypes
                          where existed == t.Type
                          select existed).Any().Not()
                   select t as ITransactionInfo;
        }

        public IEnumerable<ITransactionInfo> AllTransactionsFor(IDocumentExchange exchange)
        {
            var exchangeTypeName = exchange.Type.ToDescription();

            // Unlike RemainTransactionsFor there is no explicit not-found branch; the result for
            // an unconfigured type depends on how With handles a null entry.
            return (from e in _exchangesInfo.Exchanges
                    where e.TypeName == exchangeTypeName
                    select e)
                .FirstOrDefault()
                .With(e => e.Transactions)
                .Cast<ITransactionInfo>();
        }

        #endregion
    }
}
