namespace LANBEREL.Pfr.Module.Enums
{
    /// <summary>
    /// Select reloads the content of the chosen node, while Update only records the selection and
    /// leaves the content as it is.
    /// </summary>
    internal enum NavigationTreeSelectionMode
    {
        /// <summary>
        /// выделили узел, содержимое обновить
        /// </summary>
        Select = 1,
        /// <summary>
        /// выделили узел, содержимое обовить не нужно, только сохранить данные выделения
        /// </summary>
        Update = 2,
    }
}
