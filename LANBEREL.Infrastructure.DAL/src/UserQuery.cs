namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Структура DTO Пользователя для использования в запросах к БД
    /// </summary>
    public struct UserQuery
    {
        /// <summary>
        /// Логин пользователя (уникально)
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Отображаемое имя пользователя
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// SecutiryIdentifier
        /// </summary>
        public string SecurityIdentifier { get; set; }

        /// <summary>
        /// GUID user`а
        /// </summary>
        public string Identifier { get; set; }
    }
}
