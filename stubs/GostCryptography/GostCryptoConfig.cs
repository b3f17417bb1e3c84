// Stand-in for GostCryptography (the GOST crypto provider library): names the provider that the
// stand-in lacks.
namespace GostCryptography
{
    public static class GostCryptoConfig
    {
        /// <summary>
        /// The cryptographic service provider that GOST signing and encryption need.
        /// </summary>
        public const string ProviderName = "GOST R 34.10-2001/34.11-94 CSP";
    }
}
