/*
 * Reporting periods used in document report info. Each member's integer value equals its
 * StringValue text, so SecondQuart is both 6 and "6", while EnumDescription holds the Russian
 * display label.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Talrefen.DAL.Enums
{
    public enum PeriodType
    {
        [StringValue("3")]
        [EnumDescription("1 квартал")]
        FirstQuart = 3,
        [StringValue("6")]
        [EnumDescription("2 квартал")]
        SecondQuart = 6,
        [StringValue("9")]
        [EnumDescription("3 квартал")]
        ThirdQuart = 9,
        [StringValue("0")]
        [EnumDescription("0 - год")]
        Year = 0,
        [StringValue("34")]
        [EnumDescription("34 - Календарный год")]
        CalendarYear34 = 34,
        [StringValue("5")]
        [EnumDescription("5 - прогноз платы за год")]
        PrognosisYear = 5
    }
}
