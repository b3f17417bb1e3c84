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

        // Синонимы существующих видов описи; стоят последними, чтобы не сдвигать нумерацию.

        /// <summary>
        /// Общая опись документов, то же, что <see cref="DocumentInventory"/>.
        /// </summary>
        [StringValue("", 0)]
        Common = DocumentInventory,

        /// <summary>
        /// Опись документов по требованию (КНД 1165013), то же, что <see cref="DocumentInventory"/>.
        /// </summary>
        [StringValue("", 0)]
        ByDocumentsInventory = DocumentInventory,

        /// <summary>
        /// Опись по разъяснению (требование КНД 1165050), то же, что
        /// <see cref="ClarificationInventory"/>.
        /// </summary>
        [StringValue("", 0)]
        OnlyDocumentsInventory = ClarificationInventory,
    }
}
