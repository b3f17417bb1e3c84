/*
 * Links XmlSerializer's Serialize and Deserialize hooks to the Файл writer and reader entry
 * methods, casting to the types that XmlSerializer1 creates.
 */
namespace Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл {
    /// <remarks/>
    public sealed class ФайлSerializer : XmlSerializer1 {
        /// <remarks/>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // IsStartElement first calls MoveToContent, then checks for a start element with local
            // name Файл and the namespace argument given here.
            return xmlReader.IsStartElement(@"Файл", @"");
        }

        /// <remarks/>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterФайл)(writer)).Write14_Файл(objectToSerialize);
        }

        /// <remarks/>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // The cast holds because CreateReader in XmlSerializer1 returns this reader type.
            return ((XmlSerializationReaderФайл)(reader)).Read14_Файл();
        }
    }
}
