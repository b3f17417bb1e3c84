/*
 * Extends the liquidity row with solvency ratios Л1–Л7, computed from the same year's balance
 * lines and the А/П groups in Расчет. Л8 and Л9 come from the change in Л4 against an earlier year
 * and stay null until ДобавитьОтчетЗаПредыдущийГод supplies that row. Проверить gathers every zero
 * denominator it tests into one message and throws a single exception that names the row's year.
 */
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using System.Text;

namespace FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency
{
    public interface ИПлатежеспособность : ИЛиквидностьБаланса
    {
        double Л1 { get; }
        double Л2 { get; }
        double Л3 { get; }
        double Л4 { get; }
        double Л5 { get; }
        double Л6 { get; }
        double Л7 { get; }
        double? Л8 { get; }
        double? Л9 { get; }

        void ДобавитьОтчетЗаПредыдущийГод(ИПлатежеспособность заПредыдущийГод);
    }

    class Платежеспособность : ЛиквидностьБаланса, ИПлатежеспособность
    {
        public Платежеспособность(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        public double Л1 { get; private set; }
        public double Л2 { get; private set; }
        public double Л3 { get; private set; }
        public double Л4 { get; private set; }
        public double Л5 { get; private set; }
        public double Л6 { get; private set; }
        public double Л7 { get; private set; }
        public double? Л8 { get; private set; }
        public double? Л9 { get; private set; }

        /// <summary>
        /// Earlier-year row used only by Л4н, and null until ДобавитьОтчетЗаПредыдущийГод is
        /// called.
        /// </summary>
        private ИПлатежеспособность ЗаПредыдущийГод;

        public void ДобавитьОтчетЗаПредыдущийГод(ИПлатежеспособность заПредыдущийГод)
        {
            // Calling this again replaces the earlier row and recomputes Л8 and Л9 from this row's
            // Л4 as it stands now.
            ЗаПредыдущийГод = заПредыдущийГод;
            РасчетЛ8Л9();
        }

        private double Л4н { get { return ЗаПредыдущийГод.Л4; } }

        protected override void Расчет()
        {
            // Runs first so that А1–А3, П1 and П2 are set before Л5 uses them.
            base.Расчет();

            // These are double divisions, so a zero denominator gives infinity or NaN instead of
            // throwing.
            Л1 = строка1200 / (строка1510 + строка1520 + строка1550);
            Л2 = (строка1250 + строка1240) / строка1500;
            Л3 = (строка1240 + строка1250 + строка1230) / (строка1510 + строка1520 + строка1550);
            Л4 = строка1200 / строка1500;
            Л5 = А3 / (А1 + А2 + А3 - (П1 + П2));
            Л6 = строка1200 / строка1600;
            Л7 = (строка1300 - строка1100) / строка1200;
        }

        private void РасчетЛ8Л9()
        {
            // E.g. Л4 = 1.2 and Л4н = 1.0 give Л8 = (1.2 + 0.1) / 2 = 0.65 and Л9 = (1.2 + 0.05) /
            // 2 = 0.625.
            Л8 = (Л4 + 0.5 * (Л4 - Л4н)) / 2;
            Л9 = (Л4 + 0.25 * (Л4 - Л4н)) / 2;
        }

        protected override void Проверить()
        {
            base.Проверить();
            var errmsg = new StringBuilder();

            // Each zero denominator adds its own line, and all of them are reported together
            // below.
            if (строка1200 == 0)
                errmsg.AppendLine("строка1200 равна 0");
            if (строка1500 == 0)
                errmsg.AppendLine("строка1500 равна 0");
            if (строка1600 == 0)
                errmsg.AppendLine("строка1600 равна 0");
            if (строка1510 + строка1520 + строка1550 == 0)
                errmsg.AppendLine("строка1510 + строка1520 + строка1550 равно 0");
            if (строка1510 + строка1520 + строка1550 == 0)
                errmsg.AppendLine("строка1510 + строка1520 + строка1550 равно 0");

            if (errmsg.Length > 0)
                throw new System.Exception(string.Format("В декларации за {0} год обнаружены ошибки:{1}{2}", Год, System.Environment.NewLine, errmsg.ToString()));
        }
    }
}
