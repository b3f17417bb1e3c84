// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_12_1_003_07_05_09_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументВыстСчФ_1735
    {
        [XmlAttribute]
        public decimal СумНалПокуп { get; set; }

        [XmlAttribute]
        public decimal СтоимТовБНалВс { get; set; }

        [XmlAttribute]
        public decimal СтоимТовСНалВс { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlElement("ВыстСчФ_1735")]
        public ФайлДокументВыстСчФ_1735[] ВыстСчФ_1735 { get; set; }
    }

}
