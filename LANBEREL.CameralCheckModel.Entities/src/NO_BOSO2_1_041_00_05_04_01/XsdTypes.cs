// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO2_1_041_00_05_04_01
{
    public class ДопПокОПП
    {
        private readonly ОтчПрдДопТипДопПокОПП _data;

        public ДопПокОПП(ОтчПрдДопТипДопПокОПП data)
        {
            _data = data;
        }
    }

    public class ОтчПрдДопТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПрдщ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ДопПокОПП")]
        public ОтчПрдДопТипДопПокОПП[] ДопПокОПП { get; set; }
    }

    public class ОтчПрдДопТипДопПокОПП
    {
    }

    public class ОтчПрдНаимДопТип
    {
    }

    public class ОтчПрдТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПрдщ { get; set; }
    }

    public class ОтчПрдТип2
    {
    }
}
