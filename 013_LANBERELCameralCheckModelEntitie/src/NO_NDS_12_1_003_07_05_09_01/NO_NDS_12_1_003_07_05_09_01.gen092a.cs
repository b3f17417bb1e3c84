// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_12_1_003_07_05_09_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
    }

}
