// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.UT_UVUMNALPNS_1_243_00_05_01_01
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
        public ФайлДокументУвУмНалСумСтрВзн УвУмНалСумСтрВзн { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументУвУмНалСумСтрВзнСумСтрВзнУмНал
    {
        [XmlAttribute]
        public string СумСтрВзнУмНал { get; set; }

        [XmlAttribute]
        public string ОбщСумНалПатУм { get; set; }

        [XmlAttribute]
        public ФДокументУвУмНалСумСтрВзнСумСтрВзнУмНалПрНП ПрНП { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументУвУмНалСумСтрВзн
    {
        public ФайлДокументУвУмНалСумСтрВзнСумСтрВзнУмНал СумСтрВзнУмНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФДокументУвУмНалСумСтрВзнСумСтрВзнУмНалПрНП
    {
        [XmlEnum("1")]
        _1,
        [XmlEnum("2")]
        _2,
    }

}
