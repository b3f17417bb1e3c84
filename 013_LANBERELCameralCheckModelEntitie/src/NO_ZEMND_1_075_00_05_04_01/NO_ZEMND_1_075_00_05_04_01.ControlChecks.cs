// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_ZEMND_1_075_00_05_04_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
        [XmlElement("Разделы_1")]
        public string[] Разделы_1 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументЗемНалНДСумПУРасчПлатЗНПерСтр
    {
        [XmlEnum("0")]
        Item0,
        [XmlEnum("1")]
        Item1,
        [XmlEnum("2")]
        Item2,
    }

}
