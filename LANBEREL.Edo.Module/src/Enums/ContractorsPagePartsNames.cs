/*
 * Names the two parts of the contractors page, each with its display caption.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Module.Enums
{
    public enum ContractorsPagePartsNames
    {
        [StringValue("Список контрагентов")]
        ContractorsListPart,

        [StringValue("Добавить контрагента")]
        AddContractorPart
    }
}
