using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.LogicLayer.Enums
{
    /// <summary>
    /// Kind of inventory built as an attachment; passed to IDocAutoBuilder.Initialize to pick the
    /// inventory form.
    /// </summary>
    public enum InventoryType
    {
        [StringValue("", 0)]
        DocumentInventory = 0,

        [StringValue("", 0)]
        ClarificationInventory = 1,
    }
}
