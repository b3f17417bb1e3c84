using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    /// <summary>
    /// Проверяет отсоединенную подпись документа и записывает результат в подпись (Verified).
    /// </summary>
    public class SignatureValidator
    {
        private readonly ISignature _signature;
        private readonly IDocument _document;
        private readonly bool _checkThumbprint;
        private readonly bool _buildChain;
        private readonly ICryptoService _cryptoService;

        /// <param name="signature">Подпись</param>
        /// <param name="document">Подписанный документ</param>
        /// <param name="checkThumbprint">Подпись должна быть сделана сертификатом с отпечатком подписи</param>
        /// <param name="buildChain">Проверять цепочку доверия сертификата подписи</param>
        /// <param name="cryptoService">Криптосервис</param>
        public SignatureValidator(ISignature signature, IDocument document, bool checkThumbprint, bool buildChain, ICryptoService cryptoService)
        {
            _signature = signature;
            _document = document;
            _checkThumbprint = checkThumbprint;
            _buildChain = buildChain;
            _cryptoService = cryptoService;
        }

        /// <summary>
        /// Подпись верна, если она подписывает содержимое документа, а при заданных проверках
        /// сделана сертификатом с отпечатком подписи и его цепочка строится.
        /// </summary>
        public void Check()
        {
            var verified = false;
            _document.Content.Position = 0;
            _signature.Content.Position = 0;
            try
            {
                X509Certificate2 certificate = null;
                _cryptoService.VerifySign(_document.Content, _signature.Content, ref certificate);

                verified = certificate != null
                    && (!_checkThumbprint || String.Equals(certificate.Thumbprint, _signature.CertificateThumbprint, StringComparison.OrdinalIgnoreCase));

                if (verified && _buildChain)
                {
                    using (var chain = new X509Chain())
                    {
                        verified = chain.Build(certificate);
                    }
                }
            }
            catch (CryptographicException)
            {
                verified = false;
            }
            finally
            {
                _document.Content.Position = 0;
                _signature.Content.Position = 0;
            }

            _signature.Verified = verified;
        }
    }
}
