/*
 * Net asset valuation for the year before the report year. It reads column Графа5 of each report
 * line and moves the inherited year back by one.
 */
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.ValuationAssets
{
    internal class СЧАПредыдущийГод : СтоимостьАктивов
    {
        public СЧАПредыдущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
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
                // With a base Год of 10, this object reports year 9.
                return base.Год - 1;
            }
        }
    }
}
