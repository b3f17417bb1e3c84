/*
 * Reporting periods valued by the months they cover (3, 6 or 9); Year is 0, which makes it the
 * default value.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
    public enum PfrReportingPeriodType
    {
        [StringValue("1 квартал")]
        OneQuarter = 3,

        [StringValue("Полугодие")]
        HalfYear = 6,

        [StringValue("9 месяцев")]
        NineMonths = 9,

        [StringValue("Год")]
        Year = 0
    }
}
