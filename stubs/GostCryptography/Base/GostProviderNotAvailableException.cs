// Stand-in for GostCryptography (the GOST crypto provider library): the error raised where a real
// GOST operation would need the GOST cryptographic service provider, which this build does not have.
using System.Security.Cryptography;

namespace GostCryptography.Base
{
    public class GostProviderNotAvailableException : CryptographicException
    {
        public GostProviderNotAvailableException(string operation)
            : base(string.Format("{0}: криптопровайдер ГОСТ ({1}) недоступен.", operation, GostCryptography.GostCryptoConfig.ProviderName))
        {
        }
    }
}
