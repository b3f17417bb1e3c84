// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02_1
{
    /// <summary>
    /// Only the text "5.04" deserializes into this enum; any other value throws. The default value
    /// is Item504.
    /// </summary>
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.04")] Item504,
    }

    public enum ФайлДокументКНД
    {
        // The form code of the mineral extraction tax return.
        [System.Xml.Serialization.XmlEnumAttribute("1151054")] Item1151054,
    }

    /// <summary>
    /// Body of the return. Each section array is filled from repeated elements of the given name
    /// placed directly under НДПИ, and an array stays null when its elements are absent. СтоимЕдДПИ
    /// is a single child element.
    /// </summary>
    public class ФайлДокументНДПИ
    {
        /// <summary>
        /// Elements named СумНалПУ are read into ФайлДокументНДПИСумПУ records, so the element name
        /// and the class name differ.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СумНалПУ")]
        public ФайлДокументНДПИСумПУ[] СумНалПУ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ИсчНалНефт")]
        public ФайлДокументНДПИИсчНалНефт[] ИсчНалНефт { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ИсчНалГаз")]
        public ФайлДокументНДПИИсчНалГаз[] ИсчНалГаз { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ИсчУплНалНов")]
        public ФайлДокументНДПИИсчУплНалНов[] ИсчУплНалНов { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ИсчУплНалИскл")]
        public ФайлДокументНДПИИсчУплНалИскл[] ИсчУплНалИскл { get; set; }

        public ФайлДокументНДПИСтоимЕдДПИ СтоимЕдДПИ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ИсчУплНалУг")]
        public ФайлДокументНДПИИсчУплНалУг[] ИсчУплНалУг { get; set; }
    }

    /// <summary>
    /// Gas section: code, budget code and unit as attribute text, plus coefficients and repeated
    /// ПокРасчНал rows.
    /// </summary>
    public class ФайлДокументНДПИИсчНалГаз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПоказатТг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КоэфОв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КоэфКгпн { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ПокРасчНал")]
        public ФайлДокументНДПИИсчНалГазПокРасчНал[] ПокРасчНал { get; set; }
    }

    /// <summary>
    /// ОКТМО is an attribute. The double properties without XmlAttribute are read from child
    /// elements of the same name, not from attributes, and an absent child leaves 0.
    /// </summary>
    public class ФайлДокументНДПИИсчНалГазПокРасчНал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        /// <summary>
        /// Converted with XmlConvert, so "1.5" reads as 1.5; a comma separator such as "1,5" makes
        /// deserialization throw.
        /// </summary>
        public double СтепеньСвг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ЗначенЕут { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КоэфКкм { get; set; }

        public double КоэфДг { get; set; }

        /// <summary>
        /// Repeated КолДПИЗал elements, one per deposit within the municipality row.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КолДПИЗал")]
        public ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗал[] КолДПИЗал { get; set; }
    }

    /// <summary>
    /// Deposit record: ГлубПласт and НалИсчислЗлж are attribute text, while the Значение
    /// coefficients and КоэфКс are doubles read from child elements.
    /// </summary>
    public class ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ГлубПласт { get; set; }

        public double ЗначениеКвг { get; set; }

        public double ЗначениеКр { get; set; }

        public double ЗначениеКгз { get; set; }

        public double ЗначениеКас { get; set; }

        public double ЗначениеКорз { get; set; }

        public double КоэфКс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчислЗлж { get; set; }

        /// <summary>
        /// Repeated КолДПИЗалОсн elements split the deposit quantity by basis code.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КолДПИЗалОсн")]
        public ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗалКолДПИЗалОсн[] КолДПИЗалОсн { get; set; }
    }

    public class ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗалКолДПИЗалОсн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОснов { get; set; }

        /// <summary>
        /// The quantity is a double from a child element. Because it is binary floating point, a
        /// sum such as 0.1 plus 0.2 is not exactly 0.3, so comparisons against totals use a
        /// tolerance.
        /// </summary>
        public double КолДПИ { get; set; }
    }

    public class ФайлДокументНДПИИсчНалНефт
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ { get; set; }

        /// <summary>
        /// Repeated ПокРасчНал rows of the oil section.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ПокРасчНал")]
        public ФайлДокументНДПИИсчНалНефтПокРасчНал[] ПокРасчНал { get; set; }
    }

    /// <summary>
    /// Oil calculation row for one municipality. Text attributes hold codes and tax sums, and
    /// doubles from child elements hold coefficients; the two lists below give extraction by
    /// subsoil plot and by deposit.
    /// </summary>
    public class ФайлДокументНДПИИсчНалНефтПокРасчНал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        public double ПоказДм { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Кндпи { get; set; }

        public double КоэфКц { get; set; }

        public double КоэфКв { get; set; }

        public double СтепеньСв { get; set; }

        public double КоэфКз { get; set; }

        public double КоэфКдв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КоэфКкан { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУпл { get; set; }

        /// <summary>
        /// Repeated ДобНефтУчНедр elements directly under the row; the array is null when there are
        /// none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДобНефтУчНедр")]
        public ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтУчНедр[] ДобНефтУчНедр { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ДобНефтЗалеж")]
        public ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалеж[] ДобНефтЗалеж { get; set; }
    }

    /// <summary>
    /// Per-deposit figures: quantities of tax periods are attribute text, while coefficients and
    /// degrees are doubles from child elements, defaulting to 0.
    /// </summary>
    public class ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалеж
    {
        public double ПоказатДм { get; set; }

        public double СтепеньСвз { get; set; }

        public double КоэфКд { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолНалПер { get; set; }

        public double КоэфКдв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолНалПерСт0 { get; set; }

        /// <summary>
        /// Repeated КолНефтОсн elements give the quantity per basis code.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КолНефтОсн")]
        public ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалежКолНефтОсн[] КолНефтОсн { get; set; }
    }

    public class ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалежКолНефтОсн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОснов { get; set; }

        public double КолНефтПН { get; set; }
    }

    /// <summary>
    /// Same shape as КолНефтОсн: a basis code attribute and a double quantity from a child element.
    /// </summary>
    public class ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтУчНедр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОснов { get; set; }

        public double КолНефтПН { get; set; }
    }

    /// <summary>
    /// Section for excluded mineral codes. The rate is a double from a child element, КолПИУчНал
    /// rows repeat, and РасчНалУпл is a single child block.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалИскл
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ { get; set; }

        public double НалСтавка { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("КолПИУчНал")]
        public ФайлДокументНДПИИсчУплНалИсклКолПИУчНал[] КолПИУчНал { get; set; }

        public ФайлДокументНДПИИсчУплНалИсклРасчНалУпл РасчНалУпл { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалИсклКолПИУчНал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("КолПИНалОсн")]
        public ФайлДокументНДПИИсчУплНалИсклКолПИУчНалКолПИНалОсн[] КолПИНалОсн { get; set; }
    }

    /// <summary>
    /// КодОснов and КоэфКтд are attribute text, while the quantity and КоэфКподз are doubles from
    /// child elements.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалИсклКолПИУчНалКолПИНалОсн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОснов { get; set; }

        public double КолПИНал { get; set; }

        public double КоэфКподз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КоэфКтд { get; set; }
    }

    /// <summary>
    /// All eight figures are doubles read from child elements. A missing child gives 0, so an
    /// absent figure looks the same as a reported zero.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалИсклРасчНалУпл
    {
        public double СтоимЕдПИ { get; set; }

        public double ДоляДрМетДПИ { get; set; }

        public double КолРеалДПИ { get; set; }

        public double ВырРеалДПИ { get; set; }

        public double ВырРеалДПИ1053 { get; set; }

        public double РасхНПДост { get; set; }

        public double РасхНПАфнж { get; set; }

        public double НалБаза { get; set; }
    }

    /// <summary>
    /// Section for new deposits: descriptive codes as attribute text, quantities by basis as
    /// repeated elements, and unit values and the tax base as doubles from child elements.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалНов
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимМест { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НачДобУВС { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("КолПИНалОсн")]
        public ФайлДокументНДПИИсчУплНалНовКолПИНалОсн[] КолПИНалОсн { get; set; }

        public double СтоимЕдПИ { get; set; }

        public double СтоимЕдПИМин { get; set; }

        public double НалБаза { get; set; }

        /// <summary>
        /// The computed tax stays text even though the values it is checked against are doubles, so
        /// comparing them needs parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалНовКолПИНалОсн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОснов { get; set; }

        public double КолПИНал { get; set; }
    }

    /// <summary>
    /// Coal section. Repeated ДанДПИУг elements are read directly as ДанДПИУгУч records, each
    /// carrying КодДПИ, КодОснов and a quantity.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалУг
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ктд { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ДанДПИУг")]
        public ФайлДокументНДПИИсчУплНалУгДанДПИУгУч[] ДанДПИУг { get; set; }

        public ФайлДокументНДПИИсчУплНалУгРасчНалУпл РасчНалУпл { get; set; }

        /// <summary>
        /// Repeated РасчНалВыч elements appear directly under the section and stay null when
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("РасчНалВыч")]
        public ФайлДокументНДПИИсчУплНалУгРасчНалВычПер[] РасчНалВыч { get; set; }
    }

    /// <summary>
    /// Has no members and is not referenced by the coal section above.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалУгДанДПИУг
    {
    }

    /// <summary>
    /// КодДПИ and КодОснов are attributes; КолДПИ comes from a child element and defaults to 0.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалУгДанДПИУгУч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОснов { get; set; }

        public double КолДПИ { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалУгРасчНалВыч
    {
    }

    /// <summary>
    /// Tax settlement block: balances and amounts are attribute text, РасхОТПер is a child element,
    /// and КоэфКт is a double from a child element.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалУгРасчНалУпл
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстНачПер { get; set; }

        public ФайлДокументНДПИИсчУплНалУгРасчНалУплРасхОТПер РасхОТПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОТВыч { get; set; }

        public double КоэфКт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИсчислУчУг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИсчислПерУпл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстКонПер { get; set; }
    }

    /// <summary>
    /// Both cost blocks come from child elements and are null when absent.
    /// </summary>
    public class ФайлДокументНДПИСтоимЕдДПИ
    {
        public ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ СумРасхДПИОбщ { get; set; }

        public ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтд СумРасхДПИОтд { get; set; }
    }

    /// <summary>
    /// Ten cost figures, all doubles from child elements of the same names; each defaults to 0 when
    /// its element is missing.
    /// </summary>
    public class ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ
    {
        public double ПрРасхДобПер { get; set; }

        public double ОстНПНачПер { get; set; }

        public double ОстНПКонПер { get; set; }

        public double ПрРасхДПИПер { get; set; }

        public double ВнереалРасхДПИ { get; set; }

        public double КосвРасхДПИ { get; set; }

        public double КосвРасхДр { get; set; }

        public double ПрРасхПерОбщ { get; set; }

        public double КосвИнРасхПер { get; set; }

        public double РасхОбщДобПер { get; set; }
    }

    public class ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтд
    {
        /// <summary>
        /// Repeated СумРасхДПИКод elements, one per mineral code.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СумРасхДПИКод")]
        public ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИКод[] СумРасхДПИКод { get; set; }
    }

    /// <summary>
    /// The code is attribute text; quantity, share and expense sum are doubles from child elements.
    /// </summary>
    public class ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИКод
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ { get; set; }

        public double КоличДПИ { get; set; }

        public double ДоляДПИОбщКол { get; set; }

        public double СумРасхДобПИ { get; set; }
    }

    /// <summary>
    /// Has no members and is not used by ФайлДокументНДПИ, whose СумНалПУ array holds
    /// ФайлДокументНДПИСумПУ records.
    /// </summary>
    public class ФайлДокументНДПИСумНалПУ
    {
    }

    /// <summary>
    /// One payable-tax line: budget code, municipality code and amount, all attribute text and null
    /// when missing.
    /// </summary>
    public class ФайлДокументНДПИСумПУ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалПУ { get; set; }
    }

    /// <summary>
    /// The default value of this enum is Item01, the first member; text outside these twelve codes
    /// throws on deserialization.
    /// </summary>
    public enum ФайлДокументПериод
    {
        // The tax period is a month: codes of the months.
        [System.Xml.Serialization.XmlEnumAttribute("01")] Item01,
        [System.Xml.Serialization.XmlEnumAttribute("02")] Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")] Item03,
        [System.Xml.Serialization.XmlEnumAttribute("04")] Item04,
        [System.Xml.Serialization.XmlEnumAttribute("05")] Item05,
        [System.Xml.Serialization.XmlEnumAttribute("06")] Item06,
        [System.Xml.Serialization.XmlEnumAttribute("07")] Item07,
        [System.Xml.Serialization.XmlEnumAttribute("08")] Item08,
        [System.Xml.Serialization.XmlEnumAttribute("09")] Item09,
        [System.Xml.Serialization.XmlEnumAttribute("10")] Item10,
        [System.Xml.Serialization.XmlEnumAttribute("11")] Item11,
        [System.Xml.Serialization.XmlEnumAttribute("12")] Item12,
    }

    /// <summary>
    /// Default value is Item120; any other text throws on deserialization.
    /// </summary>
    public enum ФайлДокументПоМесту
    {
        // Codes of the place of filing: the entrepreneur's residence, the largest taxpayer's registration, the organisation's location.
        [System.Xml.Serialization.XmlEnumAttribute("120")] Item120,
        [System.Xml.Serialization.XmlEnumAttribute("213")] Item213,
        [System.Xml.Serialization.XmlEnumAttribute("214")] Item214,
    }

    public class ФайлДокументПодписант
    {
    }

    /// <summary>
    /// Default value is Item0, which is also the value the text "0" maps to, so an unset value and
    /// an explicit "0" look the same.
    /// </summary>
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
