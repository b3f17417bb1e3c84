namespace FinancialAnalysis.LogicLayer.Shared
{
    /// <summary>
    /// Тип организации
    /// </summary>
    public enum ТипОрганизации
    {
        /// <summary>
        /// Не торговая
        /// </summary>
        НеТорговая,

        /// <summary>
        /// Торговая
        /// </summary>
        Торговая
    }
}
