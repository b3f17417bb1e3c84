namespace LANBEREL.OrgStructure.Module.Enums
{
    /// <summary>
    /// Вкладки формы работника - используется неявно для выбора вкладки для отображения
    /// </summary>
    internal enum WorkerTabs
    {
        /// <summary>
        /// The personal
        /// </summary>
        Personal = 1,
        /// <summary>
        /// The staff
        /// </summary>
        Staff = 2,
    }
}
