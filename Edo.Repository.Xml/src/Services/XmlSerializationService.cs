using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Edo.Repository.Serialization;
using LANBEREL.Edo.Repository.Services;

namespace Edo.Repository.Xml.Services
{
    /// <summary>
    /// Сериализация документов и описаний пакетов в XML сериализаторами из <see cref="XmlSerializersFactory"/>.
    /// </summary>
    public class XmlSerializationService : ISerializationService
    {
        private readonly ISerializerFactory<XmlSerializer> _serializers;

        public XmlSerializationService(ISerializerFactory<XmlSerializer> serializers)
        {
            _serializers = serializers;
        }

        /// <summary>
        /// Поток с XML сущности в указанной кодировке, без объявлений пространств имен xsi/xsd;
        /// поток стоит в начале.
        /// </summary>
        public Stream Serialize<T>(T entity, Encoding encoding) where T : class
        {
            var result = new MemoryStream();
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            var settings = new XmlWriterSettings { Encoding = encoding, Indent = true };
            using (XmlWriter writer = XmlWriter.Create(result, settings))
            {
                _serializers.GetSerializer<T>().Serialize(writer, entity, namespaces);
            }
            result.Position = 0;
            return result;
        }

        /// <summary>
        /// Сущность из XML потока; поток с произвольным доступом читается с начала.
        /// </summary>
        public T Deserialize<T>(Stream data) where T : class
        {
            if (data.CanSeek)
                data.Position = 0;
            return (T)_serializers.GetSerializer<T>().Deserialize(data);
        }
    }
}
