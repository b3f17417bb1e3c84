// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_08_01
{
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.08")] Item508,
    }

    public enum ФайлДокументИндекс
    {
        [System.Xml.Serialization.XmlEnumAttribute("0000091")] Item0000091,
    }

    public enum ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер
    {
        Item2,
    }

    public enum ФайлДокументПризнСвед91
    {
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
    }
}
