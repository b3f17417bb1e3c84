/*
 * Maps the ЕНВД declaration XML onto objects with XmlSerializer and adds read-only views for the
 * checks. Create reads a stream into the tree rooted at Файл. Разделы1 and Разделы2 then wrap each
 * СумНалПУ and РасчНалБаза element in a Раздел1 or Раздел2 object whose properties turn attribute
 * text into line values, and Строки020Раздел1 adds up the Строка020 values through Число. The
 * validator records one message when ЕНВД or its СумНалПУ items are missing. The views keep no
 * copies, so every read reflects the deserialized objects as they stand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_ENVD_1_029_00_05_05_01
{
    /// <summary>
    /// Налоговая декларация по единому налогу на вмененный доход для отдельных видов деятельности (КНД 1152016), формат 5.05
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    [InCameralCheckName("ЕНВД")]
    public partial class NO_ENVD_1_029_00_05_05_01 : AbstractDeclarationProxy<NO_ENVD_1_029_00_05_05_01>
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
        /// Deserializes the whole stream, then rewinds it to 0 so the caller can read the same
        /// content again. The stream must be seekable or the rewind throws NotSupportedException,
        /// and it is left open for its owner. Invalid XML makes Deserialize throw
        /// InvalidOperationException before the rewind.
        /// </summary>
        public static NO_ENVD_1_029_00_05_05_01 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_ENVD_1_029_00_05_05_01));
            var result = (NO_ENVD_1_029_00_05_05_01)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// Разделы 1 - суммы налога к уплате по ОКТМО
        /// </summary>
        [XmlIgnore]
        [InCameralCheckName("Разделы1")]
        public IEnumerable<Раздел1> Разделы1
        {
            // Runs lazily: nothing is read until enumeration, and each enumeration wraps the
            // current СумНалПУ items afresh. When IsNull holds for the list, the sequence is
            // simply empty.
            get
            {
                var суммы = Документ.With(d => d.ЕНВД).With(n => n.СумНалПУ);
                if (суммы.IsNull()) yield break;
                foreach (var сумма in суммы)
                    yield return new Раздел1(сумма);
            }
        }

        /// <summary>
        /// Разделы 2 - расчет налоговой базы по видам деятельности
        /// </summary>
        [XmlIgnore]
        [InCameralCheckName("Разделы2")]
        public IEnumerable<Раздел2> Разделы2
        {
            // XmlIgnore is needed on these views because XmlSerializer cannot handle members typed
            // as an interface such as IEnumerable and would fail when constructed.
            get
            {
                var базы = Документ.With(d => d.ЕНВД).With(n => n.РасчНалБаза);
                if (базы.IsNull()) yield break;
                foreach (var база in базы)
                    yield return new Раздел2(база);
            }
        }

        /// <summary>
        /// Сумма строк 020 всех разделов 1; пустые и нечисловые значения дают 0
        /// </summary>
        [XmlIgnore]
        public Int32 Строки020Раздел1 { get { return Разделы1.Sum(р => DeclarationValidator<NO_ENVD_1_029_00_05_05_01>.Число(р.Строка020)); } }
    }

    /// <summary>
    /// Проверка декларации ЕНВД: должен быть заполнен раздел 1
    /// </summary>
    public class NO_ENVD_1_029_00_05_05_01_Validator : DeclarationValidator<NO_ENVD_1_029_00_05_05_01>
    {
        protected override void Проверить(NO_ENVD_1_029_00_05_05_01 declaration, List<string> ошибки)
        {
            // The else makes the two checks exclusive, so a missing ЕНВД yields only its own
            // message and never the СумНалПУ one.
            if (declaration.Документ.With(d => d.ЕНВД).IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.ЕНВД");
            else if (!declaration.Разделы1.Any())
                ошибки.Add("Не заполнен элемент Файл.Документ.ЕНВД.СумНалПУ");
        }
    }

    [Serializable]
    public partial class ФайлДокумент
    {
        [XmlElement("ЕНВД")]
        public ФайлДокументЕНВД ЕНВД { get; set; }

        [XmlAttribute("КНД")]
        public string КНД { get; set; }

        [XmlAttribute("Период")]
        public string Период { get; set; }

        [XmlAttribute("ОтчетГод")]
        public string ОтчетГод { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕНВД
    {
        [XmlElement("СумНалПУ")]
        public List<ФайлДокументЕНВДСумНалПУ> СумНалПУ { get; set; }

        [XmlElement("РасчНалБаза")]
        public List<ФайлДокументЕНВДРасчНалБаза> РасчНалБаза { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕНВДСумНалПУ
    {
        [XmlAttribute("ОКТМО")]
        public string ОКТМО { get; set; }

        [XmlAttribute("НалПУ")]
        public string НалПУ { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕНВДРасчНалБаза
    {
        [XmlAttribute("КодВидДеят")]
        public string КодВидДеят { get; set; }

        /// <summary>
        /// Величина физического показателя за первый, второй и третий месяцы квартала
        /// </summary>
        [XmlAttribute("ФизПокМес1")]
        public string ФизПокМес1 { get; set; }

        [XmlAttribute("ФизПокМес2")]
        public string ФизПокМес2 { get; set; }

        [XmlAttribute("ФизПокМес3")]
        public string ФизПокМес3 { get; set; }
    }

    public partial class Раздел1
    {
        /// <summary>
        /// Holds the element itself, so the view always reflects that object's current values. The
        /// getters dereference it, so it must not be null.
        /// </summary>
        ФайлДокументЕНВДСумНалПУ _dataSource;
        public Раздел1(ФайлДокументЕНВДСумНалПУ dataSource)
        {
            _dataSource = dataSource;
        }
        /// <summary>
        /// A missing НалПУ reads as "0". With two СумНалПУ holding НалПУ "1200" and none,
        /// Строки020Раздел1 sums 1200 + 0 = 1200, and Enumerable.Sum throws OverflowException if
        /// the total passes Int32.MaxValue.
        /// </summary>
        [InCameralCheckName("Строка020")]
        public string Строка020 { get { return _dataSource.НалПУ ?? "0"; } }
    }

    public partial class Раздел2
    {
        ФайлДокументЕНВДРасчНалБаза _dataSource;
        public Раздел2(ФайлДокументЕНВДРасчНалБаза dataSource)
        {
            _dataSource = dataSource;
        }
        /// <summary>
        /// Unlike Строка020, Строка010 returns КодВидДеят as is, so it is null when the attribute
        /// is absent.
        /// </summary>
        [InCameralCheckName("Строка010")]
        public string Строка010 { get { return _dataSource.КодВидДеят; } }
        /// <summary>
        /// Строка070, 080 and 090 read ФизПокМес1, 2 and 3, in that order, through Число.
        /// </summary>
        [InCameralCheckName("Строка070")]
        public Int32 Строка070 { get { return DeclarationValidator<NO_ENVD_1_029_00_05_05_01>.Число(_dataSource.ФизПокМес1); } }
        [InCameralCheckName("Строка080")]
        public Int32 Строка080 { get { return DeclarationValidator<NO_ENVD_1_029_00_05_05_01>.Число(_dataSource.ФизПокМес2); } }
        [InCameralCheckName("Строка090")]
        public Int32 Строка090 { get { return DeclarationValidator<NO_ENVD_1_029_00_05_05_01>.Число(_dataSource.ФизПокМес3); } }
    }
}
