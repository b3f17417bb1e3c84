namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Состояние сертификатов ЭП.
    /// </summary>
    public enum CertificateStatus
    {
        /// <summary>
        /// Действителен.
        /// </summary>
        Valid = 0,

        /// <summary>
        /// Истекающий.
        /// </summary>
        Expiring = 1,

        /// <summary>
        /// Просроченный.
        /// </summary>
        Expired = 2,

        /// <summary>
        /// Сертификат отсутствует.
        /// </summary>
        NoCertificate = 3
    }
}
