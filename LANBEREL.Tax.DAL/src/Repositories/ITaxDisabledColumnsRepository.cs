/*
 * Stores and reads a disabled flag for each pairing of navigation node type and column.
 */
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.DAL.Repositories
{
    public interface ITaxDisabledColumnsRepository
    {
        void SetDisableColumn(NavigationTreeNodes nodeType, TaxColumns column, bool value);
        bool IsColumnDisabled(NavigationTreeNodes nodeType, TaxColumns column);
    }
}
