/*
 * Sets and reads a boolean flag for each pair of navigation node and column.
 */
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.DAL.Repositories
{
    public interface IDisabledColumnsRepository 
	{
        void SetDisabledColumn(NavigationTreeNodes node, FsgsColumns column, bool value);
        bool IsColumnDisabled(NavigationTreeNodes node, FsgsColumns column);
	}
}
