namespace LANBEREL.Infrastructure.Module.Views.Companies.Utility
{
    /// <summary>
    /// Эммеренты запущенных процессов по созданию юридического лица.
    /// </summary>
    public enum CompanyCreationType
    {
        /// <summary>
        /// Создание компании с сертификатом.
        /// </summary>
        WithCertificate,

        /// <summary>
        /// Создание компании без сертификата.
        /// </summary>
        WithoutCertificate,

        /// <summary>
        /// Создание компании вручную.
        /// </summary>
        Manualy,

        /// <summary>
        /// Синхронизация компании.
        /// </summary>
        Sync
    }
}
