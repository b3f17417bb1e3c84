namespace FinancialAnalysis.LogicLayer.FinancialResults
{
    /// <summary>
    /// Финансовые результаты
    /// </summary>
    public interface ИФинансовыеРезультаты
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// ДВ
        /// </summary>
        double ДВ { get; }

        /// <summary>
        /// 2110
        /// </summary>
        double Строка2110 { get; }

        /// <summary>
        /// 2320
        /// </summary>
        double Строка2320 { get; }

        /// <summary>
        /// 2310
        /// </summary>
        double Строка2310 { get; }

        /// <summary>
        /// 2340
        /// </summary>
        double Строка2340 { get; }

        /// <summary>
        /// Рентабельность выручки
        /// </summary>
        double РВ { get; }

        /// <summary>
        /// ОР
        /// </summary>
        double ОР { get; }

        /// <summary>
        /// 2330
        /// </summary>
        double Строка2330 { get; }

        /// <summary>
        /// 2350
        /// </summary>
        double Строка2350 { get; }

        /// <summary>
        /// ОВ
        /// </summary>
        double ОВ { get; }

        /// <summary>
        /// ОО
        /// </summary>
        double ОО { get; }
    }
}
