/*
 * Converts an XML stream of one serializable type into an XML stream of another. Convert
 * deserializes the source with XmlSerializer, hands the object to the subclass's CoreTransform,
 * and serializes the result into a temp stream from StreamLocator. That output is written in
 * windows-1251 with the xsi/xsd namespace declarations suppressed. CanConvertFrom probes a stream
 * by attempting the same deserialization and reports whether it succeeded.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Преобразование xml-файлов. Базовый класс.
    /// </summary>
    /// <typeparam name="TSourceXmlType">Тип исходного документа.</typeparam>
    /// <typeparam name="TOutXmlType">Тип выходного документа.</typeparam>
    public abstract class BaseXmlConversion<TSourceXmlType, TOutXmlType>: IXmlConversion
        where TSourceXmlType : class
        where TOutXmlType : class
    {
        private const string _ruEncoding = "windows-1251";
        /// <summary>
        /// Выполняет превращение исходного документа в выходной документ.
        /// </summary>
        /// <param name="deserializedSource">Десериализованный исходный документ.</param>
        /// <returns>Преобразованный выходной документ.</returns>
        protected abstract TOutXmlType CoreTransform(TSourceXmlType deserializedSource);

        /// <summary>
        /// Выполняет преобразование исходного файла в выходной.
        /// </summary>
        /// <param name="source">Исходный поток.</param>
        /// <returns>Выходной поток с содержимым преобразванного XML-файла.</returns>
        public Stream Convert(Stream source)
        {
            var sourceObj = DeserializeSource(source);
            // Rewinds the source after a successful read so the caller can read it again from the
            // start; Convert does not rewind before reading, so the stream must already sit at the
            // start of the XML.
            source.Position = 0;
            var obj = CoreTransform(sourceObj);
            return SerializeWithoutNamespaces(obj);
        }

        public bool CanConvertFrom(Stream checkedStream)
        {
            try
            {
                // Starts from the beginning whatever the current position; on success the stream
                // is rewound again, but if deserialization throws, the position stays wherever the
                // failed read stopped.
                checkedStream.Position = 0;
                DeserializeSource(checkedStream);
                checkedStream.Position = 0;
                return true;
            }
            catch
            {
                // Any exception counts as "not this format", including the NotSupportedException a
                // non-seekable stream throws when Position is set.
                return false;
            }
        }

        protected virtual TSourceXmlType DeserializeSource(Stream source)
        {
            var serSource = new XmlSerializer(typeof(TSourceXmlType));
            return (TSourceXmlType)serSource.Deserialize(source);
        }

        /// <summary>
        /// Unlike SerializeWithoutNamespaces, this keeps XmlSerializer's default namespace
        /// declarations; Convert does not call it, only subclasses can.
        /// </summary>
        protected virtual Stream SerializeResult(TOutXmlType transformedResult)
        {
            var serResult = new XmlSerializer(typeof(TOutXmlType));
            var encoding = Encoding.GetEncoding(_ruEncoding);
            var resultStream = new StreamWriter(StreamLocator.GetTempStream(),encoding);
            serResult.Serialize(resultStream, transformedResult);
            // Returns the writer's underlying stream rewound to 0, so the caller reads the XML
            // from its start.
            resultStream.BaseStream.Position = 0;
            return resultStream.BaseStream;
        }

        /// <summary>
        /// Serialize with overriden default namespace: "http://www.w3.org/2001/XMLSchema-instance", to be empty string.
        /// </summary>
        protected virtual Stream SerializeWithoutNamespaces(TOutXmlType transformedResult)
        {
            var serResult = new XmlSerializer(typeof (TOutXmlType));
            var namespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace makes XmlSerializer omit the
            // xmlns:xsi and xmlns:xsd declarations on the root element.
            namespaces.Add(string.Empty, string.Empty);
            // Because serialization goes through a TextWriter, this encoding also appears in the
            // encoding attribute of the XML declaration.
            var encoding = Encoding.GetEncoding(_ruEncoding);
            var resultStream = new StreamWriter(StreamLocator.GetTempStream(), encoding);
            serResult.Serialize(resultStream, transformedResult, namespaces);
            resultStream.BaseStream.Position = 0;
            return resultStream.BaseStream;
        }
    }

}
