/*
 * Base serializer for БанкТип that supplies the matching reader and writer. XmlSerializer calls
 * CreateReader and CreateWriter and passes the results to the subclass's Deserialize and
 * Serialize.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.БанкТип {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderБанкТип();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterБанкТип();
        }
    }
}
