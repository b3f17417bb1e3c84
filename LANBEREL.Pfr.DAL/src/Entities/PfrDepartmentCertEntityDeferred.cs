/*
 * Department certificate that starts from a thumbprint and looks up the certificate only when
 * Certificate is first read. Assigning a certificate keeps the thumbprint consistent with it.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Crypto.Extensions;

namespace LANBEREL.Pfr.DAL.Entities
{
    /// <summary>
    /// Сертификат отдела ПФР
    /// </summary>
    internal class PfrDepartmentCertEntityDeferred : IPfrDepartmentCertificate
    {
        private string _thumbprint;
        private X509Certificate2 _certificate;
        public PfrDepartmentCertEntityDeferred(string thumbprint)
        {
            _thumbprint = thumbprint;
        }
       

        #region IPfrDepartmentCertificate Members

        public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate
        {
            get
            {
                // With no thumbprint, no lookup runs and null is returned. If the lookup returns
                // null, the next read tries again because _certificate stays null.
                if ((null == _certificate) && !string.IsNullOrEmpty(_thumbprint))
                {
                    _certificate = _thumbprint.FindAnyCertificate();
                }
                return _certificate;
            }
            set
            {
                _certificate = value;
                // Assigning null also clears the thumbprint, so later reads do not look anything
                // up.
                _thumbprint = _certificate == null ? null : _certificate.Thumbprint;
            }
        }

        public string CertificateThumbprint
        {
            get
            {
                return _thumbprint;
            }
        }

        #endregion
    }
}
