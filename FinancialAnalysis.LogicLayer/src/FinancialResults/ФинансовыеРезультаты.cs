using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.FinancialResults
{
    /// <summary>
    /// Финансовые результаты за год по отчету о финансовых результатах: доходы и расходы, всего и
    /// по обычным видам деятельности, и их соотношения. Графу отчета выбирают наследники.
    /// </summary>
    abstract class ФинансовыеРезультаты : Shared.БухгалтерскийОтчет5_05, ИФинансовыеРезультаты
    {
        public ФинансовыеРезультаты( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) {}

        public double Строка2110 { get { return строка2110; } }

        public double Строка2320 { get { return строка2320; } }

        public double Строка2310 { get { return строка2310; } }

        public double Строка2340 { get { return строка2340; } }

        public double Строка2330 { get { return строка2330; } }

        public double Строка2350 { get { return строка2350; } }

        /// <summary>
        /// Доходы всего
        /// </summary>
        public double ДВ { get; private set; }

        /// <summary>
        /// Расходы всего
        /// </summary>
        public double РВ { get; private set; }

        /// <summary>
        /// Расходы по обычным видам деятельности
        /// </summary>
        public double ОР { get; private set; }

        /// <summary>
        /// Отношение доходов всего к расходам всего
        /// </summary>
        public double ОВ { get; private set; }

        /// <summary>
        /// Отношение выручки к расходам по обычным видам деятельности
        /// </summary>
        public double ОО { get; private set; }

        protected override void Расчет()
        {
            ДВ = строка2110 + строка2320 + строка2310 + строка2340;
            ОР = строка2120 + строка2210 + строка2220;
            РВ = ОР + строка2330 + строка2350;
            ОВ = ДВ / РВ;
            ОО = строка2110 / ОР;
        }
    }

    /// <summary>
    /// Financial results of the reporting year, read from column 4.
    /// </summary>
    class ФРТекущийГод : ФинансовыеРезультаты
    {
        public ФРТекущийГод( NO_BUHOTCH_1_105_00_05_05_01 файл ) : base( файл ) {}

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }

        protected override double Значение(ОтчетДополнительнаяСтрока строка)
        {
            return строка.Графа4;
        }
    }
}
