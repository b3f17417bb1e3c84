/*
 * Defines types for XmlSerializer: two classes whose string properties are written as XML
 * attributes, and two enums whose members are written as the literal text given in XmlEnum.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.UVUTOCH
{
    [Serializable]
    public class ФИОТип
    {
        [XmlAttribute]
        public string Фамилия { get; set; }

        [XmlAttribute]
        public string Имя { get; set; }

        [XmlAttribute]
        public string Отчество { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвУчастЭДОЮЛ
    {
        [XmlAttribute]
        public string НаимОрг { get; set; }

        [XmlAttribute]
        public string ИННЮЛ { get; set; }

        [XmlAttribute]
        public string КПП { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКНД
    {
        /// <summary>
        /// XmlEnum sets the written text, so Item1115113 serializes as "1115113". Text not listed
        /// here fails on deserialization.
        /// </summary>
        [XmlEnum("1115113")]
        Item1115113,
        [XmlEnum("1175002")]
        Item1175002,
        [XmlEnum("1175018")]
        Item1175018
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлВерсФорм
    {
        /// <summary>
        /// This is the only member, so "1.02" is the only text this enum reads or writes.
        /// </summary>
        [XmlEnum("1.02")]
        Item102
    }
}
