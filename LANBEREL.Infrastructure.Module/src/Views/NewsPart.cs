namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Разделы новостей
    /// </summary>
    public enum NewsPart
    {
        /// <summary>
        /// Непрочитанные
        /// </summary>
        NotReaded = 1,

        /// <summary>
        /// Прочитанные
        /// </summary>
        Readed = 2
    }
}
