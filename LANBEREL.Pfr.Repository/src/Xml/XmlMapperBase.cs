using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Common;

namespace LANBEREL.Pfr.Repository.Xml
{
    /// <summary>
    /// Базовый класс XML-документов обмена с ПФР: сохраняет объект в поток по его типу времени
    /// выполнения, без объявлений пространств имен xsi и xsd.
    /// </summary>
    public class XmlMapperBase
    {
        /// <summary>
        /// Настройки записи: Windows-1251 с отступами по умолчанию.
        /// </summary>
        protected virtual XmlWriterSettings SerializationSettings
        {
            get
            {
                return new XmlWriterSettings
                {
                    Encoding = Encodings.Windows1251,
                    Indent = true,
                    IndentChars = "   ",
                    NewLineHandling = NewLineHandling.Replace,
                    NewLineChars = Environment.NewLine
                };
            }
        }

        public void Save(Stream stream)
        {
            var ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            using (var writer = XmlWriter.Create(stream, SerializationSettings))
            {
                new XmlSerializer(GetType()).Serialize(writer, this, ns);
            }
        }
    }

    /// <summary>
    /// XML-документ, который также загружается из файла в объект своего типа.
    /// </summary>
    public class XmlMapperTyped<T> : XmlMapperBase where T : XmlMapperTyped<T>
    {
        public T Load(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
