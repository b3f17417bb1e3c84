/*
 * Maps an acceptance notice to and from XML under a Файл root. The envelope base supplies the file
 * attributes and a Документ element. DocumentXml nests the confirming party, the notice with its
 * received files and signatures, and the sender and recipient. Every nested object is created up
 * front, so a fresh instance serializes without null checks, and a reader overwrites these
 * defaults.
 */
using System;
using System.Collections.Generic;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("Файл")]
    public sealed class AcceptNotificationXml
        : EnvelopedDocument<AcceptNotificationXml.DocumentXml>
    {
        public AcceptNotificationXml()
            : base()
        { }

        [Serializable]
        public sealed class DocumentXml
        {
            public DocumentXml()
            {
                // Written as the КНД attribute of Документ. The constructor fixes this form code,
                // and only a read or an explicit set changes it.
                this.Knd = "1166008";
                this.Note = new NoteXml();
                this.Accepter = new ParticipientXml();
                this.Sender = new ParticipientXml();
                this.Recipient = new ParticipientXml();
            }

            [XmlAttribute("КНД")]
            public String Knd { get; set; }

            /// <summary>
            /// Order values fix the child sequence ПодтвДок, СвИзвещП, ОтпрДок, ПолДок whatever the
            /// declaration order. Once one element in a class has Order, XmlSerializer requires it
            /// on every element of that class.
            /// </summary>
            [XmlElement("ПодтвДок",
                Order = 1)]
            public ParticipientXml Accepter { get; set; }

            [XmlElement("СвИзвещП",
                Order = 2)]
            public NoteXml Note { get; set; }

            [XmlElement("ОтпрДок",
                Order = 3)]
            public ParticipientXml Sender { get; set; }

            [XmlElement("ПолДок",
                Order = 4)]
            public ParticipientXml Recipient { get; set; }
        }

        public sealed class NoteXml
        {
            public NoteXml()
            {
                this.Date = String.Empty;
                this.Time = String.Empty;
                this.Files = new List<FileWithSignaturesXml>();
            }

            [XmlAttribute("ДатаПол")]
            public String Date { get; set; }

            [XmlAttribute("ВремяПол")]
            public String Time { get; set; }

            [XmlElement("СведПолФайл")]
            public List<FileWithSignaturesXml> Files { get; set; }

            /// <summary>
            /// Bridges the two string attributes and a DateTime. The getter leaves parsing to
            /// Helper.ParseDateTime. The setter writes day.month.year and hour.minute.second, so
            /// 14:07:09 becomes Time "14.07.09".
            /// </summary>
            [XmlIgnore]
            public DateTime DateTime
            {
                get
                {
                    return Helper.ParseDateTime(this.Date, this.Time);
                }
                set
                {
                    this.Date = value.ToString("dd.MM.yyyy");
                    this.Time = value.ToString("HH.mm.ss");
                }
            }
        }

        public sealed class ParticipientXml
        {
            public ParticipientXml()
            {
                // Email starts empty, so the E-mail attribute is always written. TaxCode, Person,
                // Organization and SpecOp stay null and are omitted until one is set.
                this.Email = String.Empty;
            }

            [XmlAttribute("E-mail")]
            public String Email { get; set; }

            [XmlElement("КодНО")]
            public String TaxCode { get; set; }

            [XmlElement("ФЛ")]
            public PersonParticipantXml Person { get; set; }

            [XmlElement("ЮЛ")]
            public OrganizationParticipantXml Organization { get; set; }

            [XmlElement("СпецОперат")]
            public SpecOpPaticipantXml SpecOp { get; set; }
        }
    }
}
