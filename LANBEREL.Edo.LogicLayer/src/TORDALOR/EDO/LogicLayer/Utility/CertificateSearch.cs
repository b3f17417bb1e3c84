/*
 * Collects certificate lookups as store, thumbprint and role entries through chained Add calls,
 * then resolves them all at once in Certificates. Entries are resolved in the order they were
 * added, and the returned array keeps that order. The first entry whose certificate cannot be
 * found stops the whole lookup with an exception that names its thumbprint and role.
 */
namespace TORDALOR.EDO.LogicLayer.Utility {
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;
    
    using Crypto;

    using LANBEREL.Resources.Edo;
    using LANBEREL.Utility.Crypto.Extensions;
    using LANBEREL.Utility.Extensions;

    internal sealed class CertificateSearch {
        /// <summary>
        /// Holds one pending lookup; Role is used only in the not-found error message.
        /// </summary>
        private struct CertificateData {
            public readonly string Thumbprint;
            public readonly string StoreName;
            public readonly string Role;

            public CertificateData(string thumbprint, string storeName, string role) {
                Thumbprint = thumbprint;
                StoreName = storeName;
                Role = role;
            }
        }

        /// <summary>
        /// Filled by Add and read by Certificates; nothing is ever removed, so calling Certificates
        /// again repeats every lookup.
        /// </summary>
        private readonly List<CertificateData> _dataList = new List<CertificateData>();

        /// <summary>
        /// Returns the same instance so calls can be chained; duplicate entries are kept and
        /// resolved twice.
        /// </summary>
        public CertificateSearch Add(string store, string thumbprint, string role) {
            _dataList.Add(new CertificateData(thumbprint, store, role));
            return this;
        }

        /// <summary>
        /// Resolves every entry or throws, so a returned array never has a missing slot.
        /// </summary>
        public X509Certificate2[] Certificates() {
            var localCertificates = new List<X509Certificate2>();
            foreach (var data in _dataList) {
                var certificate = FindCertificate(data.Thumbprint, data.StoreName);
                // RaiseException always throws, so the Add below runs only for a found
                // certificate.
                if (certificate == null) RaiseException(Text.Context_FindCert, Text.ErrCertWithRoleNotFound.SetParams(data.Thumbprint, data.Role));
                localCertificates.Add(certificate);
            }

            return localCertificates.ToArray();
        }

        private void RaiseException(string exceptionContext, string exceptionText) {
            // The message takes the form "[context] : text".
            throw new System.Exception(string.Format("[{0}] : {1}", exceptionContext, exceptionText));
        }

        private X509Certificate2 FindCertificate(string thumbprint, string storeName) {
            // The flag is true when the store name equals "my" in any letter case, so "MY" and
            // "My" give true and "AddressBook" gives false.
            return CertificateStore.GetCertificate(thumbprint, storeName.Equals("my", System.StringComparison.InvariantCultureIgnoreCase), true);
        }

        private X509Certificate2 FindCertificate(string thumbprint) {
            try {
                return thumbprint.FindCertificate("My") ?? thumbprint.FindCertificate("AddressBook");
            }
            catch {
                return null;
            }
        }
    }
}
