// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_AKCTABAK_1_168_00_05_01_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументАкцТабак АкцТабак { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПериод Период { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабак
    {
        [XmlAttribute]
        public string СумНалПУ { get; set; }

        [XmlAttribute]
        public string РасчАкц { get; set; }

        [XmlAttribute]
        public string РасчАкцСП { get; set; }

        [XmlAttribute]
        public string РеалТабИздЭксп { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументПериод
    {
        Item34,
        Item90,
        Item96,
    }

}
