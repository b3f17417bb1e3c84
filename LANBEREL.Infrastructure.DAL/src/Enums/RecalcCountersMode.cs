namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Режимы пересчета счечтика представлений.
    /// </summary>
    public enum RecalcCountersMode : byte
    {
        /// <summary>
        /// Нет пересчета.
        /// </summary>
        None = 0,

        /// <summary>
        /// Ручной пересчет.
        /// </summary>
        Manual = 1,

        /// <summary>
        /// Автоматический пересчет.
        /// </summary>
        Auto = 2
    }
}
