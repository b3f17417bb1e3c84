// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF6_1_053_00_05_03_01
{
    public class ДанТекПред
    {
    }

    public class ДанТекПредДоп
    {
    }

    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.03")] Item503,
    }

    public class ФайлДокумент
    {
        public ФайлДокументЦелИспНПФ ЦелИспНПФ { get; set; }
    }

    public class ФайлДокументЦелИспНПФ
    {
    }

    public class ЦелИспНПФ
    {
        private readonly ФайлДокументЦелИспНПФ _data;

        public ЦелИспНПФ(ФайлДокументЦелИспНПФ data)
        {
            _data = data;
        }
    }
}
