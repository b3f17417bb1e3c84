/*
 * Exposes the 2100–2400 series lines of one declaration as read-only properties for a
 * dynamics-of-factors table. Two subclasses choose the column every line is read from. The
 * current-year type reads column 4. The previous-year type reads column 5 and reports a year one
 * earlier. No derived values are calculated, and Расчет is empty.
 */
using System;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.DynamicFactors
{
    abstract class ДинамикаФакторов : Shared.БухгалтерскийОтчет5_05, ИДинамикаФакторов
    {
        public ДинамикаФакторов( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) {}

        #region Свойства
        /// <summary>
        /// Each property returns the base field with the same number unchanged, so the column it
        /// reflects is the one the subclass's Значение overrides pick.
        /// </summary>
        public Double Строка2110
        {
            get
            {
                return строка2110;
            }
        }

        public Double Строка2120
        {
            get
            {
                return строка2120;
            }
        }

        /// <summary>
        /// Строка2100 is returned as read from the report and is not computed here from 2110 and
        /// 2120.
        /// </summary>
        public Double Строка2100
        {
            get
            {
                return строка2100;
            }
        }

        public Double Строка2210
        {
            get
            {
                return строка2210;
            }
        }

        public Double Строка2220
        {
            get
            {
                return строка2220;
            }
        }

        public Double Строка2200
        {
            get
            {
                return строка2200;
            }
        }

        public Double Строка2310
        {
            get
            {
                return строка2310;
            }
        }

        public Double Строка2320
        {
            get
            {
                return строка2320;
            }
        }

        public Double Строка2330
        {
            get
            {
                return строка2330;
            }
        }

        public Double Строка2340
        {
            get
            {
                return строка2340;
            }
        }

        public Double Строка2350
        {
            get
            {
                return строка2350;
            }
        }

        public Double Строка2300
        {
            get
            {
                return строка2300;
            }
        }

        public Double Строка2410
        {
            get
            {
                return строка2410;
            }
        }

        public Double Строка2430
        {
            get
            {
                return строка2430;
            }
        }

        public Double Строка2450
        {
            get
            {
                return строка2450;
            }
        }

        public Double Строка2460
        {
            get
            {
                return строка2460;
            }
        }

        public Double Строка2400
        {
            get
            {
                return строка2400;
            }
        }
        #endregion

        /// <summary>
        /// Left empty because every value here is a plain line, with no ratio or sum derived from
        /// it.
        /// </summary>
        protected override void Расчет()
        {
            
        }
    }

    /// <summary>
    /// Current year: both kinds of line come from column 4, the reporting period.
    /// </summary>
    class ДФТекущийГод : ДинамикаФакторов
    {
        public ДФТекущийГод( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) {}

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }

        protected override double Значение(ОтчетДополнительнаяСтрока строка)
        {
            return строка.Графа4;
        }
    }

    /// <summary>
    /// Reads column 5, the previous-year figures of the same report, for both kinds of line.
    /// </summary>
    class ДФПредыдущийГод : ДинамикаФакторов
    {
        public ДФПредыдущийГод( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) {}

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа5;
        }

        protected override double Значение(ОтчетДополнительнаяСтрока строка)
        {
            return строка.Графа5;
        }

        /// <summary>
        /// One less than the base year, so an entry made from a report's previous-year column
        /// carries that earlier year.
        /// </summary>
        public override int Год
        {
            get
            {
                return base.Год - 1;
            }
        }

    }
}
