/*
 * Three year variants of the liquidity row built from one report. Current reads Графа4 and keeps
 * the inherited Год, previous reads Графа5 with Год one less, and pre-previous reads Графа6 with
 * Год two less. The table calculator picks which ones to create from the filled columns.
 */
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency
{
    class ЛБПредшествующийПредыдущемуГод : ЛиквидностьБаланса
    {
        public ЛБПредшествующийПредыдущемуГод(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа6;
        }
        /// <summary>
        /// E.g. an inherited Год of 2020 gives 2018 for this row.
        /// </summary>
        public override int Год { get { return base.Год - 2; } }
    }
    class ЛБПредыдущийГод : ЛиквидностьБаланса
    {
        public ЛБПредыдущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа5;
        }

        public override int Год { get { return base.Год - 1; } }
    }
    class ЛБТекущийГод : ЛиквидностьБаланса
    {
        public ЛБТекущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }
    }
}
