/*
 * Holds an element's old and new name as a pair for a rename.
 */
namespace LANBEREL.WpfFormEngine.XAML
{
    internal class RenameInfo
    {
        public RenameInfo(string oldName, string newName)
        {
            OldName = oldName;
            NewName = newName;
        }

        public string OldName { get; set; }
        public string NewName { get; set; }
    }
}
