/*
 * Connects a custom reader and writer to XmlSerializer. XmlSerializer1 has the base class create
 * XmlSerializationReaderPackageXml and XmlSerializationWriterPackageXml. PackageXmlSerializer
 * casts those back to route Serialize and Deserialize to their ТрансИнф entry points; the casts
 * hold because CreateReader and CreateWriter return exactly those types.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.PackageXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPackageXml();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPackageXml();
        }
    }

    /// <remarks/>
    public sealed class PackageXmlSerializer : XmlSerializer1 {
        
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // IsStartElement first moves past whitespace and prolog nodes, so only the name and
            // namespace of the first element decide the answer.
            return xmlReader.IsStartElement("ТрансИнф", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPackageXml)(writer)).Write11_ТрансИнф(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPackageXml)(reader)).Read11_ТрансИнф();
        }
    }
}
