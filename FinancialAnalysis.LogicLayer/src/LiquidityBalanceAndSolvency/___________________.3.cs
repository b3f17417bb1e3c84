namespace FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency
{
    /// <summary>
    /// Ликвидность
    /// </summary>
    public interface ИЛиквидностьБаланса
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// А1 Наиболее ликвидные активы
        /// </summary>
        double А1 { get; }

        /// <summary>
        /// А2 Быстро реализуемые активы
        /// </summary>
        double А2 { get; }

        /// <summary>
        /// А3 Медленно реализуемые активы
        /// </summary>
        double А3 { get; }

        /// <summary>
        /// А4 Трудно реализуемые активы
        /// </summary>
        double А4 { get; }

        /// <summary>       
        /// П1 Наиболее срочные обязательства
        /// </summary>
        double П1 { get; }

        /// <summary>
        /// П2 Краткосрочные обязательства
        /// </summary>
        double П2 { get; }

        /// <summary>
        /// П3 Долгосрочные обязательства
        /// </summary>
        double П3 { get; }

        /// <summary>
        /// П4 Постоянные пассивы
        /// </summary>
        double П4 { get; }
    }
}
