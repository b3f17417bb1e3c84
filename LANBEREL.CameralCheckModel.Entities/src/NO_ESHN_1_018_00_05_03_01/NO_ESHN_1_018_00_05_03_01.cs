/*
 * Maps the ЕСХН declaration XML onto objects with XmlSerializer, in the same way as the ЕНВД
 * classes. Create loads the tree rooted at Файл, and Строка050Раздел2 turns the СумНалИсчисл text
 * of РасчНал into a number through Число. The validator confirms that ЕСХН and РасчНал exist,
 * which is what that property needs. The loss data under РасчУбытУмНБ is only mapped, with every
 * amount kept as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_ESHN_1_018_00_05_03_01
{
    /// <summary>
    /// Налоговая декларация по единому сельскохозяйственному налогу (КНД 1151059), формат 5.03
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    [InCameralCheckName("ЕСХН")]
    public partial class NO_ESHN_1_018_00_05_03_01 : AbstractDeclarationProxy<NO_ESHN_1_018_00_05_03_01>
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
        /// Same contract as the ЕНВД Create: the stream must be seekable, is rewound to 0 after
        /// reading, and stays open.
        /// </summary>
        public static NO_ESHN_1_018_00_05_03_01 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_ESHN_1_018_00_05_03_01));
            var result = (NO_ESHN_1_018_00_05_03_01)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// Строка 050 раздела 2 - исчисленная сумма налога; пустое или нечисловое значение дает 0
        /// </summary>
        [XmlIgnore]
        public Int32 Строка050Раздел2 { get { return DeclarationValidator<NO_ESHN_1_018_00_05_03_01>.Число(Документ.ЕСХН.РасчНал.СумНалИсчисл); } }
    }

    /// <summary>
    /// Проверка декларации ЕСХН: должен быть заполнен раздел 2
    /// </summary>
    public class NO_ESHN_1_018_00_05_03_01_Validator : DeclarationValidator<NO_ESHN_1_018_00_05_03_01>
    {
        protected override void Проверить(NO_ESHN_1_018_00_05_03_01 declaration, List<string> ошибки)
        {
            // The second test reads Документ.ЕСХН directly. That works only because the else
            // branch runs only when the first test did not report ЕСХН as null.
            if (declaration.Документ.With(d => d.ЕСХН).IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.ЕСХН");
            else if (declaration.Документ.ЕСХН.РасчНал.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.ЕСХН.РасчНал");
        }
    }

    [Serializable]
    public partial class ФайлДокумент
    {
        [XmlElement("ЕСХН")]
        public ФайлДокументЕСХН ЕСХН { get; set; }

        [XmlAttribute("КНД")]
        public string КНД { get; set; }

        [XmlAttribute("Период")]
        public string Период { get; set; }

        [XmlAttribute("ОтчетГод")]
        public string ОтчетГод { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕСХН
    {
        /// <summary>
        /// Раздел 2 - расчет налога
        /// </summary>
        [XmlElement("РасчНал")]
        public ФайлДокументЕСХНРасчНал РасчНал { get; set; }

        /// <summary>
        /// Раздел 2.1 - расчет убытков, уменьшающих налоговую базу
        /// </summary>
        [XmlElement("РасчУбытУмНБ")]
        public ФайлДокументЕСХНРасчУбытУмНБ РасчУбытУмНБ { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕСХНРасчНал
    {
        /// <summary>
        /// Each amount stays text; nothing here checks how НалБаза relates to СумДоход and
        /// СумРасход.
        /// </summary>
        [XmlAttribute("СумДоход")]
        public string СумДоход { get; set; }

        [XmlAttribute("СумРасход")]
        public string СумРасход { get; set; }

        [XmlAttribute("НалБаза")]
        public string НалБаза { get; set; }

        /// <summary>
        /// Строка050Раздел2 reaches this value through Документ.ЕСХН.РасчНал with no null checks,
        /// so on a file lacking either element it throws NullReferenceException. The validator's
        /// two checks are exactly its preconditions.
        /// </summary>
        [XmlAttribute("СумНалИсчисл")]
        public string СумНалИсчисл { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕСХНРасчУбытУмНБ
    {
        /// <summary>
        /// РасчУбытУмНБ and УбытПред are single optional children, left null when absent.
        /// </summary>
        [XmlElement("УбытПред")]
        public ФайлДокументЕСХНРасчУбытУмНБУбытПред УбытПред { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕСХНРасчУбытУмНБУбытПред
    {
        /// <summary>
        /// One entry per УбытПредГод element, in document order; Год and СумУбыт are kept as raw
        /// text.
        /// </summary>
        [XmlElement("УбытПредГод")]
        public List<ФайлДокументЕСХНРасчУбытУмНБУбытПредУбытПредГод> УбытПредГод { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕСХНРасчУбытУмНБУбытПредУбытПредГод
    {
        [XmlAttribute("Год")]
        public string Год { get; set; }

        [XmlAttribute("СумУбыт")]
        public string СумУбыт { get; set; }
    }
}
