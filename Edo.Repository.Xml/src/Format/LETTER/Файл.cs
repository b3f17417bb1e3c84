/*
 * Maps a letter document for XmlSerializer. The root Файл element carries its identifiers as
 * attributes, and a single Документ child holds Составитель and the СвПисьм section with
 * ТемаПисьма and ТекстПисьма.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.LETTER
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

        /// <summary>
        /// These are plain strings rather than enums, so any ВерсФорм or КНД text is accepted on
        /// read and written back verbatim.
        /// </summary>
        [XmlAttribute]
        public string ВерсФорм { get; set; }

        public ФайлДокумент Документ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public string КНД { get; set; }

        public СвСост Составитель { get; set; }

        public ФайлДокументСвПисьм СвПисьм { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвПисьм
    {
        public СвТребОтвПодпТип СвТребОтвПодп { get; set; }

        public string ТемаПисьма { get; set; }

        public string ТекстПисьма { get; set; }
    }
}
