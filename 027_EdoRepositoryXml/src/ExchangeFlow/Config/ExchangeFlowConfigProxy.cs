using System.Linq;
using System.Runtime.CompilerServices;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;

namespace Edo.Repository.Xml.ExchangeFlow.Config
{
    /// <summary>
    /// Exposes the root flow configuration as the engine interface over the XML model.
    /// </summary>
    public class ExchangeFlowConfigProxy : IExchangeFlowConfig
    {
        private readonly ExchangeFlowConfig _xmlRep;

        private static readonly ConditionalWeakTable<IExchangeConfig, ExchangeConfig> ProxySources =
            new ConditionalWeakTable<IExchangeConfig, ExchangeConfig>();

        private static ExchangeConfig Unwrap(IExchangeConfig config)
        {
            var xml = config as ExchangeConfig;
            if (xml == null && config != null)
                ProxySources.TryGetValue(config, out xml);
            return xml;
        }

        public ExchangeFlowConfigProxy(ExchangeFlowConfig xmlRep)
        {
            _xmlRep = xmlRep;
        }

        public System.Collections.Generic.IEnumerable<IExchangeConfig> Exchanges
        {
            get
            {
                var collection = _xmlRep.ExchangesXml.Select(v =>
                {
                    var proxy = new ExchangeConfigProxy(v);
                    ProxySources.Add(proxy, v);
                    return proxy;
                });
                return collection;
            }
            set
            {
                // Items that are neither ExchangeConfig nor proxies produced by this class are stored as null entries.
                var collection = value.Select(v => Unwrap(v));
                _xmlRep.ExchangesXml = collection.ToList();
            }
        }
    }
}
