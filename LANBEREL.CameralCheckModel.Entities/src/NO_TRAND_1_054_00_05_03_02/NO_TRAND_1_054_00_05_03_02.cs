/*
 * Reads the transport tax return from XML and shows it to the checks line by line. Each СумНалПУ
 * element is wrapped in a Раздел1, and each of its РасчНалТС elements in a Раздел2. These views
 * hold a reference to the deserialized element and convert its text attributes on every read:
 * integers through the validators' shared Число and decimals through Дробь. The validator first
 * needs ТрНалНД and then at least one section 1. Nothing is cached, so each enumeration of
 * Разделы1 or Разделы2 builds new wrappers over the same elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_TRAND_1_054_00_05_03_02
{
    /// <summary>
    /// Налоговая декларация по транспортному налогу (КНД 1152004), формат 5.03
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    [InCameralCheckName("ТРАНД")]
    public partial class NO_TRAND_1_054_00_05_03_02 : AbstractDeclarationProxy<NO_TRAND_1_054_00_05_03_02>
    {
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        [XmlAttribute("ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; }

        /// <summary>
        /// The stream must be seekable. Position goes back to 0 after a successful read so the file
        /// can be read again from its start.
        /// </summary>
        public static NO_TRAND_1_054_00_05_03_02 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_TRAND_1_054_00_05_03_02));
            var result = (NO_TRAND_1_054_00_05_03_02)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// Разделы 1 - суммы налога по ОКТМО и КБК
        /// </summary>
        [XmlIgnore]
        [InCameralCheckName("Разделы1")]
        public IEnumerable<Раздел1> Разделы1
        {
            get
            {
                var суммы = Документ.With(d => d.ТрНалНД).With(n => n.СумНалПУ);
                // When this chain ends without a list the sequence is empty, and Строка021Раздел1
                // then sums to 0.
                if (суммы.IsNull()) yield break;
                // The iterator is deferred: nothing is read until enumeration, and each
                // enumeration creates fresh Раздел1 wrappers in file order.
                foreach (var сумма in суммы)
                    yield return new Раздел1(сумма);
            }
        }

        /// <summary>
        /// Сумма строк 021 всех разделов 1; пустые и нечисловые значения дают 0
        /// </summary>
        [XmlIgnore]
        public Int32 Строка021Раздел1 { get { return Разделы1.Sum(р => р.Строка021); } }
    }

    /// <summary>
    /// Проверка декларации по транспортному налогу: должен быть заполнен раздел 1
    /// </summary>
    public class NO_TRAND_1_054_00_05_03_02_Validator : DeclarationValidator<NO_TRAND_1_054_00_05_03_02>
    {
        protected override void Проверить(NO_TRAND_1_054_00_05_03_02 declaration, List<string> ошибки)
        {
            // The else keeps the output to one message, because the section 1 test runs only when
            // ТрНалНД exists. Any is false both for a missing СумНалПУ list and for an empty one.
            if (declaration.Документ.With(d => d.ТрНалНД).IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.ТрНалНД");
            else if (!declaration.Разделы1.Any())
                ошибки.Add("Не заполнен элемент Файл.Документ.ТрНалНД.СумНалПУ");
        }
    }

    [Serializable]
    public partial class ФайлДокумент
    {
        [XmlElement("ТрНалНД")]
        public ФайлДокументТрНалНД ТрНалНД { get; set; }

        [XmlAttribute("КНД")]
        public string КНД { get; set; }

        [XmlAttribute("ОтчетГод")]
        public string ОтчетГод { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументТрНалНД
    {
        /// <summary>
        /// Each element becomes one Раздел1 through Разделы1, in file order.
        /// </summary>
        [XmlElement("СумНалПУ")]
        public List<ФайлДокументТрНалНДСумНалПУ> СумНалПУ { get; set; }
    }

    /// <summary>
    /// Раздел 1: сумма налога, подлежащая уплате в бюджет, по ОКТМО и КБК, с расчетами по
    /// транспортным средствам (раздел 2)
    /// </summary>
    [Serializable]
    public partial class ФайлДокументТрНалНДСумНалПУ
    {
        /// <summary>
        /// These are the vehicle calculations under this section 1, and each one becomes a Раздел2
        /// through Раздел1.Разделы2.
        /// </summary>
        [XmlElement("РасчНалТС")]
        public List<ФайлДокументТрНалНДСумНалПУРасчНалТС> РасчНалТС { get; set; }

        [XmlAttribute("ОКТМО")]
        public string ОКТМО { get; set; }

        /// <summary>
        /// The sums stay as text after reading, and Раздел1 parses them to int on each read.
        /// </summary>
        [XmlAttribute("НалИсчисл", DataType = "integer")]
        public string НалИсчисл { get; set; }

        [XmlAttribute("АвПУКв1", DataType = "integer")]
        public string АвПУКв1 { get; set; }

        [XmlAttribute("АвПУКв2", DataType = "integer")]
        public string АвПУКв2 { get; set; }

        [XmlAttribute("АвПУКв3", DataType = "integer")]
        public string АвПУКв3 { get; set; }

        [XmlAttribute("НалПУ", DataType = "integer")]
        public string НалПУ { get; set; }

        [XmlAttribute("НалУмен", DataType = "integer")]
        public string НалУмен { get; set; }
    }

    /// <summary>
    /// Раздел 2: расчет суммы налога по транспортному средству
    /// </summary>
    [Serializable]
    public partial class ФайлДокументТрНалНДСумНалПУРасчНалТС
    {
        [XmlElement("ЛьготОсвНал")]
        public ФайлДокументТрНалНДСумНалПУРасчНалТСЛьготОсвНал ЛьготОсвНал { get; set; }

        [XmlElement("ЛьготУменСум")]
        public ФайлДокументТрНалНДСумНалПУРасчНалТСЛьготУменСум ЛьготУменСум { get; set; }

        [XmlElement("ЛьготСнижСтав")]
        public ФайлДокументТрНалНДСумНалПУРасчНалТСЛьготСнижСтав ЛьготСнижСтав { get; set; }

        /// <summary>
        /// Base, share, ratios and rate are decimal text with no DataType and are read by Раздел2
        /// through Дробь. ДоляТС may also hold a fraction such as "1/2".
        /// </summary>
        [XmlAttribute("НалБаза")]
        public string НалБаза { get; set; }

        [XmlAttribute("ВладенТС")]
        public string ВладенТС { get; set; }

        [XmlAttribute("ДоляТС")]
        public string ДоляТС { get; set; }

        [XmlAttribute("КоэфКв")]
        public string КоэфКв { get; set; }

        [XmlAttribute("НалСтавка")]
        public string НалСтавка { get; set; }

        [XmlAttribute("КоэфКп")]
        public string КоэфКп { get; set; }

        [XmlAttribute("СумИсчисл", DataType = "integer")]
        public string СумИсчисл { get; set; }

        [XmlAttribute("ЛьготМесТС")]
        public string ЛьготМесТС { get; set; }

        [XmlAttribute("КоэфКл")]
        public string КоэфКл { get; set; }

        [XmlAttribute("НалИсчисл", DataType = "integer")]
        public string НалИсчисл { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументТрНалНДСумНалПУРасчНалТСЛьготОсвНал
    {
        [XmlAttribute("КодОсвНал")]
        public string КодОсвНал { get; set; }

        [XmlAttribute("СумОсвНал", DataType = "integer")]
        public string СумОсвНал { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументТрНалНДСумНалПУРасчНалТСЛьготУменСум
    {
        [XmlAttribute("КодУменСум")]
        public string КодУменСум { get; set; }

        [XmlAttribute("СумУменСум", DataType = "integer")]
        public string СумУменСум { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументТрНалНДСумНалПУРасчНалТСЛьготСнижСтав
    {
        [XmlAttribute("КодСнижСтав")]
        public string КодСнижСтав { get; set; }

        [XmlAttribute("СумСнижСтав", DataType = "integer")]
        public string СумСнижСтав { get; set; }
    }

    public partial class Раздел1
    {
        /// <summary>
        /// Refers to the deserialized element instead of copying it, so each property reads the
        /// element's current values.
        /// </summary>
        ФайлДокументТрНалНДСумНалПУ _dataSource;
        public Раздел1(ФайлДокументТрНалНДСумНалПУ dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// InCameralCheckName gives the name under which the checks address this line.
        /// </summary>
        [InCameralCheckName("Строка021")]
        public int Строка021 { get { return Число(_dataSource.НалИсчисл); } }

        [InCameralCheckName("Строка023")]
        public int Строка023 { get { return Число(_dataSource.АвПУКв1); } }

        [InCameralCheckName("Строка025")]
        public int Строка025 { get { return Число(_dataSource.АвПУКв2); } }

        [InCameralCheckName("Строка027")]
        public int Строка027 { get { return Число(_dataSource.АвПУКв3); } }

        /// <summary>
        /// Строка 030 (сумма к уплате), а если она не заполнена - строка 040 (сумма к уменьшению)
        /// </summary>
        [InCameralCheckName("Строка030_040")]
        public int Строка030_040 { get { return Число(string.IsNullOrEmpty(_dataSource.НалПУ) ? _dataSource.НалУмен : _dataSource.НалПУ); } }

        [InCameralCheckName("Разделы2")]
        public IEnumerable<Раздел2> Разделы2
        {
            get
            {
                // A missing РасчНалТС list gives an empty sequence instead of an error.
                if (_dataSource.РасчНалТС.IsNull()) yield break;
                foreach (var расчет in _dataSource.РасчНалТС)
                    yield return new Раздел2(расчет);
            }
        }

        /// <summary>
        /// Delegates to the validators' parser so that integer lines here read the same way as in
        /// the other declarations.
        /// </summary>
        private static int Число(string значение)
        {
            return DeclarationValidator<NO_TRAND_1_054_00_05_03_02>.Число(значение);
        }
    }

    public partial class Раздел2
    {
        ФайлДокументТрНалНДСумНалПУРасчНалТС _dataSource;
        public Раздел2(ФайлДокументТрНалНДСумНалПУРасчНалТС dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// Decimal lines go through Дробь, which reads XML decimal text, so "125.5" gives 125.5 and
        /// empty text gives 0.
        /// </summary>
        [InCameralCheckName("Строка070")]
        public decimal Строка070 { get { return Дробь(_dataSource.НалБаза); } }

        [InCameralCheckName("Строка110")]
        public int Строка110 { get { return Число(_dataSource.ВладенТС); } }

        /// <summary>
        /// Доля в праве на ТС: простая дробь ("1/2") или число
        /// </summary>
        [InCameralCheckName("Строка120")]
        public decimal Строка120
        {
            get
            {
                // Text without a slash, empty text included, is read as one decimal: "0.5" gives
                // 0.5 and "" gives 0.
                var доля = _dataSource.ДоляТС;
                if (string.IsNullOrEmpty(доля) || !доля.Contains("/"))
                    return Дробь(доля);
                // Only the first two parts are used: "1/2" gives 1 / 2 = 0.5, "1/2/3" also gives
                // 0.5, and "/2" gives 0 / 2 = 0.
                var части = доля.Split('/');
                var знаменатель = Дробь(части[1]);
                // A zero or empty denominator gives 0 instead of a division by zero, so "1/0" and
                // "1/" both read as 0.
                return знаменатель == 0 ? 0 : Дробь(части[0]) / знаменатель;
            }
        }

        [InCameralCheckName("Строка130")]
        public decimal Строка130 { get { return Дробь(_dataSource.КоэфКв); } }

        [InCameralCheckName("Строка140")]
        public decimal Строка140 { get { return Дробь(_dataSource.НалСтавка); } }

        [InCameralCheckName("Строка150")]
        public decimal Строка150 { get { return Дробь(_dataSource.КоэфКп); } }

        [InCameralCheckName("Строка160")]
        public int Строка160 { get { return Число(_dataSource.СумИсчисл); } }

        [InCameralCheckName("Строка170")]
        public int Строка170 { get { return Число(_dataSource.ЛьготМесТС); } }

        [InCameralCheckName("Строка180")]
        public decimal Строка180 { get { return Дробь(_dataSource.КоэфКл); } }

        /// <summary>
        /// Benefit codes are returned as text, without parsing.
        /// </summary>
        [InCameralCheckName("Строка190")]
        public string Строка190 { get { return _dataSource.ЛьготОсвНал.With(л => л.КодОсвНал); } }

        /// <summary>
        /// Benefit sums use the same int parser as the other integer lines.
        /// </summary>
        [InCameralCheckName("Строка200")]
        public int Строка200 { get { return Число(_dataSource.ЛьготОсвНал.With(л => л.СумОсвНал)); } }

        [InCameralCheckName("Строка210")]
        public string Строка210 { get { return _dataSource.ЛьготУменСум.With(л => л.КодУменСум); } }

        [InCameralCheckName("Строка220")]
        public int Строка220 { get { return Число(_dataSource.ЛьготУменСум.With(л => л.СумУменСум)); } }

        [InCameralCheckName("Строка230")]
        public string Строка230 { get { return _dataSource.ЛьготСнижСтав.With(л => л.КодСнижСтав); } }

        [InCameralCheckName("Строка240")]
        public int Строка240 { get { return Число(_dataSource.ЛьготСнижСтав.With(л => л.СумСнижСтав)); } }

        [InCameralCheckName("Строка250")]
        public int Строка250 { get { return Число(_dataSource.НалИсчисл); } }

        private static int Число(string значение)
        {
            return DeclarationValidator<NO_TRAND_1_054_00_05_03_02>.Число(значение);
        }

        /// <summary>
        /// Десятичное значение строки; пустое значение дает 0
        /// </summary>
        private static decimal Дробь(string значение)
        {
            // Trim drops surrounding whitespace before XmlConvert.ToDecimal, which expects the
            // invariant XML form, so "1.5" parses and "1,5" throws FormatException. Only null or
            // empty text gives 0. Text made only of spaces passes that test and then fails to
            // parse.
            return string.IsNullOrEmpty(значение) ? 0 : XmlConvert.ToDecimal(значение.Trim());
        }
    }
}
