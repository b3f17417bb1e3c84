/*
 * Column names for a multi-level dictionary.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    public enum MultiLevelDicEnum
    {
        [StringValue("Key")] Key,
        [StringValue("Specification")] Specification,
        [StringValue("Note")] Note,
        [StringValue("Value")] Value,
        /// <summary>
        /// Content carries the same string "Value" as the Value member above.
        /// </summary>
        [StringValue("Value")] Content
    }
}
