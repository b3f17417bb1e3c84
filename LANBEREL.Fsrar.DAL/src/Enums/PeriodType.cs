/*
 * Reporting quarters numbered 3, 6, 9 and 0, so the fourth quarter is the zero default. Each
 * StringValue repeats the number as text, and EnumDescription holds the quarter label.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsrar.DAL.Enums
{
    public enum PeriodType
    {
        [StringValue("3"), EnumDescription("1 квартал")]
        FirstQuart = 3,
        [StringValue("6"), EnumDescription("2 квартал")]
        SecondQuart = 6,
        [StringValue("9"), EnumDescription("3 квартал")]
        ThirdQuart = 9,
        [StringValue("0"), EnumDescription("4 квартал")]
        FourthQuart = 0 
    }
}
