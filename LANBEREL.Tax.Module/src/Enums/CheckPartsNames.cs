/*
 * Two check sections, each tagged with its caption through StringValue.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.Module.Enums
{
    public enum CheckPartsNames
    {
        [StringValue("ФЛК")]
        TalmetraPart,
        [StringValue("Камеральная проверка")]
        CameralPart
    }
}
