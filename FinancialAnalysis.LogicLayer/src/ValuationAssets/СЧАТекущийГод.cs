/*
 * Net asset valuation for the report year itself. It reads column Графа4 of each report line and
 * keeps the inherited Год unchanged.
 */
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.ValuationAssets
{
    internal class СЧАТекущийГод :СтоимостьАктивов
    {
        public СЧАТекущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }

    }
}
