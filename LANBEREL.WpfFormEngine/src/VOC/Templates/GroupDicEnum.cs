/*
 * Column names for a group dictionary.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    public enum GroupDicEnum
    {
        [StringValue("Section")] Section,
        [StringValue("Specification")] Specification,
        [StringValue("Note")] Note,
        /// <summary>
        /// Content carries the string "Value", not its own name.
        /// </summary>
        [StringValue("Value")] Content
    }
}
