// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_USN
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class NO_USN_1_030_00_05_05_01
    {
        [XmlAttribute]
        public string Строка020Раздел11 { get; set; }

        [XmlAttribute]
        public string Строка130Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка140Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка160Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка040Раздел11 { get; set; }

        [XmlAttribute]
        public string Строка131Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка141Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка161Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка050Раздел11 { get; set; }

        [XmlAttribute]
        public string Строка070Раздел11 { get; set; }

        [XmlAttribute]
        public string Строка132Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка142Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка162Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка080Раздел11 { get; set; }

        [XmlAttribute]
        public string Строка100Раздел11 { get; set; }

        [XmlAttribute]
        public string Строка133Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка143Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка163Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка110Раздел11 { get; set; }

        [XmlAttribute]
        public string Строка020Раздел12 { get; set; }

        [XmlAttribute]
        public string Строка270Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка210Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка220Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка040Раздел12 { get; set; }

        [XmlAttribute]
        public string Строка271Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка050Раздел12 { get; set; }

        [XmlAttribute]
        public string Строка070Раздел12 { get; set; }

        [XmlAttribute]
        public string Строка272Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка080Раздел12 { get; set; }

        [XmlAttribute]
        public string Строка100Раздел12 { get; set; }

        [XmlAttribute]
        public string Строка273Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка280Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка110Раздел12 { get; set; }

        [XmlAttribute]
        public string Строка120Раздел12 { get; set; }

        [XmlAttribute]
        public string СумНалПУ_НП { get; set; }

        [XmlAttribute]
        public string Строка102Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка110Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка120Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка111Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка121Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка112Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка122Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка113Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка123Раздел211 { get; set; }

        [XmlAttribute]
        public string Строка130Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка110Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка131Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка111Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка132Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка112Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка133Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка113Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка140Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка141Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка142Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка143Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка150Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка151Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка152Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка153Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка240Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка241Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка211Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка221Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка242Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка212Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка222Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка243Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка213Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка223Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка230Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка250Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка251Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка252Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка253Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка260Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка261Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка262Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка263Раздел22 { get; set; }

        public NO_USN_1_030_00_05_05_01Документ Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_USN_1_030_00_05_05_01Документ
    {
        [XmlAttribute]
        public string УСН { get; set; }
    }

}
