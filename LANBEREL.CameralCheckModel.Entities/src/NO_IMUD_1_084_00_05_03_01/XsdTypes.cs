// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.03")] Item503,
    }

    public enum ФайлДокументКНД
    {
        // The form code of the property tax return.
        [System.Xml.Serialization.XmlEnumAttribute("1152026")] Item1152026,
    }

    public enum ФайлДокументПоМесту
    {
        // Codes of the place of filing for the property tax.
        [System.Xml.Serialization.XmlEnumAttribute("213")] Item213,
        [System.Xml.Serialization.XmlEnumAttribute("214")] Item214,
        [System.Xml.Serialization.XmlEnumAttribute("221")] Item221,
        [System.Xml.Serialization.XmlEnumAttribute("245")] Item245,
        [System.Xml.Serialization.XmlEnumAttribute("281")] Item281,
    }

    public enum ФайлДокументПодписантПрПодп
    {
        // The signer: the head of the organisation or the representative.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
    }

    public enum ФайлДокументСвНПНПЮЛСвРеоргЮЛФормРеорг
    {
        // Codes of the form of reorganisation (liquidation).
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
    }
}
