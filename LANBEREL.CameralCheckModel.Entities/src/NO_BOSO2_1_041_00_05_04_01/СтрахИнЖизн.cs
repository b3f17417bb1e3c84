using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO2_1_041_00_05_04_01
{
    /// <summary>
    /// Показатели Страхование иное, чем страхование жизни 
    /// </summary>
    public class СтрахИнЖизн
    {
        /// <summary>
        /// Held by reference. Every integer property re-parses its text on each read, so nothing is
        /// cached.
        /// </summary>
        private ФайлДокументПрибУбСтрСтрахИнЖизн _strahInGizn;

        /// <summary>
        /// A null argument is not checked here and fails on the first property read.
        /// </summary>
        public СтрахИнЖизн(ФайлДокументПрибУбСтрСтрахИнЖизн strahInGizn)
        {
            _strahInGizn = strahInGizn;
        }

        /// <summary>
        /// Результат операционной деятельности по страхованию иному, чем страхование жизни
        /// </summary>
        [InCameralCheckName("Стр2000гр4")]
        public int Стр2000гр4
        {
            // Non-life lines are exposed as int, unlike the text lines of the life section.
            get
            {
                // Only a null value is replaced by zero. Text that XmlConvert cannot parse as an
                // integer, such as a fraction like "12.5", throws FormatException. Values outside
                // the Int32 range, beyond about 2.1 billion, throw OverflowException. Parsing is
                // culture-independent, so a decimal comma or group separators are rejected, while
                // surrounding whitespace is tolerated.
                return XmlConvert.ToInt32(_strahInGizn.РезОперИнСтр.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Результат операционной деятельности по страхованию иному, чем страхование жизни
        /// </summary>        
        [InCameralCheckName("Стр2000гр5")]
        public int Стр2000гр5
        {
            get
            {
                // An element that is present with a missing СумПрдщ reads as 0. A missing
                // РезОперИнСтр element still throws NullReferenceException, because ?? only guards
                // the final value.
                return XmlConvert.ToInt32(_strahInGizn.РезОперИнСтр.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Страховые премии - всего
        /// </summary>
        [InCameralCheckName("Стр2100гр4")]
        public int Стр2100гр4
        {
            get
            {
                // The 2100 total is parsed from its own element. It is not the sum of 2110 and
                // 2120, so an inconsistent filing still returns each value as filed.
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.СтрахПремНП.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Страховые премии - всего
        /// </summary>
        [InCameralCheckName("Стр2100гр5")]
        public int Стр2100гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.СтрахПремНП.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Страховые премии - договоры страхования
        /// </summary>
        [InCameralCheckName("Стр2110гр4")]
        public int Стр2110гр4
        {
            get
            {
                // The element name here is СтрахПремДогов, which differs from СтрахПремДог in the
                // life section.
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.СтрахПремДогов.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Страховые премии - договоры страхования
        /// </summary>
        [InCameralCheckName("Стр2110гр5")]
        public int Стр2110гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.СтрахПремДогов.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Страховые премии - перестрахование
        /// </summary>
        [InCameralCheckName("Стр2120гр4")]
        public int Стр2120гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.СтрахПремПерестр.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Страховые премии - перестрахование
        /// </summary>
        [InCameralCheckName("Стр2120гр5")]
        public int Стр2120гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.СтрахПремПерестр.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Изменение резерва незаработанной премии
        /// </summary>
        [InCameralCheckName("Стр2130гр4")]
        public int Стр2130гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.РезНеЗарПрем.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Изменение резерва незаработанной премии
        /// </summary>
        [InCameralCheckName("Стр2130гр5")]
        public int Стр2130гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.РезНеЗарПрем.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Изменение доли перестраховщиков в резерве незаработанной премии
        /// </summary>
        [InCameralCheckName("Стр2140гр4")]
        public int Стр2140гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.ДолПерРезПрем.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Изменение доли перестраховщиков в резерве незаработанной премии
        /// </summary>
        [InCameralCheckName("Стр2140гр5")]
        public int Стр2140гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СтрахПрем.ДолПерРезПрем.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Состоявшиеся убытки
        /// </summary>
        [InCameralCheckName("Стр2200гр4")]
        public int Стр2200гр4
        {
            get
            {
                // The 2200 total is read directly, not derived from lines 2210 to 2250.
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.СостУбытНП.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Состоявшиеся убытки
        /// </summary>
        [InCameralCheckName("Стр2200гр5")]
        public int Стр2200гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.СостУбытНП.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Выплаты по договорам страхования
        /// </summary>
        [InCameralCheckName("Стр2210гр4")]
        public int Стр2210гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.ВыплДогСтрах.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Выплаты по договорам страхования
        /// </summary>
        [InCameralCheckName("Стр2210гр5")]
        public int Стр2210гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.ВыплДогСтрах.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Расходы на урегулирование убытков
        /// </summary>
        [InCameralCheckName("Стр2220гр4")]
        public int Стр2220гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.РасхУрегУбыт.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Расходы на урегулирование убытков
        /// </summary>
        [InCameralCheckName("Стр2220гр5")]
        public int Стр2220гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.РасхУрегУбыт.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Доля перестраховщиков в выплатах
        /// </summary>
        [InCameralCheckName("Стр2230гр4")]
        public int Стр2230гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.ДолПерВыпл.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Доля перестраховщиков в выплатах
        /// </summary>
        [InCameralCheckName("Стр2230гр5")]
        public int Стр2230гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.ДолПерВыпл.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Изменение резерва убытков
        /// </summary>
        [InCameralCheckName("Стр2240гр4")]
        public int Стр2240гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.ИзмРезУбыт.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Изменение резерва убытков
        /// </summary>
        [InCameralCheckName("Стр2240гр5")]
        public int Стр2240гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.ИзмРезУбыт.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Изменение доли перестраховщиков в резерве убытков
        /// </summary>
        [InCameralCheckName("Стр2250гр4")]
        public int Стр2250гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.ДолПерРезУбыт.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Изменение доли перестраховщиков в резерве убытков
        /// </summary>
        [InCameralCheckName("Стр2250гр5")]
        public int Стр2250гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.СостУбыт.ДолПерРезУбыт.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Изменение иных страховых резервов
        /// </summary>
        [InCameralCheckName("Стр2300гр4")]
        public int Стр2300гр4
        {
            get
            {
                // A missing value reads as zero, so zero cannot be told apart from absent. Checks
                // that need that distinction must inspect the source element.
                return XmlConvert.ToInt32(_strahInGizn.ИзмИнСтрРез.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Изменение иных страховых резервов
        /// </summary>
        [InCameralCheckName("Стр2300гр5")]
        public int Стр2300гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.ИзмИнСтрРез.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Дополнительные показатели "Изменение иных страховых резервов"
        /// </summary>
        [InCameralCheckName("Стр2300Доп")]
        public List<ДопПокОПП> Стр1800Доп
        {
            // A fresh list is built on every read. A null ДопПокОПП collection throws instead of
            // returning an empty list.
            get
            {
                return _strahInGizn.ИзмИнСтрРез.ДопПокОПП.Select(e =>
                {
                    return new ДопПокОПП(e);
                }).ToList();
            }
        }

        /// <summary>
        /// Изменение доли перестраховщиков в иных страховых резервах
        /// </summary>
        [InCameralCheckName("Стр2400гр4")]
        public int Стр2400гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.ДолПерИнРез.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Изменение доли перестраховщиков в иных страховых резервах
        /// </summary>
        [InCameralCheckName("Стр2400гр5")]
        public int Стр2400гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.ДолПерИнРез.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Отчисления в страховые фонды
        /// </summary>        
        [InCameralCheckName("Стр2500гр4")]
        public int Стр2500гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.ОтчСтрахПрем.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Отчисления в страховые фонды
        /// </summary>
        [InCameralCheckName("Стр2500гр5")]
        public int Стр2500гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.ОтчСтрахПрем.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Расходы по ведению страховых операций
        /// </summary>
        [InCameralCheckName("Стр2600гр4")]
        public int Стр2600гр4
        {
            get
            {
                // The 2600 total comes from РасхВедСтрОпНП, independently of lines 2610 to 2630.
                return XmlConvert.ToInt32(_strahInGizn.РасхВедСтрОпер.РасхВедСтрОпНП.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Расходы по ведению страховых операций
        /// </summary>
        [InCameralCheckName("Стр2600гр5")]
        public int Стр2600гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхВедСтрОпер.РасхВедСтрОпНП.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Перестрахование (комиссионное вознаграждение) и прочие расходы по договорам страхования
        /// </summary>
        [InCameralCheckName("Стр2610гр4")]
        public int Стр2610гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхВедСтрОпер.ПрстрКомТантДог.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Перестрахование (комиссионное вознаграждение) и прочие расходы по договорам страхования
        /// </summary>
        [InCameralCheckName("Стр2610гр5")]
        public int Стр2610гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхВедСтрОпер.ПрстрКомТантДог.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Иные расходы по ведению страховых операций
        /// </summary>
        [InCameralCheckName("Стр2620гр4")]
        public int Стр2620гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхВедСтрОпер.ИнРасхВедСтрОп.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Иные расходы по ведению страховых операций
        /// </summary>
        [InCameralCheckName("Стр2620гр5")]
        public int Стр2620гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхВедСтрОпер.ИнРасхВедСтрОп.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Дополнительные показатели "Иные расходы по ведению страховых операций"
        /// </summary>
        [InCameralCheckName("Стр2620Доп")]
        public List<ДопПокОПП> Стр2620Доп
        {
            get
            {
                // The wrapped indicators keep document order. Modifying the returned list does not
                // change the filing.
                return _strahInGizn.РасхВедСтрОпер.ИнРасхВедСтрОп.ДопПокОПП.Select(e =>
                {
                    return new ДопПокОПП(e);
                }).ToList();
            }
        }

        /// <summary>
        /// Активизированные расходы по ведению страховых операций
        /// </summary>
        [InCameralCheckName("Стр2630гр4")]
        public int Стр2630гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхВедСтрОпер.АктивизРасх.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Активизированные расходы по ведению страховых операций
        /// </summary>
        [InCameralCheckName("Стр2630гр5")]
        public int Стр2630гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхВедСтрОпер.АктивизРасх.СумПрдщ ?? "0");

            }
        }

        /// <summary>
        /// Доходы от инвестиционной деятельности
        /// </summary>
        [InCameralCheckName("Стр2700гр4")]
        public int Стр2700гр4
        {
            get
            {
                // Both columns of an element are parsed separately. One column can read as 0 from
                // a null value while the other holds a figure.
                return XmlConvert.ToInt32(_strahInGizn.ДохИнвест.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Доходы от инвестиционной деятельности
        /// </summary>
        [InCameralCheckName("Стр2700гр5")]
        public int Стр2700гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.ДохИнвест.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Расходы по инвестиционной деятельности
        /// </summary>
        [InCameralCheckName("Стр2800гр4")]
        public int Стр2800гр4
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхИнвест.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Расходы по инвестиционной деятельности
        /// </summary>
        [InCameralCheckName("Стр2800гр5")]
        public int Стр2800гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.РасхИнвест.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Прочие доходы от страховой деятельности
        /// </summary>
        [InCameralCheckName("Стр2910гр4")]
        public int Стр2910гр4
        {
            get
            {
                // Line numbering jumps from 2800 to 2910. No 2900 line is exposed by this class.
                return XmlConvert.ToInt32(_strahInGizn.ПрочДохИнСтр.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Прочие доходы от страховой деятельности
        /// </summary>
        [InCameralCheckName("Стр2910гр5")]
        public int Стр2910гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.ПрочДохИнСтр.СумПрдщ ?? "0");
            }
        }

        /// <summary>
        /// Дополнительные показатели "Прочие доходы от страховой деятельности"
        /// </summary>
        [InCameralCheckName("Стр2910Доп")]
        public List<ДопПокОПП> Стр2910Доп
        {
            get
            {
                // A new copy is made on each read. An empty collection gives an empty list.
                return _strahInGizn.ПрочДохИнСтр.ДопПокОПП.Select(e =>
                {
                    return new ДопПокОПП(e);
                }).ToList();
            }
        }

        /// <summary>
        /// Прочие расходы по страховой деятельности
        /// </summary>
        [InCameralCheckName("Стр2920гр4")]
        public int Стр2920гр4
        {
            get
            {
                // This is the last line of the class. Unlike 2910, no supplementary indicator list
                // is exposed for 2920.
                return XmlConvert.ToInt32(_strahInGizn.ПрочРасхИнСтр.СумОтч ?? "0");
            }
        }

        /// <summary>
        /// Прочие расходы по страховой деятельности
        /// </summary>
        [InCameralCheckName("Стр2920гр5")]
        public int Стр2920гр5
        {
            get
            {
                return XmlConvert.ToInt32(_strahInGizn.ПрочРасхИнСтр.СумПрдщ ?? "0");
            }
        }
    }
}
