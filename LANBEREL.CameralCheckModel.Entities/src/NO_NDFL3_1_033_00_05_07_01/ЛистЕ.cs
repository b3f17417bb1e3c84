/*
 * Exposes the property-sale figures of a declaration as numbers, one read-only double property per
 * form line, for use in camerale checks. Every getter follows a chain of nested elements from the
 * wrapped _prod object to one text value, substitutes "0" when that chain yields null, and parses
 * the text with XmlConvert. Nothing is cached, so each read parses again from _prod's current
 * state. Lines Строка010 to Строка100 come from ВычЖилИмущ, Строка110 to Строка160 from
 * ВычИноеИмущ, Строка170 and Строка180 from ВычИзтИмущ, and Строка190 from a value held directly
 * on _prod.
 */
using System.Xml;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// "Лист Е (Обобщенные налоговые показатели по объектам налогообложения, учитывающим доходы от отчуждения имущества)"
    /// </summary>
    public class ЛистЕ
    {
        /// <summary>
        /// Only the constructor assigns this, and every getter reads through it, so all properties
        /// see the same source object.
        /// </summary>
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущ _prod;

        /// <summary>
        /// Callers must pass a non-null prod: getters dereference _prod directly, so a null here
        /// would throw on the first property read instead of at construction.
        /// </summary>
        public ЛистЕ(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущ prod)
        {
            _prod = prod;
        }

        #region Имущественные налоговые вычеты
        /// <summary>
        /// 010 Доход от продажы имущества  <=> ВычЖилИмущ/СумИмущ/ДохВсехИст
        /// </summary>
        [InCameralCheckName("Строка010")]
        public double Строка010
        {
            get
            {
                // The ?? "0" turns a null from the With chain into 0.0. XmlConvert parses with XML
                // Schema rules, independent of the current culture: "1500.50" gives 1500.5, while
                // "1500,50" throws FormatException instead of falling back to 0.
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.СумИмущ.With(s => s.ДохВсехИст)) ?? "0");
            }
        }

        /// <summary>
        /// 020 Налоговый вычет <=> ВычЖилИмущ/СумИмущ/НалВычет
        /// </summary>
        [InCameralCheckName("Строка020")]
        public double Строка020
        {
            get
            {
                // Same element as Строка010, but the leaf is НалВычет, so income and deduction for
                // СумИмущ are read as a pair.
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.СумИмущ.With(s => s.НалВычет)) ?? "0");
            }
        }

        /// <summary>
        /// 030 ВычЖилИмущ/СумДолИмущ/ДохВсехИст
        /// </summary>
        [InCameralCheckName("Строка030")]
        public double Строка030
        {
            get
            {
                // Строка030 and Строка040 repeat the СумИмущ pattern on the СумДолИмущ
                // sub-element.
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.СумДолИмущ.With(s => s.ДохВсехИст)) ?? "0");
            }
        }
        /// <summary>
        /// 040 ВычЖилИмущ/СумДолИмущ/НалВычет
        /// </summary>
        [InCameralCheckName("Строка040")]
        public double Строка040
        {
            get
            {
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.СумДолИмущ.With(s => s.НалВычет)) ?? "0");
            }
        }

        /// <summary>
        /// 050 Общие доходы от продажи имущества находящегося в общей долевой собственности ВычЖилИмущ/СумИмущОбщ/ДохВсехИст
        /// </summary>
        [InCameralCheckName("Строка050")]
        public double Строка050
        {
            get
            {
                // Строка050 and Строка060 read the СумИмущОбщ sub-element in the same way.
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.СумИмущОбщ.With(s => s.ДохВсехИст)) ?? "0");
            }
        }
        /// <summary>
        /// 060 НВ по доходам на продажу имущества находящегося в общей долевой собственности ВычЖилИмущ/СумИмущОбщ/НалВычет
        /// </summary>
        [InCameralCheckName("Строка060")]
        public double Строка060
        {
            get
            {
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.СумИмущОбщ.With(s => s.НалВычет)) ?? "0");
            }
        }

        /// <summary>
        /// 070 доходы от продажи ДЖИ
        /// </summary>
        [InCameralCheckName("Строка070")]
        public double Строка070
        {
            get
            {
                // СумИмущДок supplies Строка070 and Строка080. Its second leaf is РасхДок rather
                // than НалВычет.
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.СумИмущДок.With(s => s.ДохВсехИст)) ?? "0");
            }
        }
        /// <summary>
        /// 080
        /// </summary>
        [InCameralCheckName("Строка080")]
        public double Строка080
        {
            get
            {
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.СумИмущДок.With(s => s.РасхДок)) ?? "0");
            }
        }
        /// <summary>
        /// 090
        /// </summary>
        [InCameralCheckName("Строка090")]
        public double Строка090
        {
            get
            {
                // Строка090 and Строка100 read totals stored one level up, directly on ВычЖилИмущ.
                // They are returned as stored, not summed from the lines above, so a source total
                // that disagrees with its parts passes through unchanged.
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.ДохИстИтог) ?? "0");
            }
        }

        /// <summary>
        /// 100
        /// </summary>
        [InCameralCheckName("Строка100")]
        public double Строка100
        {
            get
            {
                return XmlConvert.ToDouble(_prod.ВычЖилИмущ.With(d => d.ВычИмущИтог) ?? "0");
            }
        }
        #endregion

        #region Налоговая база, исчисленная с учетом вычитаемых сумм
        /// <summary>
        /// 110
        /// </summary>
        [InCameralCheckName("Строка110")]
        public double Строка110
        {
            get
            {
                // Строка110 to Строка160 repeat the ВычЖилИмущ layout under ВычИноеИмущ, with
                // СумИнИмущ and СумИнИмущДок as the sub-elements.
                return XmlConvert.ToDouble(_prod.ВычИноеИмущ.With(d => d.СумИнИмущ.With(e => e.ДохВсехИст)) ?? "0");
            }
        }
        /// <summary>
        /// 120
        /// </summary>
        [InCameralCheckName("Строка120")]
        public double Строка120
        {
            get
            {
                return XmlConvert.ToDouble(_prod.ВычИноеИмущ.With(d => d.СумИнИмущ.With(e => e.НалВычет)) ?? "0");
            }
        }
        /// <summary>
        /// 130
        /// </summary>
        [InCameralCheckName("Строка130")]
        public double Строка130
        {
            get
            {
                return XmlConvert.ToDouble(_prod.ВычИноеИмущ.With(d => d.СумИнИмущДок.With(e => e.ДохВсехИст)) ?? "0");
            }
        }
        /// <summary>
        /// 140
        /// </summary>
        [InCameralCheckName("Строка140")]
        public double Строка140
        {
            get
            {
                // As with Строка080, the second value of the documented sub-element is РасхДок.
                return XmlConvert.ToDouble(_prod.ВычИноеИмущ.With(d => d.СумИнИмущДок.With(e => e.РасхДок)) ?? "0");
            }
        }
        /// <summary>
        /// 150
        /// </summary>
        [InCameralCheckName("Строка150")]
        public double Строка150
        {
            get
            {
                return XmlConvert.ToDouble(_prod.ВычИноеИмущ.With(d => d.ДохИстИтог) ?? "0");
            }
        }
        /// <summary>
        /// 160
        /// </summary>
        [InCameralCheckName("Строка160")]
        public double Строка160
        {
            get
            {
                // This total's leaf is ВычИнИмущИтог, not ВычИмущИтог as used by Строка100, so the
                // two groups cannot share a getter without telling the names apart.
                return XmlConvert.ToDouble(_prod.ВычИноеИмущ.With(d => d.ВычИнИмущИтог) ?? "0");
            }
        }
        #endregion

        #region Расчет имущественных налоговых вычетов
        /// <summary>
        /// 170
        /// </summary>
        [InCameralCheckName("Строка170")]
        public double Строка170
        {
            get
            {
                // ВычИзтИмущ has a single sub-element, СумИзтИмущ, so this group has only two
                // lines and no stored totals.
                return XmlConvert.ToDouble(_prod.ВычИзтИмущ.With(d => d.СумИзтИмущ.With(e => e.ДохВсехИст)) ?? "0");
            }
        }
        /// <summary>
        /// 180
        /// </summary>
        [InCameralCheckName("Строка180")]
        public double Строка180
        {
            get
            {
                return XmlConvert.ToDouble(_prod.ВычИзтИмущ.With(d => d.СумИзтИмущ.With(e => e.НалВычет)) ?? "0");
            }
        }
        /// <summary>
        /// 190
        /// </summary>
        [InCameralCheckName("Строка190")]
        public double Строка190
        {
            get
            {
                // ВычетОбщ is a string directly on _prod, so there is no With chain, but a null
                // still reads as 0.0 and malformed text still throws.
                return XmlConvert.ToDouble(_prod.ВычетОбщ ?? "0");
            }
        }
        #endregion
    }
}
