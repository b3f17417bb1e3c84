/*
 * Base for СтатусПриемаТипSerializer that supplies the СтатусПриемаТип reader and writer classes.
 * XmlSerializer obtains them through CreateReader and CreateWriter for each deserialize or
 * serialize call.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.СтатусПриемаТип {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderСтатусПриемаТип();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterСтатусПриемаТип();
        }
    }
}
