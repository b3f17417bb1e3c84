namespace LANBEREL.Pribevio.DAL.Enums
{
    using LANBEREL.Resources.Pribevio;
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Действие для справочника-истории документов
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentHistoryAction
    {
        /// <summary>
        /// Пользовательская запись
        /// </summary>
        UserNote,

        /// <summary>
        /// Отмечен как принятый
        /// </summary>
        MarkedAccepted,

        /// <summary>
        /// Отмечен как не принятый
        /// </summary>
        MarkedRejected
    }
}
