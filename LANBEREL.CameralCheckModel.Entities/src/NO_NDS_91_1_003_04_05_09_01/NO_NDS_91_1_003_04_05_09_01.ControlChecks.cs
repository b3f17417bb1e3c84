// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_09_01
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    public class Файл
    {
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументКнигаПродДЛ КнигаПродДЛ { get; set; }
    }

}
