/*
 * Concrete serializer for РезультатПриемаПакета. It accepts input positioned on a
 * РезультатПриемаПакета start element and forwards Serialize and Deserialize to the writer and
 * reader that XmlSerializer1 creates.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.РезультатПриемаПакета {
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public sealed class РезультатПриемаПакетаSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // IsStartElement moves to content first, so leading whitespace or comments do not
            // prevent a match.
            return xmlReader.IsStartElement(@"РезультатПриемаПакета", @"");
        }
        
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterРезультатПриемаПакета)(writer)).Write6_РезультатПриемаПакета(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderРезультатПриемаПакета)(reader)).Read6_РезультатПриемаПакета();
        }
    }
}
