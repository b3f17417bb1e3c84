using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Типы отчетных периодов.
    /// </summary>
    public enum PeriodTypeEnum
    {
        /// <summary>
        /// По умолчанию.
        /// </summary>
        [StringValue("По умолчанию")]
        None = 0,

        /// <summary>
        /// Ежемесечно.
        /// </summary>
        [StringValue("Ежемесячно")]
        Month = 1,

        /// <summary>
        /// Ежекввартально.
        /// </summary>
        [StringValue("Ежеквартально")]
        Quarter = 2,

        /// <summary>
        /// Полугодие.
        /// </summary>
        [StringValue("Полугодие")]
        HalfYear = 3,

        /// <summary>
        /// Ежегодно.
        /// </summary>
        [StringValue("Ежегодно")]
        Year = 4,
    }
}
