// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02
{
    public enum ФайлДокументНДПИИсчНалГазКодДПИ
    {
    }

    public class ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗалКолДПИЗалОсн
    {
    }

    public enum ФайлДокументНДПИИсчНалНефтКодДПИ
    {
    }

    public enum ФайлДокументНДПИИсчНалНефтОКЕИ
    {
    }

    public class ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалежКолНефтОсн
    {
    }

    public class ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтУчНедр
    {
    }

    public class ФайлДокументНДПИИсчУплНалНовКолПИНалОсн
    {
    }

    public class ФайлДокументНДПИИсчУплНалУгДанДПИУгУч
    {
    }
}
