using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    ///     Фабрика по созданию ICertficateChecker
    /// </summary>
    public class CertificateCheckerFactory : ICertificateCheckerFactory
    {
        /// <summary>
        ///     Получение экземпляра ICertificateChecker
        /// </summary>
        /// <value>Экземпляр</value>
        public ICertificateChecker Instance => CertificateChecker.Create();
    }
}
