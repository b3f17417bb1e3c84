using System;
using System.Globalization;
using System.Xml;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// "Лист Ж1 (Расчет стандартных налоговых вычетов, предусмотренных подпунктами 1 и 2 пункта 1 статьи 218 Кодекса)"
    /// </summary>
    public class ЛистЖ1
    {
        /// <summary>
        /// Wraps the standard-deduction section of the filing; every getter reads it anew.
        /// </summary>
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтанд _stand;

        /// <summary>
        /// A null stand makes every property throw on first access, because each getter
        /// dereferences _stand first.
        /// </summary>
        public ЛистЖ1(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтанд stand)
        {
            _stand = stand;
        }

        #region Доходы за месяцы налогового периода облагаемые по ставке 13 процентов
        /// <summary>
        /// Lines 010 to 120 are running totals from January through each month, e.g. line 030 is
        /// ИтогЯнвМарт, January to March, not March alone. So each should be no less than the one
        /// before.
        /// </summary>
        [InCameralCheckName("Строка010")]
        public double Строка010
        {
            get
            {
                // A missing ДохМес or month total gives 0; a present non-numeric value throws
                // FormatException from XmlConvert.
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнв) ?? "0");
            }
        }
        [InCameralCheckName("Строка020")]
        public double Строка020
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвФевр) ?? "0");
            }
        }
        [InCameralCheckName("Строка030")]
        public double Строка030
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвМарт) ?? "0");
            }
        }
        [InCameralCheckName("Строка040")]
        public double Строка040
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвАпр) ?? "0");
            }
        }
        [InCameralCheckName("Строка050")]
        public double Строка050
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвМай) ?? "0");
            }
        }
        [InCameralCheckName("Строка060")]
        public double Строка060
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвИюн) ?? "0");
            }
        }
        [InCameralCheckName("Строка070")]
        public double Строка070
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвИюл) ?? "0");
            }
        }
        [InCameralCheckName("Строка080")]
        public double Строка080
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвАвг) ?? "0");
            }
        }
        [InCameralCheckName("Строка090")]
        public double Строка090
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвСент) ?? "0");
            }
        }
        [InCameralCheckName("Строка100")]
        public double Строка100
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвОкт) ?? "0");
            }
        }
        [InCameralCheckName("Строка110")]
        public double Строка110
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвНояб) ?? "0");
            }
        }
        [InCameralCheckName("Строка120")]
        public double Строка120
        {
            get
            {
                return XmlConvert.ToDouble(_stand.ДохМес.With(d => d.ИтогЯнвДек) ?? "0");
            }
        }
        /// <summary>
        /// "Итого месяцев с доходом в размере, не превышающем 40 000 руб., за полный налоговый период"
        /// </summary>
        [InCameralCheckName("Строка130")]
        public int Строка130
        {
            // Month counts come back as int and never throw: a missing, empty, non-integer or
            // out-of-range value leaves TryParse with res set to 0.
            get
            {
                var res = 0;
                // TryParse uses the current culture and accepts only whole numbers, so "3.0" gives
                // 0, unlike the double lines above, which go through XmlConvert.
                int.TryParse(_stand.ДохМес.With(x => x.КолМес40000), out res);
                return res;
            }
        }
        /// <summary>
        /// На детей;Итого месяцев с доходом в размере, не превышающем 280 000 руб.
        /// </summary>
        [InCameralCheckName("Строка140")]
        public int Строка140
        {
            get
            {
                var res = 0;
                int.TryParse(_stand.ДохМес.With(x => x.КолМес280000), out res);
                return res;
            }
        }
        #endregion

        #region Стандартные налоговые вычеты, имеющие постоянный характер
        /// <summary>
        /// На 1, 2 детей(налоговый вычет в размере 1400 руб.);количество детей
        /// </summary>
        [InCameralCheckName("пп_2-1")]
        public int Строка150
        {
            get
            {
                var res = 0;
                // This is a count of children, not a money amount, so it is parsed as int.
                int.TryParse(_stand.РасчВычСтанд.With(x => x.ВычСтанд21811), out res);
                return res;
            }
        }
        /// <summary>
        /// На третьего ребенка и каждого последующего ребенка(налоговый вычет в размере 3000 руб.);количество детей
        /// </summary>
        [InCameralCheckName("пп_2-2")]
        public int Строка160
        {
            get
            {
                var res = 0;
                int.TryParse(_stand.РасчВычСтанд.With(x => x.ВычСтанд21812), out res);
                return res;
            }
        }
        /// <summary>
        /// На, находившегося под опекой или попечительством ребенка-инвалида (налоговый вычет в размере 12 000 руб.);Количество
        /// </summary>
        [InCameralCheckName("пп_2-3")]
        public int Строка170
        {
            get
            {
                var res = 0;
                int.TryParse(_stand.РасчВычСтанд.With(x => x.ВычСтанд21813), out res);
                return res;
            }
        }
        /// <summary>
        /// На обучающегося в очной форме обучения, аспиранта, ординатора, интерна, студента, курсанта (обучающегося по основным образовательным программам) ребенка в случае его обучения в образовательных учреждениях; Налоговый вычет (тыс.руб.);количество детей
        /// </summary>
        [InCameralCheckName("пп_2-4")]
        public int Строка180
        {
            get
            {
                var res = 0;
                int.TryParse(_stand.РасчВычСтанд.With(x => x.ВычСтандРеб), out res);
                return res;
            }
        }
        /// <summary>
        /// Второго родителя в случае его смерти; Налоговый вычет (тыс.руб.);количество детей
        /// </summary>
        [InCameralCheckName("пп_2-5")]
        public int Строка190
        {
            get
            {
                var res = 0;
                int.TryParse(_stand.РасчВычСтанд.With(x => x.ВычСтРебОпек), out res);
                return res;
            }
        }
        /// <summary>
        /// На ребенка-инвалида в возрасте до 18 лет, а также обучающегося в очной форме обучения, аспиранта, ординатора, интерна, студента, курсанта (обучающегося по основным образовательным программам) в возрасте до 24 лет в случае его обучения в образовательных учреждениях;Налоговый вычет (тыс.руб.);количество детей
        /// </summary>
        [InCameralCheckName("пп_2-6")]
        public int Строка200
        {
            get
            {
                var res = 0;
                int.TryParse(_stand.РасчВычСтанд.With(x => x.ВычСтРебИнв), out res);
                return res;
            }
        }
        /// <summary>
        /// Второму родителю в случае его смерти, если ребенок является ребенком-инвалидом в возрасте до 18 лет, а также обучающегося в очной форме обучения.. в возрасте до 24 лет; Налоговый вычет (тыс.руб.);количество детей
        /// </summary>
        [InCameralCheckName("пп_2-7")]
        public int Строка210
        {
            get
            {
                var res = 0;
                int.TryParse(_stand.РасчВычСтанд.With(x => x.ВычСтРебИнвОпек), out res);
                return res;
            }
        }
        /// <summary>
        /// Сумма примененных налоговых вычетов
        /// </summary>
        [InCameralCheckName("пп_2-8")]
        public int Строка220
        {
            get
            {
                var res = 0;
                // ИтогВычСтанд sits directly on _stand, so no With chain is needed. A total with a
                // fractional part is rounded to a whole value; an unparsable or out-of-range value reads as 0.
                decimal total;
                if (decimal.TryParse(_stand.ИтогВычСтанд, NumberStyles.Float, CultureInfo.InvariantCulture, out total))
                {
                    total = Math.Round(total, MidpointRounding.AwayFromZero);
                    if (total >= int.MinValue && total <= int.MaxValue)
                        res = (int)total;
                }
                return res;
            }
        }
        #endregion
    }
}
