/*
 * Error record under an ошибка root, with code, description and extra-info elements in that order.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("ошибка")]
    public sealed class ErrorXml
    {
        public ErrorXml()
        {
            // Only Description defaults to empty and is always written. Code and AdditionalData
            // stay null and are omitted when unset.
            this.Description = String.Empty;
        }

        [XmlElement("кодОшибки",
            Order = 1)]
        public String Code { get; set; }

        [XmlElement("описание",
            Order = 2)]
        public String Description { get; set; }

        [XmlElement("ДопСв",
            Order = 3)]
        public String AdditionalData { get; set; }
    }
}
