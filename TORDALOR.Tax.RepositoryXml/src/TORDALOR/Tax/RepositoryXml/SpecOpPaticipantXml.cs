/*
 * A special operator's name and identifier as attributes. Both are empty by default, so both
 * attributes are always written.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    public sealed class SpecOpPaticipantXml
    {
        public SpecOpPaticipantXml()
        {
            this.Name = String.Empty;
            this.ID = String.Empty;
        }

        [XmlAttribute("НаимОрг")]
        public String Name { get; set; }

        [XmlAttribute("ИденСОС")]
        public String ID { get; set; }
    }
}
