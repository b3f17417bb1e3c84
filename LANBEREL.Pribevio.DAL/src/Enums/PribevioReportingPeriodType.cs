/*
 * Each value equals its month count (OneQuarter 3, HalfYear 6, NineMonths 9, Year 12); labels come
 * from StringValue.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.DAL.Enums
{
    public enum  PribevioReportingPeriodType
    {
        [StringValue("1 квартал")]
        OneQuarter = 3,
        [StringValue("Полугодие")]
        HalfYear = 6,
        [StringValue("9 месяцев")]
        NineMonths = 9,
        [StringValue("Год")]
        Year = 12
    }
}
