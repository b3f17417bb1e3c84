// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO1_040_00_05_04_01
{
    public class Актив
    {
        private readonly ФайлДокументБалансСтрАктив _data;

        public Актив(ФайлДокументБалансСтрАктив data)
        {
            _data = data;
        }
    }

    public class ОтчПрдПршДопТип
    {
    }

    public class ОтчПрдПршТип
    {
    }

    public class Пассив
    {
        private readonly ФайлДокументБалансСтрПассив _data;

        public Пассив(ФайлДокументБалансСтрПассив data)
        {
            _data = data;
        }
    }

    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.04")] Item504,
    }

    public class ФайлДокумент
    {
        public ФайлДокументБалансСтр БалансСтр { get; set; }
    }

    public enum ФайлДокументБалансСтрОКЕИ
    {
    }
}
