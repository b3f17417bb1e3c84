/*
 * Maps a tax-office send-date confirmation to and from XML under a Файл root. DocumentXml lists
 * the recipient first, then the sending office with its signer, then the confirmation with its
 * date, time and files. Nested types here shadow same-named namespace types. Inside this class,
 * FileWithSignaturesXml therefore means the nested class, with its ИдФайлПол attribute.
 */
using System;
using System.Collections.Generic;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("Файл")]
    public sealed class TaxDepSendDateConfirmXml
        : EnvelopedDocument<TaxDepSendDateConfirmXml.DocumentXml>
    {
        public TaxDepSendDateConfirmXml()
            : base()
        { }

        public sealed class DocumentXml
        {
            public DocumentXml()
            {
                // Same form code as SendDateConfirmXml. CreateDate has no default, so ДатаДок is
                // omitted until set.
                this.Knd = "1166004";
                this.Confirm = new ConfirmXml();
                this.Sender = new SenderXml();
                this.Recipient = new RecipientXml();
            }

            [XmlAttribute("КНД")]
            public string Knd { get; set; }

            [XmlAttribute("ДатаДок")]
            public string CreateDate { get; set; }

            /// <summary>
            /// Order puts СвПол before СвОтпр and СведПодтв, the reverse of SendDateConfirmXml's
            /// sender-first layout.
            /// </summary>
            [XmlElement("СвПол",
                Order = 1)]
            public RecipientXml Recipient { get; set; }

            [XmlElement("СвОтпр",
                Order = 2)]
            public SenderXml Sender { get; set; }

            [XmlElement("СведПодтв",
                Order = 3)]
            public ConfirmXml Confirm { get; set; }
        }

        public sealed class ConfirmerXml
        {
            /// <summary>
            /// Unlike SendDateConfirmXml.ConfirmerXml, the default here chains to a
            /// special-operator confirmer with empty ID and name. SpecOp is therefore always
            /// present after construction.
            /// </summary>
            public ConfirmerXml()
                : this("", "", true)
            { }

            /// <summary>
            /// The id fills SpecOp.ID, or TaxDep.Code when specOp is false. The other child stays
            /// null and is not written.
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
            /// Setting a DateTime writes dd.MM.yyyy and HH.mm.ss into ДатаОтпр and ВремяОтпр, so
            /// 23:59:01 gives Time "23.59.01". Reading goes through Helper.ParseDateTime.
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
            /// Resolves to the nested FileWithSignaturesXml below, not the namespace-level one.
            /// </summary>
            [XmlElement("СведПолФайл")]
            public List<FileWithSignaturesXml> Files { get; set; }
        }

        public sealed class FileWithSignaturesXml
        {
            public FileWithSignaturesXml()
            {
                this.FileName = String.Empty;
                this.Signatures = new List<String>();
            }

            [XmlAttribute("ИдФайлПол")]
            public String FileName { get; set; }

            [XmlElement("ЭЦППолФайл")]
            public List<String> Signatures { get; set; }
        }

        public sealed class RecipientXml
        {
            public RecipientXml()
            {
                Email = String.Empty;
            }

            [XmlAttribute("E-mail")]
            public String Email { get; set; }

            /// <summary>
            /// SenderType, Organization and Person start null and are omitted unless set. Email is
            /// always written.
            /// </summary>
            [XmlAttribute("ПрОтпр")]
            public String SenderType { get; set; }

            [XmlElement("НПЮЛ")]
            public OrganizationParticipantXml Organization { get; set; }

            [XmlElement("НПФЛ")]
            public PersonParticipantXml Person { get; set; }
        }

        public sealed class SenderXml
        {
            public SenderXml()
            {
                Email = String.Empty;
            }

            /// <summary>
            /// TaxCode and Signer start null and are omitted unless set, while Email is always
            /// written.
            /// </summary>
            [XmlAttribute("КодНО")]
            public String TaxCode { get; set; }

            [XmlAttribute("E-mail")]
            public String Email { get; set; }

            [XmlElement("Подписант")]
            public SignerXml Signer { get; set; }
        }

        public sealed class SignerXml
        {
            public SignerXml()
            {
                // The ФИО child is always written. Job stays null, so Должн is omitted until set.
                this.FIO = new FioXml();
            }

            [XmlAttribute("Должн")]
            public String Job { get; set; }

            [XmlElement("ФИО")]
            public FioXml FIO { get; set; }
        }
    }
}
