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
        Error,
        /// <summary>
        /// Компания не найдена на сервере.
        /// </summary>
        NotFoundInSos,
        /// <summary>
        /// Неверный сертификат.
        /// </summary>
        IncorrectCertificate,
        /// <summary>
        /// Абонент не подключен.
        /// </summary>
        AbonentNotConnected,
        /// <summary>
        /// Пустой ответ сервера.
        /// </summary>
        EmptyResponse
    }
}
