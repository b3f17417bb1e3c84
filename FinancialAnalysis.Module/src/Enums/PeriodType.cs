/*
 * Four quarters numbered 1 to 4 with display labels; no member is zero, so default(PeriodType) has
 * no name.
 */
using LANBEREL.Utility.Reflection;

namespace FinancialAnalysis.Module.Enums
{
    public enum PeriodType : byte
    {
        [StringValue("I квартал")]
        QuaterI = 1,
        [StringValue("II квартал")]
        QuaterII = 2,
        [StringValue("III квартал")]
        QuaterIII = 3,
        [StringValue("IV квартал(год)")]
        QuaterIV = 4
    }
}
