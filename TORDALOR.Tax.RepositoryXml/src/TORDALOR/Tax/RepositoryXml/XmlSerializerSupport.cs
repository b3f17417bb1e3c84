/*
 * A correspondence party with an identifier and a role written as attributes. Clone is a shallow
 * copy, which still gives an independent ID because strings are immutable.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using LANBEREL.Tax.Repository.Enums;

namespace TORDALOR.Tax.RepositoryXml
{
    public class СorrespondencePartyXml
    {
        [XmlAttribute("идентификаторСубъекта")]
        public String ID { get; set; }

        [XmlAttribute("типСубъекта")]
        public ParticipantRole Role { get; set; }

        public СorrespondencePartyXml()
        {
            this.ID = String.Empty;
        }

        public СorrespondencePartyXml Clone()
        {
            return (СorrespondencePartyXml)this.MemberwiseClone();
        }
    }
}
