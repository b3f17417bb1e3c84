/*
 * A person's last, first and middle name as three attributes. All start empty, so each attribute
 * is written even when unset.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml;
    using System.Xml.Serialization;

    public sealed class FioXml
    {
        public FioXml()
        {
            this.FirstName = this.MiddleName = this.LastName = String.Empty;
        }

        [XmlAttribute("Фамилия")]
        public String LastName { get; set; }

        [XmlAttribute("Имя")]
        public String FirstName { get; set; }

        [XmlAttribute("Отчество")]
        public String MiddleName { get; set; }
    }
}
