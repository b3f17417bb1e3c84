/*
 * Gives XmlSerializer the Файл-specific reader and writer through CreateReader and CreateWriter.
 * Subclasses such as ФайлSerializer cast to exactly these types.
 */
namespace Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл {
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            // A new reader for each call.
            return new XmlSerializationReaderФайл();
        }

        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterФайл();
        }
    }
}
