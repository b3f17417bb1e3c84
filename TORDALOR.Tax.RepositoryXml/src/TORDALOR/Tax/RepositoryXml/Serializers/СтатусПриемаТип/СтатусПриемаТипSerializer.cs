/*
 * Concrete serializer for СтатусПриемаТип. CanDeserialize accepts input positioned on a
 * СтатусПриемаТип start element, and Serialize and Deserialize forward to Write2_СтатусПриемаТип
 * and Read2_СтатусПриемаТип on the writer and reader from XmlSerializer1.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.СтатусПриемаТип {
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public sealed class СтатусПриемаТипSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"СтатусПриемаТип", @"");
        }
        
        /// <summary>
        /// The casts depend on CreateReader and CreateWriter in XmlSerializer1 supplying exactly
        /// these classes.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterСтатусПриемаТип)(writer)).Write2_СтатусПриемаТип(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderСтатусПриемаТип)(reader)).Read2_СтатусПриемаТип();
        }
    }
}
