/*
 * Passes detached-signature checks straight to the injected crypto service.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    /// Checks a detached signature with the program's crypto service.
    /// </summary>
    public class VerifySignService : IVerifySignService
    {
        private readonly ICryptoService _cryptoService;

        public VerifySignService(ICryptoService cryptoService)
        {
            _cryptoService = cryptoService;
        }

        /// <summary>
        /// The certificate is passed by reference, so the crypto service can set or replace it;
        /// failures surface however that service reports them.
        /// </summary>
        public void VerifySign(Stream data, Stream signature, ref X509Certificate2 signatureCert)
        {
            _cryptoService.VerifySign(data, signature, ref signatureCert);
        }
    }
}
