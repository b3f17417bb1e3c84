/*
 * Maps a root Файл element with no namespace, reading just its ИдФайл and ВерсПрог attributes as
 * text. The serializer skips any other content.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.UO_SIGN
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }

        [XmlAttribute]
        public string ВерсПрог { get; set; }
    }
}
