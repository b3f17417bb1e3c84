// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_KNTMSZ_1_107_00_05_02_01
{
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.02")] Item502,
    }

    public enum ФайлДокументКНД
    {
    }

    public enum ФайлДокументПериод
    {
    }

    public enum ФайлДокументПоМесту
    {
    }

    public enum ФайлДокументПодписантПрПодп
    {
    }
}
