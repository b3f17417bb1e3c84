using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        public static NO_TRAND_1_054_00_05_03_02 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_TRAND_1_054_00_05_03_02));
            var result = (NO_TRAND_1_054_00_05_03_02)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// Разделы 1 - суммы налога по ОКТМО
        /// </summary>
        [XmlIgnore]
        [InCameralCheckName("Разделы1")]
        public IEnumerable<Раздел1> Разделы1
        {
            get
            {
                var суммы = Документ.With(d => d.ТрНалНД).With(n => n.СумНалПУ);
                if (суммы.IsNull()) yield break;
                foreach (var сумма in суммы)
                    yield return new Раздел1(сумма);
            }
        }

        /// <summary>
        /// Сумма строк 021 всех разделов 1; пустые и нечисловые значения дают 0
        /// </summary>
        [XmlIgnore]
        public Int32 Строка021Раздел1 { get { return Разделы1.Sum(р => DeclarationValidator<NO_TRAND_1_054_00_05_03_02>.Число(р.Строка021)); } }
    }

    /// <summary>
    /// Проверка декларации по транспортному налогу: должен быть заполнен раздел 1
    /// </summary>
    public class NO_TRAND_1_054_00_05_03_02_Validator : DeclarationValidator<NO_TRAND_1_054_00_05_03_02>
    {
        protected override void Проверить(NO_TRAND_1_054_00_05_03_02 declaration, List<string> ошибки)
        {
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
        [XmlElement("СумНалПУ")]
        public List<ФайлДокументТрНалНДСумНалПУ> СумНалПУ { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументТрНалНДСумНалПУ
    {
        [XmlAttribute("ОКТМО")]
        public string ОКТМО { get; set; }

        [XmlAttribute("НалИсчисл")]
        public string НалИсчисл { get; set; }
    }

    public partial class Раздел1
    {
        ФайлДокументТрНалНДСумНалПУ _dataSource;
        public Раздел1(ФайлДокументТрНалНДСумНалПУ dataSource)
        {
            _dataSource = dataSource;
        }
        [InCameralCheckName("Строка021")]
        public string Строка021 { get { return _dataSource.НалИсчисл ?? "0"; } }
    }
}
