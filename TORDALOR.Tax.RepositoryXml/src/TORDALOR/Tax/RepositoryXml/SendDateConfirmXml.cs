/*
 * Maps a send-date confirmation to and from XML under a Файл root. DocumentXml holds the
 * confirming organization, the confirmation with its date, time and file list, and the sender and
 * recipient. Each of these is created in the constructor. A participant's kind is chosen by which
 * of several nullable child properties is set, because null children are left out of the output.
 */
using System;
using System.Collections.Generic;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("Файл")]
    public sealed class SendDateConfirmXml
        : EnvelopedDocument<SendDateConfirmXml.DocumentXml>
    {
        public SendDateConfirmXml()
            : base()
        { }

        public sealed class DocumentXml
        {
            public DocumentXml()
            {
                // Form code written as the КНД attribute. TaxDepSendDateConfirmXml uses the same
                // value.
                this.Knd = "1166004";
                // Starts with a special-operator confirmer whose ID and name are empty. Callers
                // overwrite it, for example with new ConfirmerXml(code, name, false) for a tax
                // office.
                this.Confirmer = new ConfirmerXml("", "", true);
                this.Confirm = new ConfirmXml();
                this.Sender = new SenderRecipientXml();
                this.Recipient = new SenderRecipientXml();
            }

            [XmlAttribute("КНД")]
            public string Knd { get; set; }

            /// <summary>
            /// Order fixes the sequence ОргПодт, СведПодтв, СвОтпр, СвПолДок.
            /// </summary>
            [XmlElement("ОргПодт",
                Order = 1)]
            public ConfirmerXml Confirmer { get; set; }

            [XmlElement("СведПодтв",
                Order = 2)]
            public ConfirmXml Confirm { get; set; }

            [XmlElement("СвОтпр",
                Order = 3)]
            public SenderRecipientXml Sender { get; set; }

            [XmlElement("СвПолДок",
                Order = 4)]
            public SenderRecipientXml Recipient { get; set; }
        }

        /// <summary>
        /// The three-argument constructor creates exactly one of SpecOp and TaxDep, so only that one
        /// is written, unless a caller sets both.
        /// </summary>
        public sealed class ConfirmerXml
        {
            /// <summary>
            /// The default has neither confirmer, so a document read back keeps only the one it
            /// holds.
            /// </summary>
            public ConfirmerXml()
            { }

            /// <summary>
            /// The id goes to SpecOp.ID when specOp is true and to TaxDep.Code otherwise. The name
            /// goes to Name in either case.
            /// </summary>
            public ConfirmerXml(String id, String name, Boolean specOp)
            {
                if (specOp)
                {
                    this.SpecOp = new SpecOpPaticipantXml();
                    this.SpecOp.ID = id;
                    this.SpecOp.Name = name;
                }
                else
                {
                    this.TaxDep = new TaxDepParticipantXml();
                    this.TaxDep.Code = id;
                    this.TaxDep.Name = name;
                }
            }

            [XmlElement("СпецОперат",
                Order = 1)]
            public SpecOpPaticipantXml SpecOp { get; set; }

            [XmlElement("НО",
                Order = 2)]
            public TaxDepParticipantXml TaxDep { get; set; }
        }

        public sealed class ConfirmXml
        {
            public ConfirmXml()
            {
                this.Date = String.Empty;
                this.Time = String.Empty;
                this.Files = new List<FileWithSignaturesXml>();
            }

            [XmlAttribute("ДатаОтпр")]
            public String Date { get; set; }

            [XmlAttribute("ВремяОтпр")]
            public String Time { get; set; }

            /// <summary>
            /// Pairs the ДатаОтпр and ВремяОтпр strings with a DateTime. Reading goes through
            /// Helper.ParseDateTime, and writing formats dd.MM.yyyy and HH.mm.ss, so 09:05:00
            /// becomes Time "09.05.00".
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

            /// <summary>
            /// Uses the namespace-level FileWithSignaturesXml, whose file name attribute is
            /// ИмяПостФайла.
            /// </summary>
            [XmlElement("СведОтпрФайл")]
            public List<FileWithSignaturesXml> Files { get; set; }
        }

        /// <summary>
        /// Serves both Sender and Recipient, so both write the ОтпрЮЛ, ОтпрФЛ or ОтпрНО child
        /// names. Only the non-null ones appear, and Email always appears because it starts empty.
        /// </summary>
        public sealed class SenderRecipientXml
        {
            public SenderRecipientXml()
            {
                Email = String.Empty;
            }

            [XmlAttribute("E-mail")]
            public String Email { get; set; }

            [XmlElement("ОтпрЮЛ")]
            public OrganizationParticipantXml Organization { get; set; }

            [XmlElement("ОтпрФЛ")]
            public PersonParticipantXml Person { get; set; }

            [XmlElement("ОтпрНО")]
            public TaxDepParticipantXml Tax { get; set; }
        }
    }
}
