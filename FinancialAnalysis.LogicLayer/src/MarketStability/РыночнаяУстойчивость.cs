/*
 * Computes a fixed set of market-stability ratios У1–У23 (there is no У9) from the строка values
 * of one report, one instance per column of that report. Расчет turns those values into plain
 * quotients. Проверить gathers every zero denominator it tests into a single exception message
 * tagged with Год. The three concrete classes differ only in which column Значение reads (Графа4,
 * Графа5 or Графа6) and in how far Год is shifted back, so one report yields ratios for three
 * consecutive years.
 */
using System;
using System.Text;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.MarketStability
{
    /// <summary>
    /// The строкаNNNN values and Год are not declared here and come from БухгалтерскийОтчет5_05.
    /// Derived classes decide which column feeds them by overriding Значение.
    /// </summary>
    abstract class РыночнаяУстойчивость : БухгалтерскийОтчет5_05, ИРыночнаяУстойчивость
    {
        public РыночнаяУстойчивость(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        /// <summary>
        /// Each У value has a private setter, so only Расчет changes it; until Расчет runs it holds
        /// the double default of 0.
        /// </summary>
        public double У1 { get; private set; }

        public double У2 { get; private set; }

        public double У3 { get; private set; }

        public double У4 { get; private set; }

        public double У5 { get; private set; }

        public double У6 { get; private set; }

        public double У7 { get; private set; }

        public double У8 { get; private set; }

        public double У10 { get; private set; }

        public double У11 { get; private set; }

        public double У12 { get; private set; }

        public double У13 { get; private set; }

        public double У14 { get; private set; }

        public double У15 { get; private set; }

        public double У16 { get; private set; }

        public double У17 { get; private set; }

        public double У18 { get; private set; }

        public double У19 { get; private set; }

        public double У20 { get; private set; }

        public double У21 { get; private set; }

        public double У22 { get; private set; }

        public double У23 { get; private set; }


        /// <summary>
        /// Each ratio is a bare quotient with no rounding or scaling. For example, строка1300 =
        /// 500, строка1100 = 300 and строка1200 = 400 give У1 = (500 − 300) / 400 = 0.5. A
        /// difference such as строка1300 − строка1100 can be negative, so ratios may come out below
        /// zero.
        /// </summary>
        protected override void Расчет()
        {
            У1 = (строка1300 - строка1100) / строка1200;

            У2 = (строка1300 - строка1100) / строка1210;

            У3 = (строка1300 - строка1100) / строка1300;

            // Adds строка1400 to the numerator of У3. With строка1300 = 500, строка1400 = 100 and
            // строка1100 = 300 this gives 300 / 500 = 0.6, against У3 = 0.4.
            У4 = (строка1300 + строка1400 - строка1100) / строка1300;

            У5 = строка1200 / строка1600;

            У6 = (строка1250 + строка1240) / строка1200;

            У7 = (строка1300 - строка1100) / строка1210;

            // The divisor is a three-line sum, and Проверить tests that exact sum for zero rather
            // than each term.
            У8 = строка1100 / (строка1300 + строка1400 + строка1530);

            У10 = (строка1100 + строка1210 + строка1220)/строка1700;

            У11 = строка1400 / строка1100;

            У12 = строка1300 / (строка1100 + строка1200);

            У13 = (строка1400 + строка1500) / строка1700;

            У14 = (строка1400 + строка1500) / строка1300;

            У15 = строка1300 / (строка1400 + строка1500);

            У16 = строка1200 / строка1100;

            У17 = (строка1300 + строка1400) / строка1700;

            У18 = строка1400 / (строка1400 + строка1300);

            У19 = строка1400 / (строка1400 + строка1500);

            У20 = строка1520 / строка1500;

            У21 = строка1520 / строка1500;

            // Both numerator and denominator subtract строка1100. So строка1300 = 500, строка1400
            // = 100, строка1510 = 50 and строка1100 = 300 give 200 / 350 ≈ 0.571.
            У22 = (строка1300 - строка1100) / (строка1300 + строка1400 + строка1510 - строка1100);

            У23 = (строка1200 - строка1500) / строка1700;
        }

        /// <summary>
        /// Collects one line per zero divisor instead of stopping at the first, then throws one
        /// Exception listing them all; if no test fails it returns with no effect. Each test
        /// matches a divisor used in Расчет.
        /// </summary>
        protected override void Проверить()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            if (строка1100 == 0)
            {
                result.AppendLine("строка1100 равна 0");
            }

            if (строка1200 == 0)
            {
                result.AppendLine("строка1200 равна 0");
            }

            if (строка1210 == 0)
            {
                result.AppendLine("строка1210 равна 0");
            }

            if (строка1300 == 0)
            {
                result.AppendLine("строка1300 равна 0");
            }

            if (строка1500 == 0)
            {
                result.AppendLine("строка1500 равна 0");
            }

            if (строка1700 == 0)
            {
                result.AppendLine("строка1700 равна 0");
            }

            // Compound sums are tested as a whole because only the total is a divisor. строка1300
            // = 100, строка1400 = −100 and строка1530 = 0 fail here even though the separate lines
            // are non-zero.
            if (строка1300 + строка1400 + строка1530 == 0)
            {
                result.AppendLine("строка1300 + строка1400 + строка1530 равно 0");
            }

            if (строка1100 + строка1200 == 0)
            {
                result.AppendLine("строка1100 + строка1200 равно 0");
            }

            if (строка1400 + строка1300 == 0)
            {
                result.AppendLine("строка1400 + строка1300 равно 0");
            }

            if (строка1400 + строка1500 == 0)
            {
                result.AppendLine("строка1400 + строка1500 равно 0");
            }

            if (строка1300 + строка1400 + строка1510 - строка1100 == 0)
            {
                result.AppendLine("строка1300 + строка1400 + строка1510 - строка1100 равно 0");
            }

            // Год in the message is the shifted year of the concrete class, so an error raised on
            // the Графа6 instance names the base Год minus 2.
            if (result.Length > 0)
            {
                throw new Exception(string.Format("В декларации за {0} год обнаружены ошибки:{1}{2}", Год, Environment.NewLine, result.ToString()));
            }
        }

    }

    /// <summary>
    /// Reads the Графа6 column and reports it two years before the base Год.
    /// </summary>
    class РУПредшествующийПредыдущемуГод : РыночнаяУстойчивость
    {
        public РУПредшествующийПредыдущемуГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа6;
        }

        /// <summary>
        /// A base Год of N becomes N − 2 here, and that shifted value also appears in any exception
        /// from Проверить.
        /// </summary>
        public override int Год
        {
            get
            {
                return base.Год - 2;
            }
        }
    }

    /// <summary>
    /// Reads the Графа5 column and reports it one year before the base Год.
    /// </summary>
    class РУПредыдущийГод : РыночнаяУстойчивость
    {
        public РУПредыдущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа5;
        }

        public override int Год
        {
            get
            {
                return base.Год - 1;
            }
        }
    }

    /// <summary>
    /// Reads the Графа4 column; Год is not overridden, so it stays the base value.
    /// </summary>
    class РУТекущийГод : РыночнаяУстойчивость
    {
        public РУТекущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }
    }
}
