/*
 * Three year variants of the solvency row built from one report, reading Графа4, Графа5 or Графа6,
 * with Год kept, lowered by one or lowered by two. The calculator links each one to the next older
 * variant through ДобавитьОтчетЗаПредыдущийГод.
 */
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency
{
    class ПСПредшествующийПредыдущемуГод : Платежеспособность, ИПлатежеспособность
    {
        public ПСПредшествующийПредыдущемуГод(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа6;
        }
        /// <summary>
        /// E.g. an inherited Год of 2020 gives 2018, and this row serves only as the earlier year
        /// for the previous-year row.
        /// </summary>
        public override int Год { get { return base.Год - 2; } }
    }
    class ПСПредыдущийГод : Платежеспособность, ИПлатежеспособность
    {
        public ПСПредыдущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа5;
        }
        public override int Год { get { return base.Год - 1; } }
    }
    class ПСТекущийГод : Платежеспособность, ИПлатежеспособность
    {
        public ПСТекущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }
    }
}
