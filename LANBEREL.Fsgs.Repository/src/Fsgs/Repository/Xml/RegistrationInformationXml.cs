/*
 * Builds the регистрационнаяИнформация document: a formation timestamp followed by a wrapped list
 * of subjects, each with attributes and certificate elements. The DateTime constructor formats the
 * time with ToDateTimeString and starts an empty subject list for callers to fill. The
 * parameterless constructors serve XmlSerializer and leave the lists null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Utility;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.Repository.Xml
{
    [XmlRoot("регистрационнаяИнформация")]
    public class RegistrationInformationXml : XmlMapperBase
    {
        /// <summary>
        /// Order puts the timestamp before the subject list; once one member sets Order,
        /// XmlSerializer requires it on every element member of the type.
        /// </summary>
        [XmlElement("датаВремяФормирования", Order = 1)]
        public string DateTime { get; set; }

        [XmlArray("списокСубъектов", Order = 2)]
        [XmlArrayItem("субъект")]
        public List<RegistrationSubjectXml> Subjects { get; set; }

        public RegistrationInformationXml()
        { }

        public RegistrationInformationXml(DateTime dateTime)
        {
            DateTime = dateTime.ToDateTimeString();
            Subjects = new List<RegistrationSubjectXml>();
        }
    }
    public class RegistrationSubjectXml
    {
        [XmlAttribute("идентификаторСубъекта")]
        public string ID { get; set; }

        [XmlAttribute("типСубъекта")]
        public string SubjectType { get; set; }

        [XmlAttribute("имя")]
        public string Name { get; set; }

        [XmlAttribute("активный")]
        public bool Active { get; set; }

        [XmlElement("сертификат")]
        public List<string> Certificates { get; set; }

        public RegistrationSubjectXml()
        { }

        /// <summary>
        /// The role is written through ToDescription, not as the enum member name.
        /// </summary>
        public RegistrationSubjectXml(string subjectID, ParticipantRole role)
        {
            ID = subjectID;
            SubjectType = role.ToDescription();
            Certificates = new List<string>();
        }
    }
}
