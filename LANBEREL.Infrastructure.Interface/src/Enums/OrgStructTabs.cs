namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Вкладки для представления списка организационной структуры
    /// </summary>
    public enum OrgStructTabs
    {
        /// <summary>
        /// Сотрудники
        /// </summary>
        WorkerTab,
        /// <summary>
        /// Отделы
        /// </summary>
        DivisionTab
    }
}
