// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_2_1_231_00_05_01_01
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументНДФЛ62 НДФЛ62 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Период { get; set; }
    }

}
