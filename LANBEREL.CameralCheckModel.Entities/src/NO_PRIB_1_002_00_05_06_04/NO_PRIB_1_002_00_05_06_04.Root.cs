/*
 * Maps a profit tax return file (KND 1151006, format 5.06) onto XML-bound objects and derives the
 * integer line values that a cameral check reads. Create deserializes the whole file and rewinds
 * the stream. The computed properties then walk from Документ to Прибыль, and on to НалПУ or
 * Items, through With calls. Wherever such a chain can give null, a ?? empty array stands in, so a
 * section the file lacks sums to zero. Every numeric text is turned into an int by the validator's
 * shared Число parser, and the validator itself only reports whether Прибыль and НалПУ are filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04
{
    /// <summary>
    /// Налоговая декларация по налогу на прибыль организаций (КНД 1151006), формат 5.06
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    [InCameralCheckName("Прибыль")]
    public partial class NO_PRIB_1_002_00_05_06_04 : AbstractDeclarationProxy<NO_PRIB_1_002_00_05_06_04>
    {
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        /// <summary>
        /// ИдФайл, ВерсПрог and ВерсФорм are kept as raw attribute text, and nothing here checks
        /// them against the format.
        /// </summary>
        [XmlAttribute("ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; }

        /// <summary>
        /// Builds a new serializer per call and resets Position only after Deserialize returns, so
        /// a malformed file throws with the stream left mid-read, and a non-seekable stream throws
        /// on the reset even after a successful read.
        /// </summary>
        public static NO_PRIB_1_002_00_05_06_04 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_PRIB_1_002_00_05_06_04));
            var result = (NO_PRIB_1_002_00_05_06_04)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// Feeds the three section lists below, each of which falls back to an empty array when
        /// this chain yields null.
        /// </summary>
        private ФайлДокументПрибыльНалПУ НалПУ { get { return Документ.With(d => d.Прибыль).With(п => п.НалПУ); } }

        /// <summary>
        /// Delegates to the validator's parser, so these lines convert text exactly as Раздел2
        /// does.
        /// </summary>
        private static int Число(string значение)
        {
            return DeclarationValidator<NO_PRIB_1_002_00_05_06_04>.Число(значение);
        }

        /// <summary>
        /// Листы 02 - расчет налога
        /// </summary>
        [XmlIgnore]
        [InCameralCheckName("Раздел2")]
        public IEnumerable<Раздел2> Раздел2
        {
            get
            {
                // Items mixes several element kinds, and only the РасчНал entries become sheets,
                // in document order.
                var расчеты = Документ.With(d => d.Прибыль).With(п => п.Items);
                if (расчеты.IsNull()) return Enumerable.Empty<Раздел2>();
                // ToList builds a fresh list of wrappers on every get, so two reads never share
                // instances.
                return расчеты.OfType<ФайлДокументПрибыльРасчНал>().Select(р => new Раздел2(р)).ToList();
            }
        }

        private IEnumerable<ФайлДокументПрибыльНалПУНалПУАв> Разделы11 { get { return НалПУ.With(н => н.НалПУАв) ?? new ФайлДокументПрибыльНалПУНалПУАв[0]; } }

        private IEnumerable<ФайлДокументПрибыльНалПУНалПУМес> Разделы12 { get { return НалПУ.With(н => н.НалПУМес) ?? new ФайлДокументПрибыльНалПУНалПУМес[0]; } }

        private IEnumerable<ФайлДокументПрибыльНалПУНалПУПроц> Разделы13 { get { return НалПУ.With(н => н.НалПУПроц) ?? new ФайлДокументПрибыльНалПУНалПУПроц[0]; } }

        /// <summary>
        /// Раздел 1.1, строка 040 - сумма к доплате в федеральный бюджет (неотрицательная сумма
        /// к уплате)
        /// </summary>
        [XmlIgnore]
        public int Строка040Раздел11 { get { return Разделы11.Sum(р => Math.Max(0, Число(р.ФедБдж.With(б => б.НалПУ)))); } }

        /// <summary>
        /// Раздел 1.1, строка 050 - сумма к уменьшению в федеральный бюджет (величина
        /// отрицательной суммы к уплате)
        /// </summary>
        [XmlIgnore]
        public int Строка050Раздел11 { get { return Разделы11.Sum(р => Math.Max(0, -Число(р.ФедБдж.With(б => б.НалПУ)))); } }

        /// <summary>
        /// Uses the same split as 040/050, applied to the subject budget: blocks of 200 and -50
        /// give 070 = 200 and 080 = 50, each block lands in only one of the pair, and a zero block
        /// lands in neither.
        /// </summary>
        [XmlIgnore]
        public int Строка070Раздел11 { get { return Разделы11.Sum(р => Math.Max(0, Число(р.СубБдж.With(б => б.НалПУ)))); } }

        /// <summary>
        /// Negating before Max turns a negative amount into its size and drops positive ones.
        /// </summary>
        [XmlIgnore]
        public int Строка080Раздел11 { get { return Разделы11.Sum(р => Math.Max(0, -Число(р.СубБдж.With(б => б.НалПУ)))); } }

        /// <summary>
        /// Раздел 1.2, строки 120 - 140 - ежемесячные авансовые платежи в федеральный бюджет,
        /// строки 220 - 240 - в бюджет субъекта
        /// </summary>
        [XmlIgnore]
        public int Строка120Раздел12 { get { return Разделы12.Sum(р => Число(р.ФедБдж.With(б => б.АвПлат1))); } }

        /// <summary>
        /// Unlike section 1.1, these sums keep the sign: АвПлат2 of 100 and -40 in two blocks gives
        /// 60.
        /// </summary>
        [XmlIgnore]
        public int Строка130Раздел12 { get { return Разделы12.Sum(р => Число(р.ФедБдж.With(б => б.АвПлат2))); } }

        [XmlIgnore]
        public int Строка140Раздел12 { get { return Разделы12.Sum(р => Число(р.ФедБдж.With(б => б.АвПлат3))); } }

        [XmlIgnore]
        public int Строка220Раздел12 { get { return Разделы12.Sum(р => Число(р.СубБдж.With(б => б.АвПлат1))); } }

        [XmlIgnore]
        public int Строка230Раздел12 { get { return Разделы12.Sum(р => Число(р.СубБдж.With(б => б.АвПлат2))); } }

        [XmlIgnore]
        public int Строка240Раздел12 { get { return Разделы12.Sum(р => Число(р.СубБдж.With(б => б.АвПлат3))); } }

        /// <summary>
        /// Раздел 1.3, строка 040 - сумма налога к уплате по всем срокам уплаты
        /// </summary>
        [XmlIgnore]
        public int Строка040Раздел13 { get { return Разделы13.Sum(р => (р.УплСрок ?? new ФайлДокументПрибыльНалПУНалПУПроцУплСрок[0]).Sum(с => Число(с.НалПУ))); } }
    }

    /// <summary>
    /// Проверка декларации по прибыли: должен быть заполнен раздел 1
    /// </summary>
    public class NO_PRIB_1_002_00_05_06_04_Validator : DeclarationValidator<NO_PRIB_1_002_00_05_06_04>
    {
        /// <summary>
        /// Adds at most one message; the else branch dereferences Документ.Прибыль directly, so it
        /// must stay behind the null check on Прибыль.
        /// </summary>
        protected override void Проверить(NO_PRIB_1_002_00_05_06_04 declaration, List<string> ошибки)
        {
            if (declaration.Документ.With(d => d.Прибыль).IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.Прибыль");
            else if (declaration.Документ.Прибыль.НалПУ.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.Прибыль.НалПУ");
        }
    }

    [Serializable]
    public partial class ФайлДокумент
    {
        /// <summary>
        /// Left null when the file has no Прибыль element, a case the validator reports.
        /// </summary>
        [XmlElement("Прибыль")]
        public ФайлДокументПрибыль Прибыль { get; set; }

        [XmlAttribute("КНД")]
        public string КНД { get; set; }

        /// <summary>
        /// Период and ОтчетГод stay as text and are never parsed here.
        /// </summary>
        [XmlAttribute("Период")]
        public string Период { get; set; }

        [XmlAttribute("ОтчетГод")]
        public string ОтчетГод { get; set; }
    }

    /// <summary>
    /// Раздел 1.1 - сумма налога к уплате по ОКТМО
    /// </summary>
    public partial class ФайлДокументПрибыльНалПУНалПУАв
    {
        [XmlElement("ФедБдж")]
        public ПУАвТип ФедБдж { get; set; }

        [XmlElement("СубБдж")]
        public ПУАвТип СубБдж { get; set; }

        [XmlAttribute("ОКТМО")]
        public string ОКТМО { get; set; }
    }

    /// <summary>
    /// Раздел 1.3 - сумма налога по сроку уплаты
    /// </summary>
    public partial class ФайлДокументПрибыльНалПУНалПУПроцУплСрок
    {
        /// <summary>
        /// The total of section 1.3 ignores this date and adds amounts of all terms alike.
        /// </summary>
        [XmlAttribute("СрокУпл")]
        public string СрокУпл { get; set; }

        [XmlAttribute("НалПУ")]
        public string НалПУ { get; set; }
    }

    /// <summary>
    /// Лист 02: строка 010 - доходы от реализации, строка 020 - внереализационные доходы
    /// </summary>
    public partial class Раздел2
    {
        /// <summary>
        /// Holds the deserialized element itself, so each read parses its current text again.
        /// </summary>
        ФайлДокументПрибыльРасчНал _dataSource;
        public Раздел2(ФайлДокументПрибыльРасчНал dataSource)
        {
            _dataSource = dataSource;
        }
        /// <summary>
        /// Строка010 and Строка020 are the only values exposed per sheet.
        /// </summary>
        [InCameralCheckName("Строка010")]
        public int Строка010 { get { return DeclarationValidator<NO_PRIB_1_002_00_05_06_04>.Число(_dataSource.ДохРеал); } }
        [InCameralCheckName("Строка020")]
        public int Строка020 { get { return DeclarationValidator<NO_PRIB_1_002_00_05_06_04>.Число(_dataSource.ДохВнереал); } }
    }
}

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04
{
    /// <summary>
    /// Остаток неперенесенного убытка на начало налогового периода за год его образования
    /// </summary>
    public partial class ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод
    {
        /// <summary>
        /// Both attributes stay as text; nothing here converts the year or the loss amount.
        /// </summary>
        [XmlAttribute("Год")]
        public string Год { get; set; }

        [XmlAttribute("ОстУбыт")]
        public string ОстУбыт { get; set; }
    }
}
