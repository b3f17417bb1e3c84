using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Repository.Enums
{
    /// <summary>
    /// Numeric values are periods per year; Periods values are this number times 100 plus the
    /// period index, e.g. march = 12*100+3 = 1203.
    /// </summary>
    public enum IDP
    {
        /// <summary>
        /// Год.
        /// </summary>
        [StringValue("001")]
        Year = 1,

        /// <summary>
        /// Пол года.
        /// </summary>
        [StringValue("002")]
        halfYear = 2,

        /// <summary>
        /// Квартал.
        /// </summary>
        [StringValue("004")]
        Quart = 4,

        /// <summary>
        /// Месяц.
        /// </summary>
        [StringValue("012")]
        Months = 12,
    }
}
