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
                var collection = _xmlRep.ExchangesXml.Select(v => new ExchangeConfigProxy(v));
                return collection;
            }
            set
            {
                // Items that are not ExchangeConfig are stored as null entries.
                var collection = value.Select(v => v as ExchangeConfig);
                _xmlRep.ExchangesXml = collection.ToList();
            }
        }
    }
}
