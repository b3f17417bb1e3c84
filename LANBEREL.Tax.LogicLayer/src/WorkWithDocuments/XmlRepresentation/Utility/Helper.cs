using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.XmlRepresentation.Utility
{
    /// <summary>
    /// Static helpers that turn an object into XML in memory and read it back, via XmlSerializer.
    /// </summary>
    public static class Helper
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Сериализует объект в поток памяти
        /// </summary>
        /// <typeparam name="T"> Тип сериализуемого потока </typeparam>
        /// <param name="inMemoryXml"> Объект для сериализации </param>
        /// <param name="encoding"> Кодировка получаемого потока </param>
        /// <returns> Поток памяти с сериализованным объектом </returns>
        public static Stream Serialize<T>(T inMemoryXml, Encoding encoding) where T : class
        {
            // The caller owns the returned stream and must dispose it. The writer is kept off it
            // with CloseOutput = false so the stream stays open after serialization.
            Stream stream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(
                stream,
                new XmlWriterSettings {
                    CloseOutput = false,
                    Encoding = encoding,
                    Indent = true,
                    IndentChars = "   ",
                    NewLineHandling = NewLineHandling.Replace,
                    NewLineChars = Environment.NewLine
                });
            var serializer = new XmlSerializer(typeof(T));
            var ns = new XmlSerializerNamespaces();
            // Registering an empty prefix for the empty namespace keeps the default xmlns:xsi and
            // xmlns:xsd declarations off the root element.
            ns.Add(string.Empty, string.Empty);
            serializer.Serialize(writer, inMemoryXml, ns);
            stream.Flush();
            // Rewind so the caller reads from the first byte rather than from the end of what was
            // written.
            stream.Seek(0, 0);

            return stream;
        }

        /// <summary>
        ///     Десериализует объект из потока
        /// </summary>
        /// <typeparam name="T"> Тип десериализуемого объекта </typeparam>
        /// <param name="data"> Десериализуемый поток </param>
        /// <returns> Десериализованный объект </returns>
        public static T Deserialize<T>(Stream data) where T : class
        {
            // CloseInput = false leaves the caller's stream open; the caller keeps ownership and
            // must dispose it.
            var readerSettings = new XmlReaderSettings { CloseInput = false };
            XmlReader reader = XmlReader.Create(data, readerSettings);
            var serializer = new XmlSerializer(typeof(T));
            
            // The cast throws if the root element does not match T. Malformed XML raises
            // InvalidOperationException from the serializer.
            return (T)serializer.Deserialize(reader);
        }

        #endregion
    }
}
