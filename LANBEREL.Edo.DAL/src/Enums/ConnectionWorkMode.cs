namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Режим работы абонентского ящика
    /// </summary>
    public enum ConnectionWorkMode
    {
        /// <summary>
        /// Функциональность документооборота упрощена
        /// </summary>
        Limited,

        /// <summary>
        /// Функциональность документооборота полная
        /// </summary>
        Full,

        PingError = 2
    }
}
