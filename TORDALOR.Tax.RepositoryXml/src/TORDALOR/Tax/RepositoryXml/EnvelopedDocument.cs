/*
 * Base for Файл-style roots. It holds the file id, program version and form version attributes and
 * one Документ child of type T.
 */
using System;
using System.Xml.Serialization;

namespace TORDALOR.Tax.RepositoryXml
{
    public abstract class EnvelopedDocument<T>
        where T : new()
    {
        public EnvelopedDocument()
        {
            this.FileId = String.Empty;
            this.ProgramVersion = String.Empty;
            this.FormVersion = "5.03";

            // The new() constraint lets the envelope build its body eagerly. Deserialization
            // replaces it with the parsed one.
            this.Document = new T();
        }

        [XmlAttribute("ИдФайл")]
        public String FileId { get; set; }

        [XmlAttribute("ВерсПрог")]
        public String ProgramVersion { get; set; }

        [XmlAttribute("ВерсФорм")]
        public String FormVersion { get; set; }

        [XmlElement("Документ",
            Order = 1)]
        public T Document { get; set; }
    }
}
