using System.Linq;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;

namespace Edo.Repository.Xml.ExchangeFlow.Config
{
    /// <summary>
    /// Exposes the root flow configuration as the engine interface over the XML model.
    /// </summary>
    public class ExchangeFlowConfigProxy : IExchangeFlowConfig
    {
        private readonly ExchangeFlowConfig _xmlRep;

        public ExchangeFlowConfigProxy(ExchangeFlowConfig xmlRep)
        {
            _xmlRep = xmlRep;
        }

        public System.Collections.Generic.IEnumerable<IExchangeConfig> Exchanges
        {
            get
            {
                return _xmlRep.ExchangesXml.Select(v => new ExchangeConfigProxy(v));
            }
            set
            {
                // Proxies from the getter store their own exchange; other items that are not
                // ExchangeConfig are stored as null entries.
                var collection = value.Select(v => v is ExchangeConfigProxy ? ((ExchangeConfigProxy)v).XmlRep : v as ExchangeConfig);
                _xmlRep.ExchangesXml = collection.ToList();
            }
        }
    }
}
