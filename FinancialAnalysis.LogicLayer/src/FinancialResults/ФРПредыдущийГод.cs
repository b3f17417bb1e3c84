/*
 * Reads every financial-results line from column 5, the previous-year figures. It reports a year
 * one earlier than the base, so its entry sits in the prior year.
 */
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.FinancialResults
{
    class ФРПредыдущийГод : ФинансовыеРезультаты
    {
        public ФРПредыдущийГод( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) {}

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
