// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_09_01
{
    using System.Xml.Serialization;

    public partial class ФайлДокументКнигаПокупКнПокСтр
    {
        [XmlElement("КодВидОпер")]
        public ФайлДокументКнигаПокупКнПокСтрКодВидОпер[] КодВидОпер { get; set; }

        [XmlAttribute]
        public decimal СумНДСВыч { get; set; }
    }

}
