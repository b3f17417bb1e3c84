/*
 * A CryptographicException whose message fills Text.CertificateNotFound with the thumbprint and
 * store name; only the thumbprint is kept as a property.
 */
using System.Security.Cryptography;
using TORDALOR.Crypto.Resources;

namespace TORDALOR.Crypto
{
    public class CertificateNotFoundException : CryptographicException
    {
        public CertificateNotFoundException(string thumbprint, string storeName)
            : base(string.Format(Text.CertificateNotFound, thumbprint, storeName))
        {
            Thumbprint = thumbprint;
        }

        public string Thumbprint { get; private set; }
    }
}
