// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_08_01
{
    public enum ФайлДокументИндекс
    {
        [System.Xml.Serialization.XmlEnumAttribute("0000090")] Item0000090,
    }

    public enum ФайлДокументКнигаПродКнПродСтрКодВидОпер
    {
        Item2,
    }

    public enum ФайлДокументПризнСвед9
    {
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
    }
}
