namespace LANBEREL.Pribevio.DAL.Enums
{
    using LANBEREL.Resources.Pribevio;
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Период обмена
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentExchangePeriod : byte
    {
        /// <summary>
        /// Неизвестно
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// 12 месяцев
        /// </summary>
        TwelveMonths = 12,

        /// <summary>
        /// 3 месяца
        /// </summary>
        ThreeMonths = 3,

        /// <summary>
        /// 6 месяцев
        /// </summary>
        SixMonths = 6,

        /// <summary>
        /// 9 месяцев
        /// </summary>
        NineMonths = 9
    }
}
