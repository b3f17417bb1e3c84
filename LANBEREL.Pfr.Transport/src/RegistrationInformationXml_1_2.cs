using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Xml;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Регистрационная информация
    /// </summary>
    [XmlRoot("регистрационнаяИнформация")]
    public class RegistrationInformationXml_1_2 : XmlMapperBase
    {
        /// <summary>
        /// Дата-время формирования
        /// Обязательный элемент
        /// </summary>
        [XmlElement("датаВремяФормирования", Order = 1)]
        public string UTCDateTime { get; set; }

        /// <summary>
        /// Список субъектов информационного обмена. 
        /// Обязательный элемент
        /// </summary>
        [XmlElement("списокСубъектов", Order = 2)]
        public RegistrationSubjectListXml_1_2 SubjectsNode { get; set; }


        /// <summary>
        /// For deserialization; SubjectsNode stays null.
        /// </summary>
        public RegistrationInformationXml_1_2()
        {
        }

        /// <summary>
        /// Despite the property name, the value is written as given; the constructor does not
        /// convert it to UTC.
        /// </summary>
        public RegistrationInformationXml_1_2(System.DateTime dateTime)
        {
            this.UTCDateTime = dateTime.ToPRFDateTimeString();
            this.SubjectsNode = new RegistrationSubjectListXml_1_2();
            // The subject list is created empty so subjects can be added straight away.
            this.SubjectsNode.Subjects = new List<RegistrationSubjectXml_1_2>();
        }
    }

    /// <summary>
    /// Wrapper element; each subject is written as a repeated "субъект" element directly inside it,
    /// with no extra array element.
    /// </summary>
    public class RegistrationSubjectListXml_1_2
    {
        /// <summary>
        /// Субъекты информационного обмена
        /// </summary>
        [XmlElement("субъект")]
        public List<RegistrationSubjectXml_1_2> Subjects
        {
            // Null unless set by the caller; the parameterless constructor leaves it
            // uninitialised.
            get;
            set;
        }
        
        public RegistrationSubjectListXml_1_2()
        {
        }
    }

    public class RegistrationSubjectXml_1_2
    {
        /// <summary>
        /// Идентификатор участника информационного обмена (в ПФР)
        /// Обязательный атрибут
        /// </summary>
        [XmlAttribute("идентификаторСубъекта")]
        public string ID { get; set; }

        /// <summary>
        /// Тип субъекта участника информационного обмена (в ПФР)
        /// Обязательный атрибут
        /// </summary>
        [XmlAttribute("типСубъекта")]
        public string SubjectType { get; set; }

        /// <summary>
        /// Имя субъекта участника информационного обмена (в ПФР)
        /// Обязательный атрибут
        /// </summary>
        [XmlAttribute("имя")]
        public string Name { get; set; }

        /// <summary>
        /// Информация о действующих средствах электронной подписи
        /// </summary>
        [XmlElement("списокСертификатов")]
        public List<RegistrationCertificateListXml_1_2> CertificatesNode { get; set; }

        public RegistrationSubjectXml_1_2()
        {
        }

        /// <summary>
        /// Type is the description text of the participant role; the certificate list starts empty.
        /// </summary>
        public RegistrationSubjectXml_1_2(string subjectID, ParticipantRole role, string name)
        {
            ID = subjectID;
            SubjectType = role.ToDescription();
            Name = name;
            CertificatesNode = new List<RegistrationCertificateListXml_1_2>();
        }
    }

    public class RegistrationCertificateListXml_1_2
    {
        /// <summary>
        /// Тип подписанта. Одно из значений: PFR, Insurer
        /// Обязательный атрибут
        /// </summary>
        [XmlAttribute("типПодписанта")]
        public string SignerRole { get; set; }

        /// <summary>
        /// сертификат
        /// </summary>
        [XmlElement("сертификат")]
        public List<RegistrationCertificateXml_1_2> Certificates { get; set; }

        public RegistrationCertificateListXml_1_2()
        {
        }

        /// <summary>
        /// Signer role is stored as its description text; the certificate list starts empty.
        /// </summary>
        public RegistrationCertificateListXml_1_2(SignerRole role)
        {
            this.SignerRole = role.ToDescription();
            this.Certificates = new List<RegistrationCertificateXml_1_2>();
        }
    }

    public class RegistrationCertificateXml_1_2
    {
        /// <summary>
        /// Признак актуальности средства ЭП. Обязательный атрибут
        /// </summary>
        [XmlAttribute("активный")]
        public bool Active { get; set; }

        /// <summary>
        /// Содержимое файла сертификата средства ЭП
        /// </summary>
        [XmlText]
        public string Content { get; set; }

        public RegistrationCertificateXml_1_2()
        {
        }

        /// <summary>
        /// The certificate bytes are written as Base64 text, e.g. bytes {1,2,3} become "AQID".
        /// </summary>
        public RegistrationCertificateXml_1_2(byte[] pkcs, bool active)
        {
            Active = active;
            Content = System.Convert.ToBase64String(pkcs);
        }
    }
}
