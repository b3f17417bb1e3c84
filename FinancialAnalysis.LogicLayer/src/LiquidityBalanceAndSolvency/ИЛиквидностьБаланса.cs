/*
 * Defines a liquidity-balance row for one year: asset groups А1–А4 and liability groups П1–П4.
 * ЛиквидностьБаланса fills them from the report's balance lines in Расчет, and subclasses override
 * Значение to pick the report column, so the same grouping serves every year variant.
 */
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency
{
    public interface ИЛиквидностьБаланса
    {
        int Год { get; }
        double А1 { get; }
        double А2 { get; }
        double А3 { get; }
        double А4 { get; }
        double П1 { get; }
        double П2 { get; }
        double П3 { get; }
        double П4 { get; }
    }

    /// <summary>
    /// Abstract: the year classes supply Значение and, for older years, override Год.
    /// </summary>
    abstract class ЛиквидностьБаланса : БухгалтерскийОтчет5_05, ИЛиквидностьБаланса
    {
        public ЛиквидностьБаланса(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        public double А1 { get; private set; }
        public double А2 { get; private set; }
        public double А3 { get; private set; }
        public double А4 { get; private set; }
        public double П1 { get; private set; }
        public double П2 { get; private set; }
        public double П3 { get; private set; }
        public double П4 { get; private set; }

        protected override void Расчет()
        {
            // Each asset line falls into exactly one of А1..А4.
            А1 = строка1240 + строка1250;
            А2 = строка1230;
            А3 = строка1210 + строка1220 + строка1260;
            А4 = строка1100;

            П1 = строка1520;
            П2 = строка1510 + строка1550;
            П3 = строка1400;
            П4 = строка1300 + строка1530 + строка1540;
        }
    }
}
