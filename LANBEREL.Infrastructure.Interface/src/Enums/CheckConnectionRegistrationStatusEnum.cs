namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Статус совпадения абонентов на сервере и локально
    /// </summary>
    public enum CheckConnectionRegistrationStatusEnum
    {
        /// <summary>
        /// На сервере отсутствует абонент
        /// </summary>
        NoAbonentOnServer = 0,
        /// <summary>
        /// Абонент присутствует и совпадает 
        /// </summary>
        HaveTheSameAbonent,
        /// <summary>
        /// Абонент присутствует, но не совпадает 
        /// </summary>
        HaveWithDifferencesAbonent,
        /// <summary>
        /// Абонент присутствует, но имеет другой сертификат
        /// </summary>
        HaveAbonentWithDifferentCertificate,
        /// <summary>
        /// На сервере присутствует более одного абонента с таким идентификатором
        /// </summary>
        HaveMoreThenOneAbonent,
        /// <summary>
        /// Ошибка
        /// </summary>
        Error
    }
}
