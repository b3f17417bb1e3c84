// Data contracts of the update server's client (the program's own client code): the members that its callers use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LANBEREL.Repository.DTO;

namespace TORDALOR.UpdateServiceProxy
{
    /// <summary>
    /// Описание обновления программы на сервере
    /// </summary>
    [DataContract]
    public class UpdateInfo
    {
        [DataMember]
        public Version Version { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public long Size { get; set; }
    }

    /// <summary>
    /// Часть содержимого файла обновления
    /// </summary>
    [DataContract]
    public class UpdateContent : IContentDTO
    {
        [DataMember]
        public byte[] Content { get; set; }

        [DataMember]
        public long RemainingBytesCount { get; set; }
    }

    /// <summary>
    /// Список сертификатов удостоверяющих центров
    /// </summary>
    [DataContract]
    public class CertificateList
    {
        [DataMember]
        public List<Certificate> Certificates { get; set; }

        [DataContract]
        public class Certificate
        {
            [DataMember]
            public string Thumbprint { get; set; }

            /// <summary>
            /// Сертификат в Base64
            /// </summary>
            [DataMember]
            public string Content { get; set; }
        }
    }

    /// <summary>
    /// Новость
    /// </summary>
    [DataContract]
    public partial class NewsItem
    {
        [DataMember]
        public DateTime ExpirationDateUTC { get; set; }
    }

    /// <summary>
    /// Хранилище новостей в локальном xml-файле
    /// </summary>
    public class NewsItemsStore
    {
        private readonly string _filePath;
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<NewsItem>));

        public NewsItemsStore(string filePath)
        {
            _filePath = filePath;
        }

        public IEnumerable<NewsItem> LoadAll()
        {
            if (!File.Exists(_filePath))
                return Enumerable.Empty<NewsItem>();
            using (var stream = File.OpenRead(_filePath))
                return (List<NewsItem>)Serializer.Deserialize(stream);
        }

        public void Save(IEnumerable<NewsItem> items)
        {
            using (var stream = File.Create(_filePath))
                Serializer.Serialize(stream, items.ToList());
        }
    }
}

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference
{
    /// <summary>
    /// Элемент справочника СОНО
    /// </summary>
    [DataContract]
    public class SonoDictionaryElement
    {
        [DataMember]
        public string key { get; set; }

        [DataMember]
        public string label { get; set; }
    }
}
