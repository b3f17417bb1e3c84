/*
 * Tax office code and name as attributes. Both start null and are omitted until set.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    public sealed class TaxDepParticipantXml
    {
        [XmlAttribute("КодНО")]
        public String Code { get; set; }

        [XmlAttribute("НаимНО")]
        public String Name { get; set; }
    }
}
