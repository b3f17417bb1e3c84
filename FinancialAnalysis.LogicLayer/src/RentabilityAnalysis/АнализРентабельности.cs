/*
 * Computes profitability ratios Р1–Р13 (there is no Р8) for one column of a report, some from
 * period results alone and some averaged over opening and closing balances. Р1, Р2, Р6, Р10 and
 * Р11 come from Расчет on the instance itself. The nullable Р3–Р5, Р7, Р9, Р12 and Р13 stay null
 * until ДобавитьОтчетЗаПредыдущийГод supplies an older instance, whose Строка1100/1300/1400/1600
 * act as opening balances. АРТекущийГод and АРПредыдущийГод read columns 4 and 5 and accept such
 * an attachment. АРПредшествующийПредыдущемуГод reads column 6, computes nothing and only serves
 * as the oldest opening-balance source.
 */
using System;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.RentabilityAnalysis
{
    /// <summary>
    /// Holds the ratio properties shared by every column and exposes the four balance lines other
    /// instances read as opening values.
    /// </summary>
    abstract class АнализРентабельностиБазовый : БухгалтерскийОтчет5_05, ИАнализРентабельности
    {
        public АнализРентабельностиБазовый(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        public double Р1 { get; protected set; }

        public double Р2 { get; protected set; }

        /// <summary>
        /// Nullable because the value depends on an older instance; it stays null when none is
        /// attached or when the check before the averaged calculation throws.
        /// </summary>
        public double? Р3 { get; protected set; }

        public double? Р4 { get; protected set; }

        public double? Р5 { get; protected set; }

        public double Р6 { get; protected set; }

        public double? Р7 { get; protected set; }

        public double? Р9 { get; protected set; }

        public double Р10 { get; protected set; }

        public double Р11 { get; protected set; }

        public double? Р12 { get; protected set; }

        public double? Р13 { get; protected set; }

        /// <summary>
        /// Public so that a newer instance can read this column's value as its opening balance
        /// through ИАнализРентабельности.
        /// </summary>
        public double Строка1100
        {
            get
            {
                return строка1100;
            }
        }

        public double Строка1300
        {
            get
            {
                return строка1300;
            }
        }

        public double Строка1400
        {
            get
            {
                return строка1400;
            }
        }

        public double Строка1600
        {
            get
            {
                return строка1600;
            }
        }
        

        /// <summary>
        /// The base version throws NotSupportedException. Only classes derived from
        /// АнализРентабельности override it, so АРПредшествующийПредыдущемуГод cannot accept an
        /// older column.
        /// </summary>
        public virtual void ДобавитьОтчетЗаПредыдущийГод(ИАнализРентабельности заПредыдущийГод)
        {
            throw new NotSupportedException("Нельзя добавить данные раньше предпредыдущего года");
        }

        /// <summary>
        /// Left empty, so on АРПредшествующийПредыдущемуГод Р1, Р2, Р6, Р10 and Р11 remain 0.
        /// </summary>
        protected override void Расчет()
        {
        }
    }

    class АРПредшествующийПредыдущемуГод : АнализРентабельностиБазовый
    {
        public АРПредшествующийПредыдущемуГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа6;
        }

        /// <summary>
        /// Two years before the base Год, matching column 6.
        /// </summary>
        public override int Год
        {
            get
            {
                return base.Год-2;
            }
        }
    }

    abstract class АнализРентабельности : АнализРентабельностиБазовый
    {
        /// <summary>
        /// The older instance used for opening balances. It is null until
        /// ДобавитьОтчетЗаПредыдущийГод is called, so the н properties below must not be read
        /// before then.
        /// </summary>
        private ИАнализРентабельности ЗаПредыдущийГод;

        public АнализРентабельности(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        /// <summary>
        /// Stores the older instance and immediately computes the averaged ratios, so this call
        /// throws if the combined balances are zero. Calling it again replaces the instance and
        /// recomputes.
        /// </summary>
        public override void ДобавитьОтчетЗаПредыдущийГод(ИАнализРентабельности заПредыдущийГод)
        {
            ЗаПредыдущийГод = заПредыдущийГод;
            РасчетПоПредыдущемуОтчету();
        }

        /// <summary>
        /// Opening-balance counterparts read from ЗаПредыдущийГод, suffixed н against this column's
        /// closing values.
        /// </summary>
        private double Строка1100н
        {
            get
            {
                return ЗаПредыдущийГод.Строка1100;
            }
        }

        private double Строка1300н
        {
            get
            {
                return ЗаПредыдущийГод.Строка1300;
            }
        }

        private double Строка1400н
        {
            get
            {
                return ЗаПредыдущийГод.Строка1400;
            }
        }

        private double Строка1600н
        {
            get
            {
                return ЗаПредыдущийГод.Строка1600;
            }
        }

        protected override void Расчет()
        {
            // Percent ratios: строка2200 = 50 and строка2110 = 1000 give Р1 = 50 / 1000 × 100 = 5.
            Р1 = строка2200 / строка2110 * 100.0;

            Р2 = строка2300 / строка2110 * 100.0;

            // The divisor is the sum строка2120 + строка2210 + строка2220, which Проверить tests
            // for zero as a whole.
            Р6 = строка2300 / (строка2120 + строка2210 + строка2220) * 100.0;

            Р10 = строка2300 / (строка2120 + строка2210 + строка2220) * 100.0;

            Р11 = строка2300 / (строка2120 + строка2210 + строка2220) * 100.0;
        }

        /// <summary>
        /// Collects every failing test and throws one Exception naming Год. строка2400 is not used
        /// in Расчет, but it is the divisor of Р9 in РасчетПоПредыдущемуОтчету.
        /// </summary>
        protected override void Проверить()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();

            if (строка2110 == 0)
            {
                result.AppendLine("строка2110 равно 0");
            }

            if (строка2120 + строка2210 + строка2220 == 0)
            {
                result.AppendLine("строка2120 + строка2210 + строка2220 равно 0");
            }

            if (строка2400 == 0)
            {
                result.AppendLine("строка2400 равно 0");
            }

            if (result.Length > 0)
            {
                throw new Exception(string.Format("В декларации за {0} год обнаружены ошибки:{1}{2}", Год, Environment.NewLine, result.ToString()));
            }
        }

        /// <summary>
        /// Each averaged ratio divides by the mean of closing and opening values. For example,
        /// строка2400 = 70, строка1300 = 800 and Строка1300н = 600 give Р3 = 70 / ((800 + 600) ×
        /// 0.5) × 100 = 10. The check runs first, so a failure leaves every property unchanged.
        /// </summary>
        protected void РасчетПоПредыдущемуОтчету()
        {
            ПроверитьПередРасчетомПоПредыдущему();

            Р3 = строка2400 / ((строка1300 + Строка1300н) * 0.5) * 100.0;

            Р4 = строка2300 / ((строка1600 + Строка1600н) * 0.5) * 100.0;

            Р5 = строка2300 / ((строка1100 + Строка1100н) * 0.5) * 100.0;

            Р7 = строка2300 / ((строка1300 + Строка1300н + строка1400 + Строка1400н) * 0.5) * 100.0;

            // Р9 is inverted and not a percent: the same numbers give 700 / 70 = 10.
            Р9 = (0.5 * (строка1300 + Строка1300н)) / строка2400;

            Р12 = строка2400 / ((строка1600 + Строка1600н) * 0.5) * 100.0;

            Р13 = строка2400 / ((строка1300 + Строка1300н) * 0.5) * 100.0;
        }

        /// <summary>
        /// Tests each averaged divisor as a sum, so closing and opening values that cancel each
        /// other also fail. The messages mark closing values with к and opening values with н.
        /// </summary>
        private void ПроверитьПередРасчетомПоПредыдущему()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            if (строка1300 + Строка1300н == 0)
            {
                result.AppendLine("строка1300к + строка1300н равно 0");
            }

            if (строка1600 + Строка1600н == 0)
            {
                result.AppendLine("строка1600к + строка1600н равно 0");
            }

            if (Строка1100н + строка1100 == 0)
            {
                result.AppendLine("строка1100н + строка1100к равно 0");
            }

            if (строка1300 + Строка1300н + строка1400 + Строка1400н == 0)
            {
                result.AppendLine("строка1300к + строка1300н + строка1400к + строка1400н равно 0");
            }

            if (result.Length > 0)
            {
                throw new Exception(string.Format("В декларации за {0} год обнаружены ошибки:{1}{2}", Год, Environment.NewLine, result.ToString()));
            }
        }
    }

    /// <summary>
    /// Column 4 for both ОтчетСтрока and ОтчетДополнительнаяСтрока; Год stays the base value.
    /// </summary>
    class АРТекущийГод : АнализРентабельности
    {
        public АРТекущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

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
    /// Column 5 for both row kinds, reported one year before the base Год.
    /// </summary>
    class АРПредыдущийГод : АнализРентабельности
    {
        public АРПредыдущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа5;
        }

        protected override double Значение(ОтчетДополнительнаяСтрока строка)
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
}
