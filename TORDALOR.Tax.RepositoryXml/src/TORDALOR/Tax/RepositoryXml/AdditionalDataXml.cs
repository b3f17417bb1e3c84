/*
 * Holds arbitrary child elements captured by XmlAnyElement and writes them back unchanged. Clone
 * is shallow, so the copy shares the same Elements array.
 */
namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;
    using System.Xml;

    public class AdditionalDataXml
    {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Elements
        {
            get;
            set;
        }

        public AdditionalDataXml Clone()
        {
            return (AdditionalDataXml)this.MemberwiseClone();
        }
    }
}
