namespace LANBEREL.Tax.Module.Enums
{
    /// <summary>
    /// Режим выбора навигационного дерева
    /// </summary>
    internal enum NavigationTreeSelectionMode
    {
        /// <summary>
        /// Режим выбора
        /// </summary>
        Select = 1,
        /// <summary>
        /// Режим обновления
        /// </summary>
        Update = 2
    }
}
