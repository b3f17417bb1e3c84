/*
 * Plugs a reader and a writer for the send-date confirmation into XmlSerializer. XmlSerializer1
 * creates them, and SendDateConfirmXmlSerializer accepts input whose root is Файл, casts the
 * reader or writer it is given, and calls Read14_Файл or Write14_Файл. The casts hold only while
 * CreateReader and CreateWriter return these exact types.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.SendDateConfirmXml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Reads the send-date confirmation. This folder has a generated writer only, so reading uses
    /// a reflection-built XmlSerializer over the same attributes of SendDateConfirmXml.
    /// </summary>
    public class XmlSerializationReaderSendDateConfirmXml : System.Xml.Serialization.XmlSerializationReader {
        
        public object Read14_Файл() {
            // Reads from Reader, which is the XmlReader the outer Deserialize call was given,
            // starting where it stands. A root that does not fit SendDateConfirmXml makes the
            // inner serializer throw InvalidOperationException.
            return new System.Xml.Serialization.XmlSerializer(typeof(global::TORDALOR.Tax.RepositoryXml.SendDateConfirmXml)).Deserialize(Reader);
        }
        
        protected override void InitCallbacks() {
        }
        
        protected override void InitIDs() {
        }
    }
    
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderSendDateConfirmXml();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterSendDateConfirmXml();
        }
    }
    
    public sealed class SendDateConfirmXmlSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // IsStartElement moves to content first, so an XML declaration or leading whitespace
            // does not matter. A Файл element in any namespace other than the empty one is
            // refused.
            return xmlReader.IsStartElement("Файл", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterSendDateConfirmXml)(writer)).Write14_Файл(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderSendDateConfirmXml)(reader)).Read14_Файл();
        }
    }
}
