/*
 * Three parts, each tagged through StringValue with the text that names it.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.Module.Enums
{
    public enum Excel1110304PartName
    {
        [StringValue("Г1Т7")]
        Part7,
        [StringValue("Г2Т1")]
        Part9,
        [StringValue("Г2Т2")]
        Part10
    }
}
