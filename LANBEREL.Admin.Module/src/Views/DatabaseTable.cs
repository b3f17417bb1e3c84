/*
 * Holds a table name together with its row count.
 */
namespace LANBEREL.Admin.Module.Views
{
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Reviewed. Suppression is OK here.")]
    internal class DatabaseTable
    {
        public string Name { get; set; }
        public long RowCount { get; set; }
    }
}
