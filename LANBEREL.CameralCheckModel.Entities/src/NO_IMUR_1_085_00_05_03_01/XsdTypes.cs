// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_03_01
{
    public partial class Раздел2
    {
        private readonly ФайлДокументСумНалПУРасОбДеятРФ _data;

        public Раздел2(ФайлДокументСумНалПУРасОбДеятРФ data)
        {
            _data = data;
        }
    }

    public class Раздел3
    {
        private readonly ФайлДокументСумНалПУРасОБНедИО _data;

        public Раздел3(ФайлДокументСумНалПУРасОБНедИО data)
        {
            _data = data;
        }
    }

    public class ФайлДокумент
    {
        [System.Xml.Serialization.XmlElementAttribute("ИмущАв")]
        public ФайлДокументСумНалПУ[] ИмущАв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтчетГод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Период { get; set; }
    }

    public class ФайлДокументСумНалПУ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалПУ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("РасОбДеятРФ")]
        public ФайлДокументСумНалПУРасОбДеятРФ[] РасОбДеятРФ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("РасОБНедИО")]
        public ФайлДокументСумНалПУРасОБНедИО[] РасОБНедИО { get; set; }
    }

    public class ФайлДокументСумНалПУРасОБНедИО
    {
    }

    public partial class ФайлДокументСумНалПУРасОбДеятРФ
    {
    }
}
