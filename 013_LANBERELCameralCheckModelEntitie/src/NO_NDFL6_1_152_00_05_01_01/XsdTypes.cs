// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_1_152_00_05_01_01
{
    public partial class Раздел1
    {
        private readonly ФайлДокументНДФЛ6ОбобщПоказ _data;

        public Раздел1(ФайлДокументНДФЛ6ОбобщПоказ data)
        {
            _data = data;
        }
    }

    public class Раздел2
    {
        private readonly ФайлДокументНДФЛ6СумДата _data;

        public Раздел2(ФайлДокументНДФЛ6СумДата data)
        {
            _data = data;
        }
    }

    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.01")] Item501,
    }

    public enum ФайлДокументКНД
    {
    }

    public class ФайлДокументНДФЛ6
    {
        public ФайлДокументНДФЛ6ОбобщПоказ ОбобщПоказ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ДохНал")]
        public ФайлДокументНДФЛ6СумДата[] ДохНал { get; set; }
    }

    public class ФайлДокументНДФЛ6ОбобщПоказ
    {
    }

    public class ФайлДокументНДФЛ6СумДата
    {
    }

    public enum ФайлДокументПериод
    {
    }

    public enum ФайлДокументПоМесту
    {
    }

    public class ФайлДокументПодписант
    {
    }

    public class ФайлДокументСвНПНПЮЛ
    {
    }
}
