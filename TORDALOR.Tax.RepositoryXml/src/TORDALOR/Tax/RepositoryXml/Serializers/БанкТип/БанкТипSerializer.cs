/*
 * Concrete serializer for БанкТип. It claims input whose current start element is БанкТип, and it
 * forwards serialization and deserialization to the writer and reader supplied by XmlSerializer1.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.БанкТип {
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public sealed class БанкТипSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"БанкТип", @"");
        }
        
        /// <summary>
        /// The cast relies on the writer coming from CreateWriter in XmlSerializer1.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterБанкТип)(writer)).Write3_БанкТип(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderБанкТип)(reader)).Read3_БанкТип();
        }
    }
}
