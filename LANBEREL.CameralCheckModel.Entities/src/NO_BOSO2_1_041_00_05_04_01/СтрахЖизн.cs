using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO2_1_041_00_05_04_01
{
    /// <summary>
    /// Страхование жизни
    /// </summary>
    public class СтрахЖизн
    {
        /// <summary>
        /// The source section is referenced, not copied, so later changes to it show up in every
        /// property read.
        /// </summary>
        private ФайлДокументПрибУбСтрСтрахЖизн _strahGizn;

        /// <summary>
        /// A null argument is not rejected here; it surfaces as a NullReferenceException on the
        /// first property read.
        /// </summary>
        public СтрахЖизн(ФайлДокументПрибУбСтрСтрахЖизн strahGizn)
        {
            _strahGizn = strahGizn;
        }

        /// <summary>
        /// Резервы по операциям страхования жизни
        /// </summary>
        [InCameralCheckName("Стр1000гр4")]
        public string Стр1000гр4
        {
            // Life lines are passed through as the raw text from the filing, with no parsing or
            // defaulting. Checks that compare them numerically must parse the text themselves.
            get
            {
                // Each nested element on the path must be present. An absent parent element throws
                // NullReferenceException, while an absent value yields null.
                return _strahGizn.РезОперСтрЖизн.СумОтч;
            }
        }

        /// <summary>
        /// Резервы по операциям страхования жизни
        /// </summary>
        [InCameralCheckName("Стр1000гр5")]
        public string Стр1000гр5
        {
            get
            {
                // In every line pair, гр4 reads СумОтч and гр5 reads СумПрдщ from the same
                // element. Keep this pairing when adding lines so the column numbers stay
                // meaningful.
                return _strahGizn.РезОперСтрЖизн.СумПрдщ;
            }
        }

        /// <summary>
        /// Страховые премии - всего
        /// </summary>
        [InCameralCheckName("Стр1100гр4")]
        public string Стр1100гр4
        {
            get
            {
                // Line 1100 reads the НП total element, not a sum of 1110 and 1120, so a mismatch
                // between the total and its parts is preserved as filed.
                return _strahGizn.СтрахПрем.СтрахПремНП.СумОтч;
            }
        }

        /// <summary>
        /// Страховые премии - всего
        /// </summary>
        [InCameralCheckName("Стр1100гр5")]
        public string Стр1100гр5
        {
            get
            {
                return _strahGizn.СтрахПрем.СтрахПремНП.СумПрдщ;
            }
        }

        /// <summary>
        /// Страховые премии - договоры страхования
        /// </summary>
        [InCameralCheckName("Стр1110гр4")]
        public string Стр1110гр4
        {
            get
            {
                return _strahGizn.СтрахПрем.СтрахПремДог.СумОтч;
            }
        }

        /// <summary>
        /// Страховые премии - договоры страхования
        /// </summary>
        [InCameralCheckName("Стр1110гр5")]
        public string Стр1110гр5
        {
            get
            {
                return _strahGizn.СтрахПрем.СтрахПремДог.СумПрдщ;
            }
        }

        /// <summary>
        /// Страховые премии - перестрахование
        /// </summary>
        [InCameralCheckName("Стр1120гр4")]
        public string Стр1120гр4
        {
            get
            {
                return _strahGizn.СтрахПрем.СтрахПремПерестр.СумОтч;
            }
        }

        /// <summary>
        /// Страховые премии - перестрахование
        /// </summary>
        [InCameralCheckName("Стр1120гр5")]
        public string Стр1120гр5
        {
            get
            {
                return _strahGizn.СтрахПрем.СтрахПремПерестр.СумПрдщ;
            }
        }

        /// <summary>
        /// Доходы от размещения временно свободных средств страховых резервов
        /// </summary>
        [InCameralCheckName("Стр1200гр4")]
        public string Стр1200гр4
        {
            get
            {
                return _strahGizn.ДохИнвест.СумОтч;
            }
        }

        /// <summary>
        /// Доходы от размещения временно свободных средств страховых резервов
        /// </summary>
        [InCameralCheckName("Стр1200гр5")]
        public string Стр1200гр5
        {
            get
            {
                return _strahGizn.ДохИнвест.СумПрдщ;
            }
        }

        /// <summary>
        /// Расходы на ведение инвестиционной деятельности
        /// </summary>
        [InCameralCheckName("Стр1300гр4")]
        public string Стр1300гр4
        {
            get
            {
                return _strahGizn.РасхИнвест.СумОтч;
            }
        }

        /// <summary>
        /// Расходы на ведение инвестиционной деятельности
        /// </summary>
        [InCameralCheckName("Стр1300гр5")]
        public string Стр1300гр5
        {
            get
            {
                return _strahGizn.РасхИнвест.СумПрдщ;
            }
        }

        /// <summary>
        /// Выплаты по страхованию жизни - всего
        /// </summary>
        [InCameralCheckName("Стр1400гр4")]
        public string Стр1400гр4
        {
            get
            {
                // Like 1100, the 1400 total comes from its own element and is never recomputed
                // from lines 1410 to 1430.
                return _strahGizn.Выплат.ВыплатНП.СумОтч;
            }
        }

        /// <summary>
        /// Выплаты по страхованию жизни - всего
        /// </summary>
        [InCameralCheckName("Стр1400гр5")]
        public string Стр1400гр5
        {
            get
            {
                return _strahGizn.Выплат.ВыплатНП.СумПрдщ;
            }
        }

        /// <summary>
        /// Выплаты по страхованию жизни - договоры страхования
        /// </summary>
        [InCameralCheckName("Стр1410гр4")]
        public string Стр1410гр4
        {
            get
            {
                return _strahGizn.Выплат.ВыплДогСтрах.СумОтч;
            }
        }

        /// <summary>
        /// Выплаты по страхованию жизни - договоры страхования
        /// </summary>
        [InCameralCheckName("Стр1410гр5")]
        public string Стр1410гр5
        {
            get
            {
                return _strahGizn.Выплат.ВыплДогСтрах.СумПрдщ;
            }
        }

        /// <summary>
        /// Выплаты по страхованию жизни - доля перестраховщиков в выплатах
        /// </summary>
        [InCameralCheckName("Стр1420гр4")]
        public string Стр1420гр4
        {
            get
            {
                return _strahGizn.Выплат.ДолПерВыпл.СумОтч;
            }
        }

        /// <summary>
        /// Выплаты по страхованию жизни - доля перестраховщиков в выплатах
        /// </summary>
        [InCameralCheckName("Стр1420гр5")]
        public string Стр1420гр5
        {
            get
            {
                return _strahGizn.Выплат.ДолПерВыпл.СумПрдщ;
            }
        }

        /// <summary>
        /// Выплаты по страхованию жизни - дополнительные выплаты, бонусы
        /// </summary>
        [InCameralCheckName("Стр1430гр4")]
        public string Стр1430гр4
        {
            get
            {
                return _strahGizn.Выплат.ДопВыплБонус.СумОтч;
            }
        }

        /// <summary>
        /// Выплаты по страхованию жизни - дополнительные выплаты, бонусы
        /// </summary>
        [InCameralCheckName("Стр1430гр5")]
        public string Стр1430гр5
        {
            get
            {
                return _strahGizn.Выплат.ДопВыплБонус.СумПрдщ;
            }
        }

        /// <summary>
        /// Изменение страховых резервов по операциям страхования жизни - всего
        /// </summary>
        [InCameralCheckName("Стр1500гр4")]
        public string Стр1500гр4
        {
            get
            {
                // The 1500 total is read from ИзмРезСтрахНП independently of its parts 1510 and
                // 1520.
                return _strahGizn.ИзмРезСтрах.ИзмРезСтрахНП.СумОтч;
            }
        }

        /// <summary>
        /// Изменение страховых резервов по операциям страхования жизни - всего
        /// </summary>
        [InCameralCheckName("Стр1500гр5")]
        public string Стр1500гр5
        {
            get
            {
                return _strahGizn.ИзмРезСтрах.ИзмРезСтрахНП.СумПрдщ;
            }
        }

        /// <summary>
        /// Изменение иных страховых резервов по операциям страхования жизни
        /// </summary>
        [InCameralCheckName("Стр1510гр4")]
        public string Стр1510гр4
        {
            get
            {
                return _strahGizn.ИзмРезСтрах.ИзмРезИных.СумОтч;
            }
        }

        /// <summary>
        /// Изменение иных страховых резервов по операциям страхования жизни
        /// </summary>
        [InCameralCheckName("Стр1510гр5")]
        public string Стр1510гр5
        {
            get
            {
                return _strahGizn.ИзмРезСтрах.ИзмРезИных.СумПрдщ;
            }
        }

        /// <summary>
        /// Изменение доли перестраховщиков в страховых резервах по операциям страхования жизни
        /// </summary>
        [InCameralCheckName("Стр1520гр4")]
        public string Стр1520гр4
        {
            get
            {
                return _strahGizn.ИзмРезСтрах.ИзмДолСтрРез.СумОтч;
            }
        }

        /// <summary>
        /// Изменение доли перестраховщиков в страховых резервах по операциям страхования жизни
        /// </summary>
        [InCameralCheckName("Стр1520гр5")]
        public string Стр1520гр5
        {
            get
            {
                return _strahGizn.ИзмРезСтрах.ИзмДолСтрРез.СумПрдщ;
            }
        }

        /// <summary>
        /// Расходы по операциям страхования жизни - всего
        /// </summary>
        [InCameralCheckName("Стр1600гр4")]
        public string Стр1600гр4
        {
            get
            {
                // The 1600 total is read from РасхСтрахОперНП independently of its parts 1610 to
                // 1630.
                return _strahGizn.РасхСтрахОпер.РасхСтрахОперНП.СумОтч;
            }
        }

        /// <summary>
        /// Расходы по операциям страхования жизни - всего
        /// </summary>
        [InCameralCheckName("Стр1600гр5")]
        public string Стр1600гр5
        {
            get
            {
                return _strahGizn.РасхСтрахОпер.РасхСтрахОперНП.СумПрдщ;
            }
        }

        /// <summary>
        /// Активизированные расходы по операциям страхования
        /// </summary>
        [InCameralCheckName("Стр1610гр4")]
        public string Стр1610гр4
        {
            get
            {
                return _strahGizn.РасхСтрахОпер.АктивизРасх.СумОтч;
            }
        }

        /// <summary>
        /// Активизированные расходы по операциям страхования
        /// </summary>
        [InCameralCheckName("Стр1610гр5")]
        public string Стр1610гр5
        {
            get
            {
                return _strahGizn.РасхСтрахОпер.АктивизРасх.СумПрдщ;
            }
        }

        /// <summary>
        /// Иные расходы по операциям страхования
        /// </summary>
        [InCameralCheckName("Стр1620гр4")]
        public string Стр1620гр4
        {
            get
            {
                return _strahGizn.РасхСтрахОпер.ИнРасхСтрах.СумОтч;
            }
        }

        /// <summary>
        /// Иные расходы по операциям страхования
        /// </summary>
        [InCameralCheckName("Стр1620гр5")]
        public string Стр1620гр5
        {
            get
            {
                return _strahGizn.РасхСтрахОпер.ИнРасхСтрах.СумПрдщ;
            }
        }

        /// <summary>
        /// Дополнительные показатели "Иные расходы по операциям страхования"
        /// </summary>
        [InCameralCheckName("Стр1620Доп")]
        public List<ДопПокОПП> Стр1620Доп
        {
            // A new list is built on every read, so callers may modify it without affecting the
            // filing data or later reads. Repeated reads allocate repeatedly.
            get
            {
                // Select keeps the document order of the indicators. A null ДопПокОПП collection
                // throws ArgumentNullException rather than giving an empty list.
                return _strahGizn.РасхСтрахОпер.ИнРасхСтрах.ДопПокОПП.Select(e =>
                {
                    return new ДопПокОПП(e);
                }).ToList();
            }
        }

        /// <summary>
        /// Прочие страховые расходы по комиссии и прочие расходы по договорам страхования
        /// </summary>
        [InCameralCheckName("Стр1630гр4")]
        public string Стр1630гр4
        {
            get
            {
                return _strahGizn.РасхСтрахОпер.ПрстрКомТантДог.СумОтч;
            }
        }

        /// <summary>
        /// Прочие страховые расходы по комиссии и прочие расходы по договорам страхования
        /// </summary>
        [InCameralCheckName("Стр1630гр5")]
        public string Стр1630гр5
        {
            get
            {
                return _strahGizn.РасхСтрахОпер.ПрстрКомТантДог.СумПрдщ;
            }
        }

        /// <summary>
        /// Прочие доходы от страховой деятельности
        /// </summary>
        [InCameralCheckName("Стр1700гр4")]
        public string Стр1700гр4
        {
            get
            {
                return _strahGizn.ПрочДохИнСтр.СумОтч;
            }
        }

        /// <summary>
        /// Прочие доходы от страховой деятельности
        /// </summary>
        [InCameralCheckName("Стр1700гр5")]
        public string Стр1700гр5
        {
            get
            {
                return _strahGizn.ПрочДохИнСтр.СумПрдщ;
            }
        }

        /// <summary>
        /// Дополнительные показатели "Прочие доходы от страховой деятельности"
        /// </summary>
        [InCameralCheckName("Стр1700Доп")]
        public List<ДопПокОПП> Стр1700Доп
        {
            get
            {
                // An indicator collection that is present but empty gives an empty list, not null.
                return _strahGizn.ПрочДохИнСтр.ДопПокОПП.Select(e =>
                {
                    return new ДопПокОПП(e);
                }).ToList();
            }
        }

        /// <summary>
        /// Прочие расходы по страховой деятельности
        /// </summary>
        [InCameralCheckName("Стр1800гр4")]
        public string Стр1800гр4
        {
            get
            {
                return _strahGizn.ПрочРасхИнСтр.СумОтч;
            }
        }

        /// <summary>
        /// Прочие расходы по страховой деятельности
        /// </summary>
        [InCameralCheckName("Стр1800гр5")]
        public string Стр1800гр5
        {
            get
            {
                return _strahGizn.ПрочРасхИнСтр.СумПрдщ;
            }
        }

        /// <summary>
        /// Дополнительные показатели "Прочие расходы по страховой деятельности"
        /// </summary>
        [InCameralCheckName("Стр1800Доп")]
        public List<ДопПокОПП> Стр1800Доп
        {
            get
            {
                // Same per-read copy as the other supplementary lists. Each element is wrapped in
                // its own new ДопПокОПП.
                return _strahGizn.ПрочРасхИнСтр.ДопПокОПП.Select(e =>
                {
                    return new ДопПокОПП(e);
                }).ToList();
            }
        }
    }
}
