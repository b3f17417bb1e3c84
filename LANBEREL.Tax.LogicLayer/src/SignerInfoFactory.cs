/*
 * Builds a SignerInfo from the certificate found by thumbprint. The signer's name is taken from
 * the certificate subject, and its validity period is formatted as a short-date range. Returns
 * null when no certificate is found.
 */
using TORDALOR.Crypto;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Tax.LogicLayer
{
    public class SignerInfoFactory : ISignerInfoFactory
    {
        private readonly WindowsStoreCertificateLocator _sertLocator;

        public SignerInfoFactory()
        {
            _sertLocator = new WindowsStoreCertificateLocator();
        }

        public SignerInfo CreateSigner(string thumbprint, SignerRole role, byte[] procurationContent)
        {
            SignerInfo signer = null;
            var cert = _sertLocator.FindMyCert(thumbprint);
            if (cert != null)
            {
                signer = new SignerInfo(Helper.GetFioFromNameComponent(cert.Subject), role, cert.Thumbprint,
                    string.Format("{0:d} - {1:d}",cert.NotBefore, cert.NotAfter), procurationContent);

                // The certificate itself is attached as well, alongside the details copied from
                // it.
                signer.Certificate = cert;
            }
            return signer;
        }
    }
}
