/*
 * Maps the embedded filling-order configuration for XmlSerializer. The root "Configuration"
 * element holds repeated "OrderFilling" elements; each carries reportUniqueIdentifier and partPath
 * attributes, a PathToXaml child and any number of ReportVersion children.
 */
using System.Xml.Serialization;

namespace LANBEREL.Repository.UI.OrderOfFilling.Repository.Config
{
    [XmlRoot("Configuration", Namespace = "http://tempuri.org/repositoryUI")]
    public class OrderFillingConfig
    {
        private System.Collections.Generic.List<OrderFilling> _orders;

        [XmlElement("OrderFilling")]
        public System.Collections.Generic.List<OrderFilling> Orders
        {
            get
            {
                return _orders;
            }
            set
            {
                _orders = value;
            }
        }
    }

    public class OrderFilling
    {
        [XmlAttribute("reportUniqueIdentifier")]
        public string Identifier { get; set; }

        [XmlAttribute("partPath")]
        public string PartPath { get; set; }

        [XmlElement("PathToXaml")]
        public string PathToXaml { get; set; }

        /// <summary>
        /// Each repeated ReportVersion element becomes one array item; a lookup matches when its
        /// version equals any of them.
        /// </summary>
        [XmlElement("ReportVersion")]
        public string[] ReportVersions { get; set; }
    }
}
