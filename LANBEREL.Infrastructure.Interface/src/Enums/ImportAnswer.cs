namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Варианты ответов при импорте. 
    /// </summary>
    public enum ImportAnswer
    {
        /// <summary>
        /// Продолжить.
        /// </summary>
        Continue,
        /// <summary>
        /// Отменить.
        /// </summary>
        Cancel
    }
}
