// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays. The checks read the sections under the numbers of the lines of the form
// (Стр002, ...), each mapped to the attribute of its line.
namespace LANBEREL.CameralCheckModel.Entities.NO_ESHN_1_018_00_05_04_01
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Налоговая декларация по единому сельскохозяйственному налогу, формат 5.04
    /// </summary>
    [XmlRoot("Файл")]
    public class NO_ESHN_1_018_00_05_04_01 : AbstractDeclarationProxy<NO_ESHN_1_018_00_05_04_01>
    {
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        /// <summary>
        /// Раздел 1; null, если раздела нет
        /// </summary>
        [XmlIgnore]
        public NO_ESHN_1_018_00_05_04_01Раздел1 Раздел1 => Документ?.ЕСХН?.СумНалПУ;

        /// <summary>
        /// Раздел 2; null, если раздела нет
        /// </summary>
        [XmlIgnore]
        public NO_ESHN_1_018_00_05_04_01Раздел2 Раздел2 => Документ?.ЕСХН?.РасчНал;

        /// <summary>
        /// Раздел 2.1; пустой, если раздела нет
        /// </summary>
        [XmlIgnore]
        public NO_ESHN_1_018_00_05_04_01Раздел2_1 Раздел2_1 => Документ?.ЕСХН?.РасчУбытУмНБ ?? new NO_ESHN_1_018_00_05_04_01Раздел2_1();

        /// <summary>
        /// Раздел 3; пустой, если раздела нет
        /// </summary>
        [XmlIgnore]
        public NO_ESHN_1_018_00_05_04_01Раздел3 Раздел3 => Документ?.ЕСХН?.ЦелИспИмущ ?? new NO_ESHN_1_018_00_05_04_01Раздел3();
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlElement("ЕСХН")]
        public ФайлДокументЕСХН ЕСХН { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЕСХН
    {
        [XmlElement("СумНалПУ")]
        public NO_ESHN_1_018_00_05_04_01Раздел1 СумНалПУ { get; set; }

        [XmlElement("РасчНал")]
        public NO_ESHN_1_018_00_05_04_01Раздел2 РасчНал { get; set; }

        [XmlElement("РасчУбытУмНБ")]
        public NO_ESHN_1_018_00_05_04_01Раздел2_1 РасчУбытУмНБ { get; set; }

        [XmlElement("ЦелИспИмущ")]
        public NO_ESHN_1_018_00_05_04_01Раздел3 ЦелИспИмущ { get; set; }
    }

    /// <summary>
    /// Строка раздела 3
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class СтрокаРазд3
    {
        [XmlAttribute("СтоимНеИсп")]
        public decimal Гр7 { get; set; }

        [XmlAttribute("СтоимПоступ")]
        public decimal Гр3 { get; set; }

        [XmlAttribute("СтоимИсп")]
        public decimal Гр4 { get; set; }

        [XmlAttribute("СтоимНеНазн")]
        public decimal Гр6 { get; set; }
    }

    /// <summary>
    /// Раздел 1 - сумма налога, подлежащая уплате (доплате) или уменьшению
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел1
    {
        [XmlAttribute("СумАвИсч")]
        public string Стр002 { get; set; }

        [XmlAttribute("СумНалДоп")]
        public string Стр004 { get; set; }

        [XmlAttribute("СумНалУм")]
        public string Стр005 { get; set; }
    }

    /// <summary>
    /// Раздел 2 - расчет налога
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2
    {
        [XmlAttribute("СумДоход")]
        public string Стр010 { get; set; }

        [XmlAttribute("СумРасход")]
        public string Стр020 { get; set; }

        [XmlAttribute("НалБаза")]
        public string Стр030 { get; set; }

        [XmlAttribute("УбытУмНБ")]
        public string Стр040 { get; set; }

        [XmlAttribute("НалСтавка")]
        public string Стр045 { get; set; }

        [XmlAttribute("СумНалИсчисл")]
        public string Стр050 { get; set; }
    }

    /// <summary>
    /// Раздел 2.1 - расчет суммы убытка, уменьшающей налоговую базу
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2_1
    {
        /// <summary>
        /// Строки 010 - 110 - убыток прошлых лет на начало налогового периода, всего и по годам
        /// </summary>
        [XmlElement("УбытПред")]
        public NO_ESHN_1_018_00_05_04_01Раздел2_1УбытПред УбытПред { get; set; }

        /// <summary>
        /// Строки 130 - 230 - убыток на начало следующего налогового периода, всего и по годам
        /// </summary>
        [XmlElement("УбытНачСл")]
        public NO_ESHN_1_018_00_05_04_01Раздел2_1УбытНачСл УбытНачСл { get; set; }

        [XmlAttribute("УбытИстНП")]
        public string Стр120 { get; set; }

        [XmlIgnore]
        public string Стр010 => УбытПред?.СумУбыт;

        [XmlIgnore]
        public string Стр130 => УбытНачСл?.СумУбыт;

        [XmlIgnore]
        public string[] Строки020_110 => Суммы(УбытПред?.УбытПредГод);

        [XmlIgnore]
        public string[] Строки140_230 => Суммы(УбытНачСл?.УбытНачСлГод);

        /// <summary>
        /// Раздел заполнен хотя бы одной строкой
        /// </summary>
        [XmlIgnore]
        public bool IsNotEmpty => УбытПред != null || УбытНачСл != null || !string.IsNullOrEmpty(Стр120);

        private static string[] Суммы(NO_ESHN_1_018_00_05_04_01Раздел2_1УбытГод[] годы)
        {
            return годы?.Select(г => г.СумУбыт).ToArray() ?? new string[0];
        }
    }

    /// <summary>
    /// Убыток прошлых лет на начало налогового периода, всего и по годам его получения
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2_1УбытПред
    {
        [XmlElement("УбытПредГод")]
        public NO_ESHN_1_018_00_05_04_01Раздел2_1УбытГод[] УбытПредГод { get; set; }

        [XmlAttribute("СумУбыт")]
        public string СумУбыт { get; set; }
    }

    /// <summary>
    /// Убыток на начало следующего налогового периода, всего и по годам его получения
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2_1УбытНачСл
    {
        [XmlElement("УбытНачСлГод")]
        public NO_ESHN_1_018_00_05_04_01Раздел2_1УбытГод[] УбытНачСлГод { get; set; }

        [XmlAttribute("СумУбыт")]
        public string СумУбыт { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2_1УбытГод
    {
        [XmlAttribute("Год")]
        public string Год { get; set; }

        [XmlAttribute("СумУбыт")]
        public string СумУбыт { get; set; }
    }

    /// <summary>
    /// Раздел 3 - отчет о целевом использовании имущества
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел3
    {
        [XmlElement("СвПоступ")]
        public List<СтрокаРазд3> СтрокиРаздела3 { get; set; }

        /// <summary>
        /// Раздел заполнен хотя бы одной строкой
        /// </summary>
        [XmlIgnore]
        public bool IsNotEmpty => СтрокиРаздела3 != null && СтрокиРаздела3.Count > 0;
    }

}
