/*
 * Letter description with an optional reply reference, an optional category and a subject.
 */
namespace TORDALOR.Tax.RepositoryXml
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("описание")]
    public sealed class LetterDescriptionXml
    {
        public LetterDescriptionXml()
        {
            // ResponseTo and Category stay null, so their elements are omitted unless set. Subject
            // is empty and is always written as тема.
            this.ResponseTo = null;
            this.Category = null;
            this.Subject = String.Empty;
        }

        [XmlElement("ответНа",
            Order = 1)]
        public String ResponseTo { get; set; }

        [XmlElement("категория",
            Order = 2)]
        public String Category { get; set; }

        [XmlElement("тема",
            Order = 3)]
        public String Subject { get; set; }
    }
}
