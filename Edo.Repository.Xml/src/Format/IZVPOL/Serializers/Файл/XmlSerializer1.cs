/*
 * Abstract base that ties the Файл serializers to their reader and writer classes, so each
 * serialize or deserialize call gets a fresh reader or writer from these overrides.
 */
namespace Edo.Repository.Xml.Format.IZVPOL.Serializers.Файл
{
    using System.Xml.Serialization;

    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
    {
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReaderФайл();
        }

        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriterФайл();
        }
    }
}
