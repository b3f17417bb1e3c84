namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Режим отображения для левой панели.
    /// </summary>
    public enum TreeViewMode
    {
        /// <summary>
        /// Режим с отображением организаций.
        /// </summary>
        Companies = 1,

        /// <summary>
        /// Режим с отображением группировки работ по организациям.
        /// </summary>
        ConnectionsGroupByCompany = 2,

        /// <summary>
        /// Режим с отображением группировки работ по направлениям(общие+выездные).
        /// </summary>
        ConnectionsGroupByModule = 3
    }
}
