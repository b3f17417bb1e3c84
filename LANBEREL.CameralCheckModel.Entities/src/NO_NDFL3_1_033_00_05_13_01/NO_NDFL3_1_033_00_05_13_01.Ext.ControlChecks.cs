// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01
{
    using System.Xml.Serialization;

    public partial class ФайлДокументНДФЛ3ИмущНалВычНов
    {
        public ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВыч РасчИмущВыч { get; set; }
    }

    public partial class ФайлДокументСвНП
    {
        public ФайлДокументСвНПНПФЛ3 НПФЛ3 { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ДохОперЦБУчетУбыт
    {
        [XmlAttributeAttribute()]
        public decimal УбытУмДохОпер { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ВычСоцИнв219
    {
        public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзнос РасчПенсВзнос { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПродУК
    {
        [XmlAttribute]
        public decimal ВычПдтвРасхПродУК { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПрдСр
    {
        [XmlAttribute]
        public decimal ВычПдтвРасхПрдСр { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУмСтУК
    {
        [XmlAttribute]
        public decimal ВычПдтвРасхУмСтУК { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУстПрав
    {
        [XmlAttribute]
        public decimal ВычПдтвРасхУстПрав { get; set; }
    }

}
