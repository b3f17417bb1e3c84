/*
 * Keeps a disabled flag per navigation tree node and column: SetDisabledColumn writes it, and
 * IsColumnDisabled reads it.
 */
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.DAL.Repositories
{
    public interface IDisabledColumnsRepository
    {
        bool IsColumnDisabled(NavigationTreeNodes node, PribevioColumns column);
        void SetDisabledColumn(NavigationTreeNodes node, PribevioColumns column, bool value);
    }
}
