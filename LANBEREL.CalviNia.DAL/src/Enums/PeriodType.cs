/*
 * Quarterly reporting periods with descriptions and string codes.
 */
using LANBEREL.Utility.Reflection;


namespace LANBEREL.CalviNia.DAL.Enums
{
    public enum PeriodType
    {
        [EnumDescription("1 квартал")]
        [StringValue("3")]
        FirstQuart = 3,

        [EnumDescription("2 квартал")]
        [StringValue("6")]
        SecondQuart = 6,

        [EnumDescription("3 квартал")]
        [StringValue("9")]
        ThirdQuart = 9,

        /// <summary>
        /// FourthQuart has value 0 and string "0", so default(PeriodType) is the fourth quarter,
        /// not the first.
        /// </summary>
        [EnumDescription("4 квартал")]
        [StringValue("0")]
        FourthQuart = 0,
    }
}
