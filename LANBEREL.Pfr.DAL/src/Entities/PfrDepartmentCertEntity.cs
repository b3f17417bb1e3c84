/*
 * Holds an already loaded certificate and derives its thumbprint from it on each read, with no
 * caching.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
    /// <summary>
    /// Сертификат отдела ПФР
    /// </summary>
    public class PfrDepartmentCertEntity : IPfrDepartmentCertificate
    {
        public PfrDepartmentCertEntity()
        {

        }

        #region IPfrDepartmentCertificate Members

        public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate
        {
            get;
            set;
        }

        public string CertificateThumbprint
        {
            // Certificate must be set first; while it is null this throws NullReferenceException.
            get { return this.Certificate.Thumbprint; }
        }

        #endregion
    }
}
