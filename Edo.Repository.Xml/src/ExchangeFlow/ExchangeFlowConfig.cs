/*
 * Root of the flow configuration. It maps to the Flow element in urn:exflow and holds that
 * element's Exchange children in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.ExchangeFlow
{
    [Serializable]
    [XmlRoot("Flow", Namespace = "urn:exflow")]
    public class ExchangeFlowConfig
    {
        [XmlElement("Exchange")]
        public List<ExchangeConfig> ExchangesXml { get; set; }
    }
}
