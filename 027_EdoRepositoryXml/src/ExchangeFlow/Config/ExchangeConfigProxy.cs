using System.Linq;
using System.Runtime.CompilerServices;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;

namespace Edo.Repository.Xml.ExchangeFlow.Config
{
    /// <summary>
    /// Wraps the XML exchange element so the engine sees it through the interface; every read and
    /// write goes straight to the wrapped object.
    /// </summary>
    public class ExchangeConfigProxy : IExchangeConfig
    {
        private readonly ExchangeConfig _xmlRep;

        private static readonly ConditionalWeakTable<ITransactionConfig, TransactionConfig> ProxyTargets =
            new ConditionalWeakTable<ITransactionConfig, TransactionConfig>();

        public ExchangeConfigProxy(ExchangeConfig xmlRep)
        {
            _xmlRep = xmlRep;
        }

        public System.Collections.Generic.IEnumerable<ITransactionConfig> Transactions
        {
            get
            {
                // Lazy projection: each enumeration builds fresh proxies, so changes to the
                // proxies still reach the same XML objects.
                var collection = _xmlRep.TransactionsXml.Select(v =>
                {
                    ITransactionConfig proxy = new TransactionConfigProxy(v);
                    ProxyTargets.Add(proxy, v);
                    return proxy;
                });
                return collection;
            }
            set
            {
                // An item that is neither a TransactionConfig nor a proxy built here becomes null in the stored list.
                var collection = value.Select(v =>
                {
                    TransactionConfig xml;
                    return v != null && ProxyTargets.TryGetValue(v, out xml) ? xml : v as TransactionConfig;
                });
                _xmlRep.TransactionsXml = collection.ToList();
            }
        }


        public int TypeCode { get { return _xmlRep.TypeCodeXml; } set { _xmlRep.TypeCodeXml = value; } }
        public string TypeString { get { return _xmlRep.TypeStringXml; } set { _xmlRep.TypeStringXml = value; } }
    }
}
