// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзнос
    {
        [XmlAttributeAttribute()]
        public decimal ОбщВзносВыч { get; set; }

        [XmlElementAttribute("РасчПСВВыч")]
        public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВыч[] РасчПСВВыч { get; set; }

        public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчДопСВВыч РасчДопСВВыч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВыч
    {
        [XmlAttributeAttribute()]
        public decimal СумВзносУпл { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчДопСВВыч
    {
        [XmlAttribute]
        public decimal СумВзносУпл { get; set; }
    }

}
