namespace LANBEREL.Infrastructure.Module.Constants
{
    /// <summary>
    /// Параметры ожидающих операций, выполняемых модулем при запуске.
    /// </summary>
    public static class ExecutableActionType
    {
        /// <summary>
        /// Перенос справочника SONO.xml в папку справочников базы.
        /// </summary>
        public const string MoveSonoDictionary = "MoveSonoDictionary";

        /// <summary>
        /// Обновление сведений о пользователях из AD.
        /// </summary>
        public const string UpdateUsersFromAD = "UpdateUsersFromAD";
    }
}
