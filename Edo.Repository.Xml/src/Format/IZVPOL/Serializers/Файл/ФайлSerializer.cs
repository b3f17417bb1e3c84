/*
 * Concrete serializer for the Файл root element. It forwards writing to Write16_Файл and reading
 * to Read16_Файл on the writer and reader that its base creates.
 */
namespace Edo.Repository.Xml.Format.IZVPOL.Serializers.Файл
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    public sealed class ФайлSerializer : XmlSerializer1
    {
        /// <remarks/>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            // IsStartElement first skips non-content nodes, then requires a start element with
            // local name Файл and an empty namespace.
            return xmlReader.IsStartElement(@"Файл", @"");
        }

        /// <remarks/>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            ((XmlSerializationWriterФайл)writer).Write16_Файл(objectToSerialize);
        }

        /// <remarks/>
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            return ((XmlSerializationReaderФайл)reader).Read16_Файл();
        }
    }
}
