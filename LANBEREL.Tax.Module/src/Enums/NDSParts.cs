/*
 * Sections 8 to 12. Part81 and Part91 are the continuation entries of 8 and 9, and EnumDescription
 * holds each caption.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.Module.Enums
{
    public enum NDSParts
    {
        [EnumDescription("Раздел 8")]
        Part8,
        [EnumDescription("Раздел 8 Продолжение")]
        Part81,
        [EnumDescription("Раздел 9")]
        Part9,
        [EnumDescription("Раздел 9 Продолжение")]
        Part91,
        [EnumDescription("Раздел 10")]
        Part10,
        [EnumDescription("Раздел 11")]
        Part11,
        [EnumDescription("Раздел 12")]
        Part12
    }
}
