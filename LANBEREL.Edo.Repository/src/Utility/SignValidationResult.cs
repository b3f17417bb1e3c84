using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.Utility
{
    /// <summary>
    /// Результат проверки подписи файла: сертификат подписанта или список ошибок.
    /// </summary>
    public class SignValidationResult
    {
        private readonly string[] _errors;

        /// <summary>
        /// Подпись верна, подписана сертификатом <paramref name="signCert"/>.
        /// </summary>
        public SignValidationResult(X509Certificate2 signCert)
        {
            SignCert = signCert;
            _errors = new string[0];
        }

        /// <summary>
        /// Подпись не прошла проверку.
        /// </summary>
        public SignValidationResult(IEnumerable<string> errors)
        {
            _errors = (errors ?? Enumerable.Empty<string>()).ToArray();
        }

        /// <summary>
        /// Сертификат подписанта (null, если проверка не удалась).
        /// </summary>
        public X509Certificate2 SignCert { get; private set; }

        /// <summary>
        /// Ошибки проверки.
        /// </summary>
        public IEnumerable<string> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Ошибок нет — Success, иначе Error.
        /// </summary>
        public SignatureValidationResult Status
        {
            get { return _errors.Length == 0 ? SignatureValidationResult.Success : SignatureValidationResult.Error; }
        }
    }
}
