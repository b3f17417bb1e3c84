namespace FinancialAnalysis.LogicLayer.Shared.Enums
{
    /// <summary>
    /// Риск проверки
    /// </summary>
    public enum РискПроверки
    {
        /// <summary>
        /// Нет риска
        /// </summary>
        НетРиска,

        /// <summary>
        /// Есть риск
        /// </summary>
        ЕстьРиск,

        /// <summary>
        /// Неизвестно
        /// </summary>
        Неизвестно
    }
}
