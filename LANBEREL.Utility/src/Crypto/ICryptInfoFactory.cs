using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Сведения об установленных криптопровайдерах
    /// </summary>
    public interface ICryptInfoFactory
    {
        CryptoProviderInfo GetCryptoProviderInfo(X509Certificate2 cert);

        IEnumerable<CryptoProvider> GetInstalledProviders();

        /// <summary>
        /// Версия КриптоПро CSP; null, если он не установлен
        /// </summary>
        Version GetCryptoProVersion();
    }
}
