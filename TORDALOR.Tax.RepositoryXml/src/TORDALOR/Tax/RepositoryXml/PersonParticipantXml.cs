/*
 * A person with an ИННФЛ attribute and a ФИО child. The name object is created in the constructor,
 * so ФИО is always written.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml;
    using System.Xml.Serialization;

    public sealed class PersonParticipantXml
    {
        public PersonParticipantXml()
        {
            this.Inn = String.Empty;
            this.Fio = new FioXml();
        }

        [XmlAttribute("ИННФЛ")]
        public String Inn { get; set; }

        [XmlElement("ФИО",
            Order = 1)]
        public FioXml Fio { get; set; }
    }
}
