namespace FinancialAnalysis.LogicLayer.DynamicFactors
{
    /// <summary>
    /// Динамика факторов
    /// </summary>
    public interface ИДинамикаФакторов
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// 2110
        /// </summary>
        double Строка2110 { get; }

        /// <summary>
        /// 2120
        /// </summary>
        double Строка2120 { get; }

        /// <summary>
        /// 2100
        /// </summary>
        double Строка2100 { get; }


        /// <summary>
        /// 2210
        /// </summary>
        double Строка2210 { get; }

        /// <summary>
        /// 2220
        /// </summary>
        double Строка2220 { get; }

        /// <summary>
        /// 2200 
        /// </summary>
        double Строка2200 { get; }


        /// <summary>
        /// 2310
        /// </summary>
        double Строка2310 { get; }

        /// <summary>
        /// 2320
        /// </summary>
        double Строка2320 { get; }

        /// <summary>
        /// 2330
        /// </summary>
        double Строка2330 { get; }

        /// <summary>
        /// 2340
        /// </summary>
        double Строка2340 { get; }

        /// <summary>
        /// 2350
        /// </summary>
        double Строка2350 { get; }

        /// <summary>
        /// 2300
        /// </summary>
        double Строка2300 { get; }

        /// <summary>
        /// 2410
        /// </summary>
        double Строка2410 { get; }

        /// <summary>
        /// 2430
        /// </summary>
        double Строка2430 { get; }

        /// <summary>
        /// 2450
        /// </summary>
        double Строка2450 { get; }

        /// <summary>
        /// 2460
        /// </summary>
        double Строка2460 { get; }

        /// <summary>
        /// 2400
        /// </summary>
        double Строка2400 { get; }
    }
}
