/*
 * Maps the abonent's details to an XML document with root FSGS and Cyrillic element names, and
 * reads or writes it with XmlSerializer. Load and Save open their own file stream and close it
 * when done, while LoadFromXml reads a stream the caller owns and leaves it open.
 */
using System.IO;
using System.Xml.Serialization;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure
{
    [XmlRoot("FSGS")]
    public class AbonentSettings
    {
        public static AbonentSettings Load(string fileName)
        {
            // FileMode.Open makes a missing file fail here instead of producing empty settings.
            using (var s = new FileStream(fileName, FileMode.Open))
            {
                var serializer = new XmlSerializer(typeof(AbonentSettings));
                return (AbonentSettings)serializer.Deserialize(s);
            }
        }

        public static AbonentSettings LoadFromXml(Stream stream)
        {
            var serializer = new XmlSerializer(typeof(AbonentSettings));
            return (AbonentSettings)serializer.Deserialize(stream);
        }

        public void Save(string fileName)
        {
            // FileMode.Create truncates an existing file, so each save replaces the whole
            // document.
            using (var s = new FileStream(fileName, FileMode.Create))
            {
                var serializer = new XmlSerializer(typeof(AbonentSettings));
                serializer.Serialize(s, this);
            }
        }
        [XmlElement("Название")]
        public string Name { get; set; }

        [XmlElement("ИНН")]
        public string INN { get; set; }

        [XmlElement("Email")]
        public string Email { get; set; }

        [XmlElement("ОКПО")]
        public string OKPO { get; set; }

        [XmlElement("Сертификат")]
        public string Certificate { get; set; }
    }
}
