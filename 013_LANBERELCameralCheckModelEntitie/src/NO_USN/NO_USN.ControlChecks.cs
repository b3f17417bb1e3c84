// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_USN
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class NO_USN_1_030_00_05_05_01
    {
        public ФайлДокумент Документ { get; set; }

        [XmlAttribute]
        public decimal Строка020Раздел11 { get; set; }

        [XmlAttribute]
        public decimal Строка130Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка140Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка160Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка040Раздел11 { get; set; }

        [XmlAttribute]
        public decimal Строка131Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка141Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка161Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка050Раздел11 { get; set; }

        [XmlAttribute]
        public decimal Строка070Раздел11 { get; set; }

        [XmlAttribute]
        public decimal Строка132Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка142Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка162Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка080Раздел11 { get; set; }

        [XmlAttribute]
        public decimal Строка100Раздел11 { get; set; }

        [XmlAttribute]
        public decimal Строка133Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка143Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка163Раздел212 { get; set; }

        [XmlAttribute]
        public string Строка110Раздел11 { get; set; }

        [XmlAttribute]
        public decimal Строка020Раздел12 { get; set; }

        [XmlAttribute]
        public decimal Строка270Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка210Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка220Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка040Раздел12 { get; set; }

        [XmlAttribute]
        public decimal Строка271Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка050Раздел12 { get; set; }

        [XmlAttribute]
        public decimal Строка070Раздел12 { get; set; }

        [XmlAttribute]
        public decimal Строка272Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка080Раздел12 { get; set; }

        [XmlAttribute]
        public decimal Строка100Раздел12 { get; set; }

        [XmlAttribute]
        public decimal Строка273Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка280Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка110Раздел12 { get; set; }

        [XmlAttribute]
        public decimal Строка120Раздел12 { get; set; }

        public ФайлСумНалПУ_НП СумНалПУ_НП { get; set; }

        [XmlAttribute]
        public string Строка102Раздел211 { get; set; }

        public ФайлСтрока110Раздел211 Строка110Раздел211 { get; set; }

        public ФайлСтрока120Раздел211 Строка120Раздел211 { get; set; }

        public ФайлСтрока111Раздел211 Строка111Раздел211 { get; set; }

        public ФайлСтрока121Раздел211 Строка121Раздел211 { get; set; }

        public ФайлСтрока112Раздел211 Строка112Раздел211 { get; set; }

        public ФайлСтрока122Раздел211 Строка122Раздел211 { get; set; }

        public ФайлСтрока113Раздел211 Строка113Раздел211 { get; set; }

        public ФайлСтрока123Раздел211 Строка123Раздел211 { get; set; }

        [XmlAttribute]
        public decimal Строка130Раздел212 { get; set; }

        public ФайлСтрока110Раздел212 Строка110Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка131Раздел212 { get; set; }

        public ФайлСтрока111Раздел212 Строка111Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка132Раздел212 { get; set; }

        public ФайлСтрока112Раздел212 Строка112Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка133Раздел212 { get; set; }

        public ФайлСтрока113Раздел212 Строка113Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка140Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка141Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка142Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка143Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка150Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка151Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка152Раздел212 { get; set; }

        [XmlAttribute]
        public decimal Строка153Раздел212 { get; set; }

        public ФайлСтрока240Раздел22 Строка240Раздел22 { get; set; }

        public ФайлСтрока241Раздел22 Строка241Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка211Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка221Раздел22 { get; set; }

        public ФайлСтрока242Раздел22 Строка242Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка212Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка222Раздел22 { get; set; }

        public ФайлСтрока243Раздел22 Строка243Раздел22 { get; set; }

        public ФайлСтрока213Раздел22 Строка213Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка223Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка230Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка250Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка251Раздел22 { get; set; }

        [XmlAttribute]
        public decimal Строка252Раздел22 { get; set; }

        [XmlAttribute]
        public string Строка253Раздел22 { get; set; }

        public ФайлСтрока260Раздел22 Строка260Раздел22 { get; set; }

        public ФайлСтрока261Раздел22 Строка261Раздел22 { get; set; }

        public ФайлСтрока262Раздел22 Строка262Раздел22 { get; set; }

        public ФайлСтрока263Раздел22 Строка263Раздел22 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументУСН УСН { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСумНалПУ_НП
    {
        [XmlAttribute]
        public string РасчНал1 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока110Раздел211
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока120Раздел211
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока111Раздел211
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока121Раздел211
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока112Раздел211
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока122Раздел211
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока113Раздел211
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока123Раздел211
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока110Раздел212
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока111Раздел212
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока112Раздел212
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока113Раздел212
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока240Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока241Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока242Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока243Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока213Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока260Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока261Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока262Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлСтрока263Раздел22
    {
        [XmlAttribute]
        public decimal Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСН
    {
        public ФайлДокументУСНОтчетИсп ОтчетИсп { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСНОтчетИсп
    {
        [XmlElement("ОтчетИспКод")]
        public ФайлДокументУСНОтчетИспОтчетИспКод[] ОтчетИспКод { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСНОтчетИспОтчетИспКод
    {
        [XmlAttribute]
        public string СумНеИспСрок { get; set; }

        [XmlAttribute]
        public string СумДенСред { get; set; }

        [XmlAttribute]
        public string СумИспСрок { get; set; }

        [XmlAttribute]
        public string СумИспНеСрок { get; set; }
    }

}
