// Classes of the format's XML schema that the control-ratio checks read, with the check view of
// the return's lines (Строка<line>Раздел<section>): a line absent from the file reads as null.
// Sums are whole roubles, rates are decimal.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_USN
{
    /// <summary>
    /// Налоговая декларация по налогу, уплачиваемому в связи с применением упрощенной системы
    /// налогообложения (КНД 1152017), формат 5.05
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    public class NO_USN_1_030_00_05_05_01 : AbstractDeclarationProxy<NO_USN_1_030_00_05_05_01>
    {
        /// <summary>
        /// Null when the file has no Документ element. СумНалПУ_НП then reads null, and every line
        /// property gives null.
        /// </summary>
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        [XmlAttribute("ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; }

        /// <summary>
        /// The stream must be seekable. After a successful read Position returns to 0 so later code
        /// reads the file from its start.
        /// </summary>
        public static NO_USN_1_030_00_05_05_01 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_USN_1_030_00_05_05_01));
            var result = (NO_USN_1_030_00_05_05_01)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// Разделы 1.1 / 1.2 с расчетами разделов 2; null, если их нет
        /// </summary>
        [XmlIgnore]
        public ФайлДокументУСНСумНалПУ_НП СумНалПУ_НП
        {
            // Checks each level for null, so a file missing Документ or УСН gives null instead of
            // an exception. Every section lookup starts here.
            get { return Документ == null || Документ.УСН == null ? null : Документ.УСН.СумНалПУ_НП; }
        }

        // Раздел 1.1 (объект "доходы", ОбНал = 1) и раздел 1.2 (объект "доходы минус расходы", ОбНал = 2)
        private ФайлДокументУСНСумНалПУ_НП Раздел1(string обНал)
        {
            // Matches ОбНал as exact text. For ОбНал "1" the section 1.1 lines read values and
            // every section 1.2 line is null, and the reverse holds for "2". Any other text, such
            // as "01", leaves both sets null.
            var раздел = СумНалПУ_НП;
            return раздел != null && раздел.ОбНал == обНал ? раздел : null;
        }

        /// <summary>
        /// Unlike Раздел1 there is no ОбНал test, so the section 2.1.1 lines read РасчНал1 whenever
        /// it is present, whatever ОбНал holds.
        /// </summary>
        private ФайлДокументУСНСумНалПУ_НПРасчНал1 Раздел211 { get { return СумНалПУ_НП == null ? null : СумНалПУ_НП.РасчНал1; } }

        /// <summary>
        /// Section 2.1.2 sits inside РасчНал1, so it reads null whenever section 2.1.1 is missing.
        /// </summary>
        private ФайлДокументУСНСумНалПУ_НПРасчНал1РасчТоргСбор Раздел212 { get { return Раздел211 == null ? null : Раздел211.РасчТоргСбор; } }

        /// <summary>
        /// Section 2.2 likewise reads РасчНал2 without regard to ОбНал.
        /// </summary>
        private ФайлДокументУСНСумНалПУ_НПРасчНал2 Раздел22 { get { return СумНалПУ_НП == null ? null : СумНалПУ_НП.РасчНал2; } }

        /// <summary>
        /// Whole-rouble sums. Null or empty text gives null, so a line absent from the file stays
        /// distinct from 0. "1500" gives 1500 and "-20" gives -20, while text with a decimal point
        /// makes XmlConvert.ToInt64 throw FormatException.
        /// </summary>
        private static long? Сумма(string значение)
        {
            return string.IsNullOrEmpty(значение) ? (long?)null : XmlConvert.ToInt64(значение);
        }

        /// <summary>
        /// Rates. Null or empty text gives null, "6" gives 6 and "6.5" gives 6.5. XmlConvert
        /// expects a point, so "6,5" throws FormatException.
        /// </summary>
        private static decimal? Ставка(string значение)
        {
            return string.IsNullOrEmpty(значение) ? (decimal?)null : XmlConvert.ToDecimal(значение);
        }

        /// <summary>
        /// Returns null without calling the selector when the section is null, so a selector never
        /// sees a null section. Otherwise the selected text goes through the single-value Сумма
        /// above.
        /// </summary>
        private static long? Сумма<T>(T раздел, Func<T, string> значение) where T : class
        {
            return раздел == null ? null : Сумма(значение(раздел));
        }

        /// <summary>
        /// Follows the same rule for rates: a null section gives null, and otherwise the selected
        /// text is parsed by the single-value Ставка.
        /// </summary>
        private static decimal? Ставка<T>(T раздел, Func<T, string> значение) where T : class
        {
            return раздел == null ? null : Ставка(значение(раздел));
        }

        #region Раздел 1.1

        /// <summary>
        /// Each read evaluates Раздел1("1") again and walks the tree from Документ, so values are
        /// never cached and always match the current object. For example, ОбНал "1" with АвПУКв
        /// "3000" gives 3000 here and null for Строка020Раздел12.
        /// </summary>
        [XmlIgnore] public long? Строка020Раздел11 { get { return Сумма(Раздел1("1"), р => р.АвПУКв); } }
        [XmlIgnore] public long? Строка040Раздел11 { get { return Сумма(Раздел1("1"), р => р.АвПУПг); } }
        [XmlIgnore] public long? Строка050Раздел11 { get { return Сумма(Раздел1("1"), р => р.АвПУУменПг); } }
        [XmlIgnore] public long? Строка070Раздел11 { get { return Сумма(Раздел1("1"), р => р.АвПУ9м); } }
        [XmlIgnore] public long? Строка080Раздел11 { get { return Сумма(Раздел1("1"), р => р.АвПУУмен9м); } }
        [XmlIgnore] public long? Строка100Раздел11 { get { return Сумма(Раздел1("1"), р => р.НалПУПер); } }
        [XmlIgnore] public long? Строка110Раздел11 { get { return Сумма(Раздел1("1"), р => р.НалПУУменПер); } }

        #endregion

        #region Раздел 1.2

        /// <summary>
        /// The section 1.2 lines read the same attributes as section 1.1, but only when ОбНал is
        /// "2".
        /// </summary>
        [XmlIgnore] public long? Строка020Раздел12 { get { return Сумма(Раздел1("2"), р => р.АвПУКв); } }
        [XmlIgnore] public long? Строка040Раздел12 { get { return Сумма(Раздел1("2"), р => р.АвПУПг); } }
        [XmlIgnore] public long? Строка050Раздел12 { get { return Сумма(Раздел1("2"), р => р.АвПУУменПг); } }
        [XmlIgnore] public long? Строка070Раздел12 { get { return Сумма(Раздел1("2"), р => р.АвПУ9м); } }
        [XmlIgnore] public long? Строка080Раздел12 { get { return Сумма(Раздел1("2"), р => р.АвПУУмен9м); } }
        [XmlIgnore] public long? Строка100Раздел12 { get { return Сумма(Раздел1("2"), р => р.НалПУПер); } }
        [XmlIgnore] public long? Строка110Раздел12 { get { return Сумма(Раздел1("2"), р => р.НалПУУменПер); } }
        [XmlIgnore] public long? Строка120Раздел12 { get { return Сумма(Раздел1("2"), р => р.НалПУМин); } }

        #endregion

        #region Раздел 2.1.1

        /// <summary>
        /// ПризНП is returned as text, without parsing.
        /// </summary>
        [XmlIgnore] public string Строка102Раздел211 { get { return Раздел211 == null ? null : Раздел211.ПризНП; } }
        /// <summary>
        /// Each group holds four period values mapped to consecutive line numbers: СумЗаКв to the
        /// first (110), СумЗаПг to the second (111), СумЗа9м to the third (112) and СумЗаНалПер to
        /// the fourth (113). The same mapping repeats for every group below.
        /// </summary>
        [XmlIgnore] public long? Строка110Раздел211 { get { return Сумма(Раздел211.With(р => р.Доход), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка111Раздел211 { get { return Сумма(Раздел211.With(р => р.Доход), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка112Раздел211 { get { return Сумма(Раздел211.With(р => р.Доход), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка113Раздел211 { get { return Сумма(Раздел211.With(р => р.Доход), с => с.СумЗаНалПер); } }
        /// <summary>
        /// Rate lines go through Ставка and return decimal? instead of long?.
        /// </summary>
        [XmlIgnore] public decimal? Строка120Раздел211 { get { return Ставка(Раздел211.With(р => р.Ставка), с => с.СтавкаКв); } }
        [XmlIgnore] public decimal? Строка121Раздел211 { get { return Ставка(Раздел211.With(р => р.Ставка), с => с.СтавкаПг); } }
        [XmlIgnore] public decimal? Строка122Раздел211 { get { return Ставка(Раздел211.With(р => р.Ставка), с => с.Ставка9м); } }
        [XmlIgnore] public decimal? Строка123Раздел211 { get { return Ставка(Раздел211.With(р => р.Ставка), с => с.СтавкаНалПер); } }
        [XmlIgnore] public long? Строка130Раздел211 { get { return Сумма(Раздел211.With(р => р.Исчисл), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка131Раздел211 { get { return Сумма(Раздел211.With(р => р.Исчисл), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка132Раздел211 { get { return Сумма(Раздел211.With(р => р.Исчисл), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка133Раздел211 { get { return Сумма(Раздел211.With(р => р.Исчисл), с => с.СумЗаНалПер); } }
        [XmlIgnore] public long? Строка140Раздел211 { get { return Сумма(Раздел211.With(р => р.УменНал), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка141Раздел211 { get { return Сумма(Раздел211.With(р => р.УменНал), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка142Раздел211 { get { return Сумма(Раздел211.With(р => р.УменНал), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка143Раздел211 { get { return Сумма(Раздел211.With(р => р.УменНал), с => с.СумЗаНалПер); } }

        #endregion

        #region Раздел 2.1.2

        /// <summary>
        /// The section 2.1.2 lines use the same period mapping on РасчТоргСбор. All of them are
        /// null when РасчНал1 or its РасчТоргСбор element is absent.
        /// </summary>
        [XmlIgnore] public long? Строка110Раздел212 { get { return Сумма(Раздел212.With(р => р.Доход), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка111Раздел212 { get { return Сумма(Раздел212.With(р => р.Доход), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка112Раздел212 { get { return Сумма(Раздел212.With(р => р.Доход), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка113Раздел212 { get { return Сумма(Раздел212.With(р => р.Доход), с => с.СумЗаНалПер); } }
        [XmlIgnore] public long? Строка130Раздел212 { get { return Сумма(Раздел212.With(р => р.Исчисл), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка131Раздел212 { get { return Сумма(Раздел212.With(р => р.Исчисл), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка132Раздел212 { get { return Сумма(Раздел212.With(р => р.Исчисл), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка133Раздел212 { get { return Сумма(Раздел212.With(р => р.Исчисл), с => с.СумЗаНалПер); } }
        [XmlIgnore] public long? Строка140Раздел212 { get { return Сумма(Раздел212.With(р => р.УменНал), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка141Раздел212 { get { return Сумма(Раздел212.With(р => р.УменНал), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка142Раздел212 { get { return Сумма(Раздел212.With(р => р.УменНал), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка143Раздел212 { get { return Сумма(Раздел212.With(р => р.УменНал), с => с.СумЗаНалПер); } }
        [XmlIgnore] public long? Строка150Раздел212 { get { return Сумма(Раздел212.With(р => р.ТоргСбор), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка151Раздел212 { get { return Сумма(Раздел212.With(р => р.ТоргСбор), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка152Раздел212 { get { return Сумма(Раздел212.With(р => р.ТоргСбор), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка153Раздел212 { get { return Сумма(Раздел212.With(р => р.ТоргСбор), с => с.СумЗаНалПер); } }
        [XmlIgnore] public long? Строка160Раздел212 { get { return Сумма(Раздел212.With(р => р.УменНалТС), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка161Раздел212 { get { return Сумма(Раздел212.With(р => р.УменНалТС), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка162Раздел212 { get { return Сумма(Раздел212.With(р => р.УменНалТС), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка163Раздел212 { get { return Сумма(Раздел212.With(р => р.УменНалТС), с => с.СумЗаНалПер); } }

        #endregion

        #region Раздел 2.2

        /// <summary>
        /// The section 2.2 lines read РасчНал2 group by group with the same period mapping.
        /// </summary>
        [XmlIgnore] public long? Строка210Раздел22 { get { return Сумма(Раздел22.With(р => р.Доход), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка211Раздел22 { get { return Сумма(Раздел22.With(р => р.Доход), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка212Раздел22 { get { return Сумма(Раздел22.With(р => р.Доход), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка213Раздел22 { get { return Сумма(Раздел22.With(р => р.Доход), с => с.СумЗаНалПер); } }
        [XmlIgnore] public long? Строка220Раздел22 { get { return Сумма(Раздел22.With(р => р.Расход), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка221Раздел22 { get { return Сумма(Раздел22.With(р => р.Расход), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка222Раздел22 { get { return Сумма(Раздел22.With(р => р.Расход), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка223Раздел22 { get { return Сумма(Раздел22.With(р => р.Расход), с => с.СумЗаНалПер); } }
        /// <summary>
        /// УбытПред is an attribute of РасчНал2 itself, not a period group, so the section is
        /// passed directly and the line has a single value.
        /// </summary>
        [XmlIgnore] public long? Строка230Раздел22 { get { return Сумма(Раздел22, р => р.УбытПред); } }
        [XmlIgnore] public long? Строка240Раздел22 { get { return Сумма(Раздел22.With(р => р.НалБаза), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка241Раздел22 { get { return Сумма(Раздел22.With(р => р.НалБаза), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка242Раздел22 { get { return Сумма(Раздел22.With(р => р.НалБаза), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка243Раздел22 { get { return Сумма(Раздел22.With(р => р.НалБаза), с => с.СумЗаНалПер); } }
        [XmlIgnore] public long? Строка250Раздел22 { get { return Сумма(Раздел22.With(р => р.Убыток), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка251Раздел22 { get { return Сумма(Раздел22.With(р => р.Убыток), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка252Раздел22 { get { return Сумма(Раздел22.With(р => р.Убыток), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка253Раздел22 { get { return Сумма(Раздел22.With(р => р.Убыток), с => с.СумЗаНалПер); } }
        /// <summary>
        /// The rates of section 2.2 are parsed as decimal, like those of section 2.1.1.
        /// </summary>
        [XmlIgnore] public decimal? Строка260Раздел22 { get { return Ставка(Раздел22.With(р => р.Ставка), с => с.СтавкаКв); } }
        [XmlIgnore] public decimal? Строка261Раздел22 { get { return Ставка(Раздел22.With(р => р.Ставка), с => с.СтавкаПг); } }
        [XmlIgnore] public decimal? Строка262Раздел22 { get { return Ставка(Раздел22.With(р => р.Ставка), с => с.Ставка9м); } }
        [XmlIgnore] public decimal? Строка263Раздел22 { get { return Ставка(Раздел22.With(р => р.Ставка), с => с.СтавкаНалПер); } }
        [XmlIgnore] public long? Строка270Раздел22 { get { return Сумма(Раздел22.With(р => р.Исчисл), с => с.СумЗаКв); } }
        [XmlIgnore] public long? Строка271Раздел22 { get { return Сумма(Раздел22.With(р => р.Исчисл), с => с.СумЗаПг); } }
        [XmlIgnore] public long? Строка272Раздел22 { get { return Сумма(Раздел22.With(р => р.Исчисл), с => с.СумЗа9м); } }
        [XmlIgnore] public long? Строка273Раздел22 { get { return Сумма(Раздел22.With(р => р.Исчисл), с => с.СумЗаНалПер); } }
        /// <summary>
        /// ИсчислМин, like УбытПред, is a single attribute of the section.
        /// </summary>
        [XmlIgnore] public long? Строка280Раздел22 { get { return Сумма(Раздел22, р => р.ИсчислМин); } }

        #endregion
    }

    /// <summary>
    /// Only УСН is read by the line properties. КНД, Период, ОтчетГод and НомКорр are kept as text.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// Holds all the sections. When it is absent СумНалПУ_НП reads null.
        /// </summary>
        [XmlElement("УСН")]
        public ФайлДокументУСН УСН { get; set; }

        [XmlAttribute("КНД")]
        public string КНД { get; set; }

        [XmlAttribute("Период")]
        public string Период { get; set; }

        [XmlAttribute("ОтчетГод")]
        public string ОтчетГод { get; set; }

        [XmlAttribute("НомКорр")]
        public string НомКорр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСН
    {
        /// <summary>
        /// A single element, so the file carries one section 1, and its ОбНал decides whether it is
        /// read as 1.1 or 1.2.
        /// </summary>
        [XmlElement("СумНалПУ_НП")]
        public ФайлДокументУСНСумНалПУ_НП СумНалПУ_НП { get; set; }

        [XmlElement("ОтчетИсп")]
        public ФайлДокументУСНОтчетИсп ОтчетИсп { get; set; }
    }

    /// <summary>
    /// Сумма налога (авансовых платежей), подлежащая уплате (уменьшению): раздел 1.1 или 1.2 по
    /// объекту налогообложения (ОбНал), с расчетом налога по разделу 2.1.1 или 2.2
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСНСумНалПУ_НП
    {
        /// <summary>
        /// Both calculations are read when present, because only the section 1 lines check ОбНал.
        /// </summary>
        [XmlElement("РасчНал1")]
        public ФайлДокументУСНСумНалПУ_НПРасчНал1 РасчНал1 { get; set; }

        [XmlElement("РасчНал2")]
        public ФайлДокументУСНСумНалПУ_НПРасчНал2 РасчНал2 { get; set; }

        /// <summary>
        /// Раздел1 compares this as exact text: "1" selects section 1.1 and "2" selects section
        /// 1.2.
        /// </summary>
        [XmlAttribute("ОбНал")]
        public string ОбНал { get; set; }

        /// <summary>
        /// The sums stay as text after reading and are parsed by Сумма on each line read, with
        /// empty text meaning absent.
        /// </summary>
        [XmlAttribute("АвПУКв", DataType = "integer")]
        public string АвПУКв { get; set; }

        [XmlAttribute("АвПУПг", DataType = "integer")]
        public string АвПУПг { get; set; }

        [XmlAttribute("АвПУУменПг", DataType = "integer")]
        public string АвПУУменПг { get; set; }

        [XmlAttribute("АвПУ9м", DataType = "integer")]
        public string АвПУ9м { get; set; }

        [XmlAttribute("АвПУУмен9м", DataType = "integer")]
        public string АвПУУмен9м { get; set; }

        [XmlAttribute("НалПУПер", DataType = "integer")]
        public string НалПУПер { get; set; }

        [XmlAttribute("НалПУУменПер", DataType = "integer")]
        public string НалПУУменПер { get; set; }

        [XmlAttribute("НалПУМин", DataType = "integer")]
        public string НалПУМин { get; set; }
    }

    /// <summary>
    /// Показатель за первый квартал, полугодие, девять месяцев и налоговый период
    /// </summary>
    [Serializable]
    public class СумЗаПериодТип
    {
        /// <summary>
        /// Shared by every period group of sections 2.1.1, 2.1.2 and 2.2, with each attribute
        /// mapped to one of four consecutive line numbers.
        /// </summary>
        [XmlAttribute("СумЗаКв", DataType = "integer")]
        public string СумЗаКв { get; set; }

        [XmlAttribute("СумЗаПг", DataType = "integer")]
        public string СумЗаПг { get; set; }

        [XmlAttribute("СумЗа9м", DataType = "integer")]
        public string СумЗа9м { get; set; }

        [XmlAttribute("СумЗаНалПер", DataType = "integer")]
        public string СумЗаНалПер { get; set; }
    }

    /// <summary>
    /// Ставка налога за первый квартал, полугодие, девять месяцев и налоговый период
    /// </summary>
    [Serializable]
    public class СтавкаТип
    {
        /// <summary>
        /// Rates carry no DataType and are parsed as decimal by Ставка, unlike the integer sums.
        /// </summary>
        [XmlAttribute("СтавкаКв")]
        public string СтавкаКв { get; set; }

        [XmlAttribute("СтавкаПг")]
        public string СтавкаПг { get; set; }

        [XmlAttribute("Ставка9м")]
        public string Ставка9м { get; set; }

        [XmlAttribute("СтавкаНалПер")]
        public string СтавкаНалПер { get; set; }
    }

    /// <summary>
    /// Раздел 2.1.1 (объект "доходы")
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСНСумНалПУ_НПРасчНал1
    {
        /// <summary>
        /// Without an XmlElement attribute XmlSerializer uses the property name, so the element
        /// must be named Доход in the file. The same holds for the other groups.
        /// </summary>
        public СумЗаПериодТип Доход { get; set; }

        public СтавкаТип Ставка { get; set; }

        public СумЗаПериодТип Исчисл { get; set; }

        public СумЗаПериодТип УменНал { get; set; }

        public ФайлДокументУСНСумНалПУ_НПРасчНал1РасчТоргСбор РасчТоргСбор { get; set; }

        [XmlAttribute("ПризНП")]
        public string ПризНП { get; set; }
    }

    /// <summary>
    /// Раздел 2.1.2 (торговый сбор)
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСНСумНалПУ_НПРасчНал1РасчТоргСбор
    {
        /// <summary>
        /// Uses the same period group type as section 2.1.1, so the same four-line mapping applies.
        /// </summary>
        public СумЗаПериодТип Доход { get; set; }

        public СумЗаПериодТип Исчисл { get; set; }

        public СумЗаПериодТип УменНал { get; set; }

        public СумЗаПериодТип ТоргСбор { get; set; }

        public СумЗаПериодТип УменНалТС { get; set; }
    }

    /// <summary>
    /// Раздел 2.2 (объект "доходы, уменьшенные на величину расходов")
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСНСумНалПУ_НПРасчНал2
    {
        /// <summary>
        /// Elements are matched by property name, as in section 2.1.1.
        /// </summary>
        public СумЗаПериодТип Доход { get; set; }

        public СумЗаПериодТип Расход { get; set; }

        public СумЗаПериодТип НалБаза { get; set; }

        public СумЗаПериодТип Убыток { get; set; }

        public СтавкаТип Ставка { get; set; }

        public СумЗаПериодТип Исчисл { get; set; }

        [XmlAttribute("УбытПред", DataType = "integer")]
        public string УбытПред { get; set; }

        [XmlAttribute("ИсчислМин", DataType = "integer")]
        public string ИсчислМин { get; set; }
    }

    /// <summary>
    /// Раздел 3: отчет о целевом использовании имущества, работ, услуг
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСНОтчетИсп
    {
        /// <summary>
        /// Each ОтчетИспКод element becomes one array entry, in file order.
        /// </summary>
        [XmlElement("ОтчетИспКод")]
        public ФайлДокументУСНОтчетИспОтчетИспКод[] ОтчетИспКод { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументУСНОтчетИспОтчетИспКод
    {
        /// <summary>
        /// Kept as text, and no line property here converts it.
        /// </summary>
        [XmlAttribute("СумДенСред", DataType = "integer")]
        public string СумДенСред { get; set; }

        [XmlAttribute("СумИспСрок", DataType = "integer")]
        public string СумИспСрок { get; set; }

        [XmlAttribute("СумИспНеСрок", DataType = "integer")]
        public string СумИспНеСрок { get; set; }

        [XmlAttribute("СумНеИспСрок", DataType = "integer")]
        public string СумНеИспСрок { get; set; }
    }
}
