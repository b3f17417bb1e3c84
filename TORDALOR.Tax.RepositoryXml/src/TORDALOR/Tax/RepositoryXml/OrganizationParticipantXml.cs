/*
 * An organization's name, ИНН and КПП as attributes. Each starts empty, so all three attributes
 * are written unless set to null.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    public sealed class OrganizationParticipantXml
    {
        public OrganizationParticipantXml()
        {
            this.Name = String.Empty;
            this.Inn = String.Empty;
            this.Kpp = String.Empty;
        }

        [XmlAttribute("НаимОрг")]
        public String Name { get; set; }

        [XmlAttribute("ИННЮЛ")]
        public String Inn { get; set; }

        [XmlAttribute("КПП")]
        public String Kpp { get; set; }
    }
}
