namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Создает и удаляет навигационные ссылки.
    /// </summary>
    internal interface ILinkBuilder
    {
        /// <summary>
        /// Builds a navigation link for a section; position may be null.
        /// </summary>
        INavigationLink BuildLink(int? position);

        /// <summary>
        /// Removes the link from navigation.
        /// </summary>
        void RemoveLink(INavigationLink link);
    }
}
