namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Тип проверки почты
    /// </summary>
    public enum CheckMailMode
    {
        /// <summary>
        /// Получить только заголовки
        /// </summary>
        CheckExisting,

        /// <summary>
        /// Получить только количество
        /// </summary>
        CheckCount
    }
}
