/*
 * Holds the certificate requisites received for a contract: each holder's PINs, key usage, subject
 * and flags, plus contract-wide options such as the hash standard and the printing choices. Data
 * comes in from a flat string array of four values per holder, from an XML string, or from a fixed
 * XML file, and goes out only through Save to that file. The XML paths deserialize a whole
 * temporary instance and copy its contract, list and option properties into this one. The array
 * path fills only the four core fields of each Requisite. IsEmpty guards saving and XML loading,
 * so a contract and at least one requisite are required.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using LANBEREL.Utility;
using System.Xml;
using TORDALOR.Crypto;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    [Serializable]
    public class CertificatesRequisites
    {
        #region Внутренние классы

        [Serializable]
        public struct Requisite
        {
            public string UserPIN;
            public string AdminPIN;
            public string Subject; // CN=...;E=...;СНИЛС=...;ИНН=...;ОГРН=...;L=...;S=...;STREET=...;O=...;OU=...;C=RU;T=...;G=...;Sn=...
            public string EKU;
            public string Serial;
            public bool Qualified;
            [NonSerialized]
            public string Container;
            [NonSerialized]
            public int Slot;
            [NonSerialized]
            public KeyCarrierType KeyCarrier;
            public bool PrivateKeyValidityPeriod;
            public bool Exportable;
            /// <summary>
            /// Requisite.IsSigner : Если elements a0:IsSigner = true, то учталь являетя руководитель организации и ему обязательно необходимо
            /// поставить в соответсвие ключевой носитель в котором будет хранится ключ подписи. В обратном случае требуется 
            /// назначить ключевой носитель на главного бухгалтера
            /// </summary>
            public bool IsSigner;
            public string Phone;//a0:Phone
            public string CryptoProCA2Template;//a0:CaTemplate[@name="CryptoProCA2"]
            /// <summary>
            /// Unlike new Requisite(), which leaves type defaults, this constructor sets Slot to
            /// -1, KeyCarrier to Undefined, and Serial and Container to empty strings, so a
            /// requisite built here has Slot -1 rather than 0.
            /// </summary>
            public Requisite(string UserPIN,
                             string AdminPIN,
                             string EKU,
                             string Subject,
                             bool IsSigner,
                             string Phone,
                             string CryptoProCA2Template)
            {
                this.UserPIN = UserPIN;
                this.AdminPIN = AdminPIN;
                this.Subject = Subject;
                this.EKU = EKU;
                this.Serial = "";
                this.Qualified = false;
                this.PrivateKeyValidityPeriod = false;
                this.Container = "";
                this.Slot = -1;
                this.KeyCarrier = KeyCarrierType.Undefined;
                this.Exportable = false;
                this.IsSigner = IsSigner;
                this.Phone = Phone;
                this.CryptoProCA2Template = CryptoProCA2Template;
            }
        }

        #endregion

        #region Свойства

        //Данные берет из LANBEREL.Resources.
        //Т.е. всегда на месте ..\Output\... для для Debug и ..\..\Output\... для Release
        public virtual string FileName { get { return Helper.FullPath("CertificatesRequisites.xml"); } }

        public string Contract { get; set; }
        [XmlArray("Requisites")]
        protected List<Requisite> m_Requisites;//<Реквизит>...</Реквизит>
        public List<Requisite> Requisites { get { return m_Requisites; } }

        public virtual bool IsEmpty
        {
            // A missing contract, a null list or an empty list each make the instance empty; Save
            // and both XML-reading Load methods throw in that case.
            get { return string.IsNullOrEmpty(Contract) || m_Requisites == null || m_Requisites.Count < 1; }
        }

        public string SignerFullName { get; set; }

        /// <summary>
        /// Указывает на то, что для формирования запросов на сертификаты применять ГОСТ Р 34.11-2012
        /// </summary>
        public bool IsGOST2012 { get; set; }

        /// <summary>
        /// Указывает на тот факт, что в процессе подтверждения позиции с СМС код должно что-то произойти 
        /// (при интеграции)
        /// </summary>
        public bool RequireSMSCode { get; set; }
        /// <summary>
        /// Печатать бланк подтверждения позиции?
        /// </summary>
        public string PrintedInfoCard { get; set; }
        /// <summary>
        /// Печатать запросы на сертификаты?
        /// </summary>
        public string PrintedCertRequests { get; set; }
        public string RemoteCertsIssueCertificate { get; set; }

        #endregion

        #region Конструкторы

        public CertificatesRequisites()
        {
            Contract = "";
            m_Requisites = new List<Requisite>();
        }
        public CertificatesRequisites(bool LoadFromFile)
        {
            if (LoadFromFile)
                Load();
            else
            {
                Contract = "";
                m_Requisites = new List<Requisite>();
            }
        }

        /// <summary>
        /// Contract is assigned before Load, which checks it again and throws for null or empty.
        /// </summary>
        public CertificatesRequisites(string Contract, string[] CRM_Response)
        {
            this.Contract = Contract;
            m_Requisites = new List<Requisite>();
            Load(Contract, CRM_Response);
        }

        /// <summary>
        /// Contract is not set here; Load fills it from the XML and throws if the string is null or
        /// empty.
        /// </summary>
        public CertificatesRequisites(string CRM_Response)
        {
            m_Requisites = new List<Requisite>();
            Load(CRM_Response);
        }

        #endregion

        /// <summary>
        /// Virtual, like FileName, so a derived class can read from another file. SignerFullName is
        /// not copied from the file, while the other option properties are.
        /// </summary>
        public virtual void Load()
        {
            if (!File.Exists(FileName))
                throw new ArgumentException("Не найден файл реквизитов!");
            using (StreamReader reader = new StreamReader(FileName, UnicodeEncoding.UTF8))
            {
                CertificatesRequisites reader_CertificatesRequisites = (new XmlSerializer(typeof(CertificatesRequisites))).Deserialize(reader) as CertificatesRequisites;
                if (reader_CertificatesRequisites.IsEmpty)
                    throw new Exception("Ошибка чтения файла реквизитов!");
                Contract = reader_CertificatesRequisites.Contract;
                m_Requisites = reader_CertificatesRequisites.m_Requisites;
                IsGOST2012 = reader_CertificatesRequisites.IsGOST2012;
                RequireSMSCode = reader_CertificatesRequisites.RequireSMSCode;
                PrintedInfoCard = reader_CertificatesRequisites.PrintedInfoCard;
                PrintedCertRequests = reader_CertificatesRequisites.PrintedCertRequests;
                RemoteCertsIssueCertificate = reader_CertificatesRequisites.RemoteCertsIssueCertificate;
            }
        }
        public void Load(string Contract, string[] CRM_Response)
        {
            if (string.IsNullOrEmpty(Contract))
                throw new ArgumentNullException("Contract");
            // The array must hold a whole number of four-value groups, at least one: 8 items give
            // two requisites, while 0, 3 or 6 items are rejected.
            if (CRM_Response == null || CRM_Response.Length < 4 || CRM_Response.Length % 4 != 0)
                throw new ArgumentException("CRM_Response");
            this.Contract = Contract;
            m_Requisites.Clear();
            int count = CRM_Response.Length / 4;
            for (int i = 0; i < count; i++)
            {
                // Built with the parameterless struct constructor, so the fields other than the
                // four set below keep type defaults: null Serial, Phone and Container, false
                // flags, and Slot 0.
                Requisite requisite = new Requisite();
                // Group i occupies indices 4i to 4i+3, in the order UserPIN, AdminPIN, EKU,
                // Subject; for i = 1 the values come from items 4, 5, 6 and 7.
                requisite.UserPIN = CRM_Response[i * 4];
                requisite.AdminPIN = CRM_Response[i * 4 + 1];
                requisite.EKU = CRM_Response[i * 4 + 2];
                requisite.Subject = CRM_Response[i * 4 + 3];
                m_Requisites.Add(requisite);
            }
        }
        public void Load(string CRM_Response)
        {
            if (string.IsNullOrEmpty(CRM_Response))
                throw new ArgumentNullException("CRM_Response");

            // The list is cleared before parsing, so if the XML is malformed or deserializes as
            // empty, this instance is left with no requisites.
            m_Requisites.Clear();
            using (StringReader stringReader = new StringReader(CRM_Response))
            using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                CertificatesRequisites reader_CertificatesRequisites = (new XmlSerializer(typeof(CertificatesRequisites))).Deserialize(xmlReader) as CertificatesRequisites;
                if (reader_CertificatesRequisites.IsEmpty)
                    throw new Exception("Ошибка чтения реквизитов!");
                Contract = reader_CertificatesRequisites.Contract;
                // The temporary instance's list is taken over as it is, not merged into the
                // cleared one.
                m_Requisites = reader_CertificatesRequisites.m_Requisites;
                IsGOST2012 = reader_CertificatesRequisites.IsGOST2012;
                RequireSMSCode = reader_CertificatesRequisites.RequireSMSCode;
                PrintedInfoCard = reader_CertificatesRequisites.PrintedInfoCard;
                PrintedCertRequests = reader_CertificatesRequisites.PrintedCertRequests;
                RemoteCertsIssueCertificate = reader_CertificatesRequisites.RemoteCertsIssueCertificate;
            }
        }
        public void Save()
        {
            if (IsEmpty)
                throw new Exception("CertificatesRequisites.IsEmpty");
            // Overwrites the file at FileName with the whole instance, encoded as UTF-8.
            using (XmlTextWriter writer = new XmlTextWriter(FileName, Encoding.UTF8))
                (new XmlSerializer(typeof(CertificatesRequisites))).Serialize(writer, this);
        }
    }
}
