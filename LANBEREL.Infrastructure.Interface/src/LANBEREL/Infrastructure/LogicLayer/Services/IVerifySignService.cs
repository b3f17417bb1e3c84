using System.IO;
using System.Security.Cryptography.X509Certificates;
namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    /// Сервис проверяющий подпись документов в формате PKCS#7
    /// </summary>
    public interface IVerifySignService
    {
        /// <summary>
        /// Проверяет подпись формата PKCS#7
        /// </summary>
        /// <param name="data">данные</param>
        /// <param name="signature">подпись</param>
        /// <param name="signatureCert">Сертификат, соответствующий подписи или null если сертификат не найден</param>
        void VerifySign(Stream data, Stream signature, ref X509Certificate2 signatureCert);
    }
}
