/*
 * Presents an XML-serialized ExchangeConfig as IExchangeConfig, reading and writing straight
 * through to the wrapped object so that changes land in what gets serialized. Transactions are
 * wrapped on the way out and unwrapped on the way in.
 */
using System.Linq;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;

namespace Edo.Repository.Xml.ExchangeFlow.Config
{
    public class ExchangeConfigProxy : IExchangeConfig
    {
        private readonly ExchangeConfig _xmlRep;

        public ExchangeConfigProxy(ExchangeConfig xmlRep)
        {
            _xmlRep = xmlRep;
        }

        /// <summary>
        /// Lets the flow-level Exchanges setter recover the wrapped object from a proxy instead of
        /// copying it.
        /// </summary>
        internal ExchangeConfig XmlRep { get { return _xmlRep; } }

        public System.Collections.Generic.IEnumerable<ITransactionConfig> Transactions
        {
            get
            {
                // Deferred: each enumeration builds new TransactionConfigProxy objects, so proxies
                // from two enumerations are distinct objects.
                return _xmlRep.TransactionsXml.Select(v => new TransactionConfigProxy(v));
            }
            set
            {
                // Proxies from the getter store their own transaction; an item that is not a
                // TransactionConfig otherwise becomes null in the stored list.
                var collection = value.Select(v => v is TransactionConfigProxy ? ((TransactionConfigProxy)v).XmlRep : v as TransactionConfig);
                _xmlRep.TransactionsXml = collection.ToList();
            }
        }


        public int TypeCode { get { return _xmlRep.TypeCodeXml; } set { _xmlRep.TypeCodeXml = value; } }
        public string TypeString { get { return _xmlRep.TypeStringXml; } set { _xmlRep.TypeStringXml = value; } }
    }
}
