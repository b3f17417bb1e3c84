namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Статусы импорта организации.
    /// </summary>
    public enum ImportCompanyStatus
    {
        /// <summary>
        /// Успех.
        /// </summary>
        Success,
        /// <summary>
        /// Нет компании для импорта.
        /// </summary>
        NoCompanyForImport,
        /// <summary>
        /// Ошибка.
        /// </summary>
        Error
    }
}
