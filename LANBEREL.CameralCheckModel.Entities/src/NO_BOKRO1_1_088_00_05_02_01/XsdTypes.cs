// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BOKRO1_1_088_00_05_02_01
{
    public class ДанСтат
    {
    }

    public enum ФайлДокументБухБалансКООКЕИ
    {
    }
}
