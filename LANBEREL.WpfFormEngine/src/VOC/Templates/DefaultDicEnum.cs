/*
 * Column names for a simple dictionary; each member's StringValue text equals its own name.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    /// <summary>
    ///   Заголовки для простого справочника.
    /// </summary>
    public enum DefaultDicEnum
    {
        [StringValue("Key")] Key,
        [StringValue("Specification")] Specification,
        [StringValue("Note")] Note,
        [StringValue("Value")] Value
    }
}
