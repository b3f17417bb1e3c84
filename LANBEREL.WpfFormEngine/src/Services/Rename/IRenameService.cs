/*
 * Renames an item by parent and position, or by position alone; the Current variant returns
 * nothing, while the others return an R.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.Services.Rename
{
    public interface IRenameService<in I, out R> 
    {
        R RenameByParentAndPosition(I item, string parentName, string position);
        void RenameCurrentByParentAndPosition(I item, string parentName, string position);
        R RenameByPosition(I item, string position);
    }
}
