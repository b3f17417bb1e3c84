/*
 * Computes business-activity ratios from one accounting report, reading current-year line values
 * (the lowercase строка members) from the base class. Расчет derives ratios that need only the
 * current report, and Проверить gathers every zero divisor among them into one exception tagged
 * with Год. ДобавитьОтчетЗаПредыдущийГод stores the prior-year object and immediately runs the
 * averaged calculation. That calculation treats the prior year's values (the н properties) as
 * opening balances and the current ones as closing balances, so the prior-year object must be set
 * before any н property is read.
 */
using System;
using System.Text;
using FinancialAnalysis.LogicLayer.Extensions;

namespace FinancialAnalysis.LogicLayer.BusinessActivity
{
    /// <summary>
    /// Коэффициенты деловой активности
    /// </summary>
    internal abstract class ДеловаяАктовность : ДеловаяАктовностьБазовый
    {
        public ДеловаяАктовность(LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01.NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {}

        #region Члены ИТаблицаФинансовогоАнализа

        /// <summary>
        /// Prior-year data; null until ДобавитьОтчетЗаПредыдущийГод runs, and every н property
        /// below dereferences it.
        /// </summary>
        private ИДеловаяАктовность ЗаПредыдущийГод;

        /// <summary>
        /// Добавление к расчету данных из отчета за прошлый год
        /// </summary>
        /// <param name="заПредыдущийГод">Данные за предыдущий год</param>
        public override void ДобавитьОтчетЗаПредыдущийГод(ИДеловаяАктовность заПредыдущийГод)
        {
            // Assignment must come first: РасчетПоПредыдущемуОтчету reads the н properties, which
            // go through this field.
            ЗаПредыдущийГод = заПредыдущийГод;
            РасчетПоПредыдущемуОтчету();
        }

        #endregion

        #region переопределения

        /// <summary>
        /// Each н property is the prior-year value of the same line and serves as the opening
        /// balance beside the current closing value.
        /// </summary>
        private double Строка1100н { get { return ЗаПредыдущийГод.Строка1100; } }
        private double Строка1150н { get { return ЗаПредыдущийГод.Строка1150; } }
        private double Строка1300н { get { return ЗаПредыдущийГод.Строка1300; } }
        private double Строка1210н { get { return ЗаПредыдущийГод.Строка1210; } }
        private double Строка1220н { get { return ЗаПредыдущийГод.Строка1220; } }
        private double Строка1230н { get { return ЗаПредыдущийГод.Строка1230; } }
        private double Строка1250н { get { return ЗаПредыдущийГод.Строка1250; } }
        private double Строка1520н { get { return ЗаПредыдущийГод.Строка1520; } }
        
        #endregion

        /// <summary>
        /// Расчет
        /// </summary>
        protected override void Расчет()
        {
            // Коэффициент оборачиваемости мобильных средств в расчетах (Д1)
            Д1 = строка2110 / (строка1100 + строка1200);

            // Оборачиваемость мобильных средств в расчетах в днях (Д2)
            Д2 = Convert.ToInt32(360d / Д1);

            // Оборачиваемость собственного капитала (Д6) 
            Д6 = строка2110 / строка1110;

            // Соотношение дебиторской и кредиторской задолженности (Д27) 
            Д27 = строка1230 / строка1520;
        }

        /// <summary>
        /// Проверка отчета
        /// </summary>
        protected override void Проверить()
        {
            // Conditions are collected rather than thrown one by one, so a single exception lists
            // every zero divisor at once.
            var ошибка = new StringBuilder();
            if (строка1100 + строка1200 == 0)
                ошибка.AppendLine("строка1100 + строка1200 равно 0");

            if (строка2110 == 0)
                ошибка.AppendLine("строка2110 равно 0");

            if (строка1110 == 0)
                ошибка.AppendLine("строка1110 равно 0");

            if (строка1520 == 0)
                ошибка.AppendLine("строка1520 равно 0");

            // Throws only if at least one condition was appended; the message holds the year
            // followed by the newline-separated list.
            if (ошибка.Length > 0)
                throw new Exception(string.Format("В декларации за {0} год обнаружены ошибки:{1}{2}", Год, Environment.NewLine, ошибка.ToString()));
        }

        /// <summary>
        /// Расчет деловой активности
        /// </summary>
        protected void РасчетПоПредыдущемуОтчету()
        {
            // Runs first so that no averaged divisor below is zero; a failing check throws before
            // any Д value is assigned.
            ПроверитьПередРасчетомПоПредыдущему();

            // Revenue over the average of opening and closing values, e.g. строка2110 = 1000,
            // Строка1100н = 400, строка1100 = 600 gives 1000 / 500 = 2.
            Д3 = строка2110 / ((Строка1100н + строка1100) / 2d);
            // Days per turnover on a 360-day year: with Д3 = 2 this is 180.
            Д4 = Convert.ToInt32(360 / Д3);
            Д7 = строка2110 / ((Строка1150н + строка1150) / 2d);
            Д8 = строка2110 / ((Строка1300н + строка1300) / 2d);
            // The two lines are summed in both years before averaging, so one combined average
            // forms the divisor.
            Д9 = строка2110 / ((Строка1210н + строка1210 + Строка1220н + строка1220) / 2d);
            Д12 = Convert.ToInt32(360 / Д9);
            Д19 = строка2110 / ((Строка1230н + строка1230) / 2d);
            Д22 = Convert.ToInt32(360 / Д19);

            Д25 = строка2110 / ((Строка1520н + строка1520) / 2d);
            Д26 = Convert.ToInt32(360 / Д25);

            Д28 = строка2110 / ((Строка1250н + строка1250) / 2d);
        }

        /// <summary>
        /// Mirrors the divisor of every averaged ratio in РасчетПоПредыдущемуОтчету, one check per
        /// ratio, in the same order.
        /// </summary>
        private void ПроверитьПередРасчетомПоПредыдущему()
        {
            var ошибка = new StringBuilder();

            // Messages add a к suffix to mark the closing (current) value against the н opening
            // value.
            if (Строка1100н + строка1100 == 0)
                ошибка.AppendLine("строка1100н + строка1100к равно 0");

            if (Строка1150н + строка1150 == 0)
                ошибка.AppendLine("строка1150н + строка1150к равно 0");

            if (Строка1300н + строка1300 == 0)
                ошибка.AppendLine("строка1300н + строка1300к равно 0");

            if (Строка1210н + строка1210 + Строка1220н + строка1220 == 0)
                ошибка.AppendLine("строка1210н + строка1210к + строка1220н + строка1220к равно 0");

            if (Строка1230н + строка1230 == 0)
                ошибка.AppendLine("строка1230н + строка1230к равно 0");

            if (Строка1520н + строка1520 == 0)
                ошибка.AppendLine("строка1520н + строка1520к равно 0");

            if (Строка1250н + строка1250 == 0)
                ошибка.AppendLine("строка1250н + строка1250к равно 0");

            // Same combined-exception format as Проверить, keyed by the current report's Год.
            if (ошибка.Length > 0)
                throw new Exception(string.Format("В декларации за {0} год обнаружены ошибки:{1}{2}", Год, Environment.NewLine, ошибка.ToString()));
        }
    }
}
