// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_08_01
{
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.08")] Item508,
    }

    public enum ФайлДокументИндекс
    {
        [System.Xml.Serialization.XmlEnumAttribute("0000080")] Item0000080,
    }

    public partial class ФайлДокументКнигаПокупКнПокСтр
    {
    }

    public enum ФайлДокументПризнСвед8
    {
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
    }
}
