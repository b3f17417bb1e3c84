using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Сервис LANBEREL.Client.CertStore.
    /// </summary>
    public interface ICertificateStoreService
    {
        #region Public methods

        /// <summary>
        /// Получение перечня сертификатов в хранилище.
        /// </summary>
        /// <param name="storeName">Название хранилища.</param>
        /// <param name="PrivateKeyRequired">Требуется наличие закрытого ключа.</param>
        /// <returns>Перечень сертификатов.</returns>
        IEnumerable<X509Certificate2> LoadFromStore(StoreName storeName, bool PrivateKeyRequired, bool ValidCertificates);

        /// <summary>
        /// Получение перечня сертификатов в хранилище по признакам.
        /// </summary>
        /// <param name="storeName">Название хранилища.</param>
        /// <param name="PrivateKeyRequired">Наличие закрытого ключа.</param>
        /// <param name="UsingIssuerSerials">Наличие указанных IssuerSerials.</param>
        /// <param name="ExceptCertificates">Исключение определенных сертификатов.
        /// Метод ищет по IssuerSerials.</param>
        /// <param name="PublicKeyOid">Наличие определенного алгоритма ключа.</param>
        /// <returns>Перечень сертификатов.</returns>
        IEnumerable<X509Certificate2> LoadFromStore(StoreName storeName,
            bool PrivateKeyRequired,
            IEnumerable<X509IssuerSerial> UsingIssuerSerials,
            IEnumerable<X509Certificate2> ExceptCertificates,
            Oid PublicKeyOid);

        #endregion
    }
}
