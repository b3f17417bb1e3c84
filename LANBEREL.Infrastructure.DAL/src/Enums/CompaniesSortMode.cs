namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Параметр сортировки списка организаций.
    /// </summary>
    public enum CompaniesSortMode
    {
        /// <summary>
        /// Без сортировки.
        /// </summary>
        None = 0,

        /// <summary>
        /// По краткому имени.
        /// </summary>
        ByName = 1,

        /// <summary>
        /// По наличию новых сообщений.
        /// </summary>
        ByHasNewMessages = 2,
    }
}
