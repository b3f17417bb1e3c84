/*
 * Parts 2 to 5. The Part5 import action passes the Part5 StringValue text to the Excel importer.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.Module.Enums
{
    public enum Excel1125315PartName
    {
        [StringValue("1125315-Прил2")]
        Part2,
        [StringValue("1125315-Прил3")]
        Part3,
        [StringValue("1125315-Прил4")]
        Part4,
        [StringValue("1125315-Прил5")]
        Part5
    }
}
