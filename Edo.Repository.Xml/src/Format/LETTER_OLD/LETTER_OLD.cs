/*
 * Maps a letter layout for XmlSerializer. The root Файл carries only an ИдФайл attribute, and
 * Документ and СвПисьм are nested as child elements.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.LETTER_OLD
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }

        public ФайлДокумент Документ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументСвПисьм СвПисьм { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвПисьм
    {
        /// <summary>
        /// Kept as a string attribute, so reading does no boolean or enum parsing and any text
        /// passes through.
        /// </summary>
        [XmlAttribute]
        public string ОтветнПодп { get; set; }

        public string ТемаПисьма { get; set; }

        public string ТекстПисьма { get; set; }
    }
}
