// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_04_01
{
    public class Лист1
    {
        private readonly ФайлДокументКнигаПокупДЛ _data;

        public Лист1(ФайлДокументКнигаПокупДЛ data)
        {
            _data = data;
        }
    }

    public class Лист2
    {
        private readonly ФайлДокументКнигаПокупДЛКнПокДЛСтр _data;

        public Лист2(ФайлДокументКнигаПокупДЛКнПокДЛСтр data)
        {
            _data = data;
        }
    }

    public class ФайлДокумент
    {
        public ФайлДокументКнигаПокупДЛ КнигаПокупДЛ { get; set; }
    }

    public class ФайлДокументКнигаПокупДЛ
    {
        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public System.Collections.Generic.List<ФайлДокументКнигаПокупДЛКнПокДЛСтр> КнПокДЛСтр { get; set; }
    }

    public class ФайлДокументКнигаПокупДЛКнПокДЛСтр
    {
    }
}
