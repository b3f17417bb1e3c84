/*
 * Computes five creditworthiness ratios, a weighted score and two loan-size estimates from one
 * declaration, taking the smaller estimate as the final amount. An abstract base reads report
 * lines through column-selecting overrides: the current-year subclass reads column 4 of the file
 * and the previous-year subclass reads column 5. The organization type is fixed in the constructor
 * from the activity code. Проверить rejects zero denominators with one exception that lists every
 * problem. Two plain property holders carry a single ratio and a full yearly table of results.
 */
using System;
using System.Linq;
using System.Text;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using System.Text.RegularExpressions;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
    /// <summary>
    /// Holds one ratio value together with its name, its class under this method and the
    /// organization type.
    /// </summary>
    class ПоказательСКС : ИПоказательСКС
    {
        public double Значение
        {
            get;
            set;
        }

        public string Наименование
        {
            get;
            set;
        }

        public Shared.КлассСКС КлассПоМетодуСбербанк
        {
            get;
            set;
        }

        public Shared.ТипОрганизации ТипОрганизации
        {
            get;
            set;
        }

        public ПоказательСКС() { }
    }

    class ТаблицаПоказателейСКС : ИТаблицаПоказателейСКС
    {
        public int Год
        {
            get;
            set;
        }

        public ИПоказательСКС К1
        {
            get;
            set;
        }

        public ИПоказательСКС К2
        {
            get;
            set;
        }

        public ИПоказательСКС К3
        {
            get;
            set;
        }

        public ИПоказательСКС К4
        {
            get;
            set;
        }

        public ИПоказательСКС К5
        {
            get;
            set;
        }

        public ИПоказательСКС S
        {
            get;
            set;
        }

        public Shared.ТипОрганизации ТипОрганизации
        {
            get;
            set;
        }

        public Double СуммаКредитаОтВыручки
        {
            get;
            set;
        }

        public Double СуммаКредитаОтИмущества
        {
            get;
            set;
        }

        public Double СуммаКредита
        {
            get;
            set;
        }

        public ТаблицаПоказателейСКС() { }
    }

    abstract class СбербанкКредитоСпособность: Shared.БухгалтерскийОтчет5_05, ИСбербанкКредитоСпособность
    {
        /// <summary>
        /// Anchored at the start, so IsMatch checks only the leading group of the code. A match
        /// means Торговля, otherwise Производство.
        /// </summary>
        Regex торговаяПринадлежность = new Regex("^(50$|(50\\.(([0-1]|[3-9])\\d))|51|52).*",RegexOptions.Compiled);

        /// <summary>
        /// К1–К5, S and the loan amounts are set only by Расчет, so they hold 0 until it runs.
        /// </summary>
        public Double К1
        {
            get;
            private set;
        }

        public Double К2
        {
            get;
            private set;
        }

        public Double К3
        {
            get;
            private set;
        }

        public Double К4
        {
            get;
            private set;
        }

        public Double К5
        {
            get;
            private set;
        }

        public Double S
        {
            get;
            private set;
        }

        public Shared.ТипОрганизации ТипОрганизации
        {
            get;
            private set;
        }

        public Double СуммаКредитаОтВыручки
        {
            get;
            private set;
        }

        public Double СуммаКредитаОтИмущества
        {
            get;
            private set;
        }

        public Double СуммаКредита
        {
            get;
            private set;
        }

        public СбербанкКредитоСпособность( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) {
            // Example: a code of "52.11" matches and gives Торговая, while "50.20" fails every
            // alternative of the pattern and gives НеТорговая.
            ТипОрганизации = торговаяПринадлежность.IsMatch( ОКВЭД ) ? Shared.ТипОрганизации.Торговая : Shared.ТипОрганизации.НеТорговая;
        }


        protected override void Расчет()
        {
            // К1–К3 share the denominator 1500 − 1530 − 1520, and К4 uses 1400 + 1500 − 1530 −
            // 1520. Проверить rejects exact zeros in these; a zero here would give infinity or
            // NaN, not an exception.
            К1 = строка1250 / ( строка1500 - строка1530 - строка1520 );
            К2 = ( строка1250 + строка1240 + строка1230 ) / ( строка1500 - строка1530 - строка1520 );
            К3 = строка1200 / ( строка1500 - строка1530 - строка1520 );
            К4 = строка1300 / ( строка1400 + строка1500 - строка1530 - строка1520 );
            К5 = строка2200 / строка2110;
            // Example: with К1 = 0.5, К2 = 1, К3 = 2, К4 = 0.6 and К5 = 0.1, S = 0.055 + 0.05 +
            // 0.84 + 0.126 + 0.021 = 1.092.
            S = 0.11 * К1 + 0.05 * К2 + 0.42 * К3 + 0.21 * К4 + 0.21 * К5;
            // Example: строка2110 = 1000 and строка1520 = 200 give 250 − 20 = 230.
            СуммаКредитаОтВыручки = 0.25 * строка2110 - 0.1 * строка1520;
            // Example: строка1110 = 10, строка1150 = 50 and строка1520 = 200 give 240 − 1000 =
            // −760. This estimate can be negative, and it then wins the minimum below.
            СуммаКредитаОтИмущества = 4 * ( строка1110 + строка1150 ) - 5 * строка1520;
            СуммаКредита = МинимальноеЗначение( СуммаКредитаОтВыручки, СуммаКредитаОтИмущества );
        }

        protected override void Проверить()
        {
            var ошибки = new StringBuilder();
            // Only an exact zero is caught, so a very small nonzero denominator passes and yields
            // a correspondingly large ratio.
            if ( строка1500 - строка1530 - строка1520 == 0 )
                ошибки.AppendLine("строка1500 - строка1530 - строка1520 равно 0");

            if ( строка1400 + строка1500 - строка1530 - строка1520 == 0 )
                ошибки.AppendLine("строка1400 + строка1500 - строка1530 - строка1520 равно 0");

            if ( строка2110 == 0 )
                ошибки.AppendLine( "строка2110 равна 0" );

            // All failing conditions are gathered first so that one exception names every problem.
            // Год in the message is the year this instance reports, which the previous-year
            // subclass moves back by one.
            if ( ошибки.Length > 0 )
                throw new Exception(string.Format( "В декларации за {0} год обнаружены ошибки:{1}{2}", Год, Environment.NewLine, ошибки.ToString() ) );

        }

        /// <summary>
        /// Returns the smaller estimate. If either value is NaN, Math.Min returns NaN.
        /// </summary>
        private Double МинимальноеЗначение( Double левоеЗнавение, Double правоеЗначение )
        {
            return Math.Min( левоеЗнавение, правоеЗначение );
        }

    }

    /// <summary>
    /// Reads column 5 of every line, the previous-year figures of the same report, and reports a
    /// year one less than the base.
    /// </summary>
    class СКСПредыдущийГод : СбербанкКредитоСпособность
    {
        public СКСПредыдущийГод( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) {}

        protected override Double Значение(ОтчетСтрока строка)
        {
            return строка.Графа5;
        }

        protected override Double Значение(ОтчетДополнительнаяСтрока строка)
        {
            return строка.Графа5;
        }

        public override Int32 Год
        {
            get
            {
                return base.Год - 1;
            }
        }
    }

    /// <summary>
    /// Reads column 4, the reporting-period figures, and keeps the base year.
    /// </summary>
    class СКСТекущийГод : СбербанкКредитоСпособность
    {
        public СКСТекущийГод( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) { }

        protected override Double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }

        protected override Double Значение(ОтчетДополнительнаяСтрока строка)
        {
            return строка.Графа4;
        }
        
    }
}
