/*
 * Collects certificate lookups (store, thumbprint, role) through chained Add calls, then resolves
 * them together in Certificates. Each call to Certificates repeats every store lookup, in the
 * order the entries were added. A missing certificate stops the whole call with a
 * RepositoryException that names its thumbprint and role.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

using LANBEREL.Tax.Repository;
using LANBEREL.Utility.Extensions;

namespace TORDALOR.Tax.RepositoryXml
{
    public sealed class CertificateSearch
    {
        private readonly List<CertificateData> _dataList = new List<CertificateData>();

        public CertificateSearch Add(string store, string thumbprint, string role)
        {
            store.NotNullEmpty("store");
            // An empty thumbprint is rejected here, when the entry is added, before any store is
            // searched.
            if (thumbprint.IsNullEmpty())
                throw new Exception(Resources.ErrEmptyPackagThumbprint);

            _dataList.Add(new CertificateData(thumbprint, store, role));

            return this;
        }

        public X509Certificate2[] Certificates()
        {
            var certs = new List<X509Certificate2>();

            foreach (var cert in _dataList)
            {
                var x509 = Util.FindCertificate(cert.Thumbprint, cert.StoreName);
                // RaiseException always throws, so a null certificate never reaches the list.
                if (x509 == null)
                    Helper.RaiseException(Resources.Context_FindCert,
                        string.Format(Resources.ErrCertWithRoleNotFound, cert.Thumbprint, cert.Role), null);

                certs.Add(x509);
            }

            return certs.ToArray();
        }

        private struct CertificateData
        {
            public readonly string Thumbprint;
            public readonly string StoreName;
            public readonly string Role;

            public CertificateData(string thumbprint, string storeName, string role)
            {
                Thumbprint = thumbprint;
                StoreName = storeName;
                Role = role;
            }
        }
    }
}
