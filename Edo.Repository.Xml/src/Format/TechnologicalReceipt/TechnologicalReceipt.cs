/*
 * Maps a root TechnologicalReceipt element with no namespace, reading only its resultDocId
 * attribute as plain text.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.TechnologicalReceipt
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class TechnologicalReceipt
    {
        [XmlAttribute]
        public string resultDocId { get; set; }
    }
}
