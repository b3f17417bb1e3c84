namespace LANBEREL.Tax.Repository.Enums
{
    /// <summary>
    /// Режим почтового обмена, для которого создаётся клиент.
    /// </summary>
    public enum MailExchangeMode
    {
        /// <summary>
        /// Получение сообщений.
        /// </summary>
        Receive,

        /// <summary>
        /// Отправка через резервный канал.
        /// </summary>
        Backup,

        /// <summary>
        /// Обмен в отказоустойчивом режиме.
        /// </summary>
        FailSafe
    }
}
