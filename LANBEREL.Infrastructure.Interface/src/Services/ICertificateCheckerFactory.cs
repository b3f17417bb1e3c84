namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Интерфейс фабрики проверяющего.
    /// </summary>
    public interface ICertificateCheckerFactory
    {
        #region Public properties

        /// <summary>
        /// Проверяющий сертификатов.
        /// </summary>
        ICertificateChecker Instance { get; }

        #endregion
    }
}
