/*
 * Holds a department record with its registration number, mode, time zone, contact data and a list
 * of certificate entries. Each certificate set method clears the list before adding, and
 * CertThumbprint reads the first entry.
 */
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Pfr.DAL.Entities
{
    public class PFRDepartmentEntity : BaseEntity, IPFRDepartment
    {
        protected List<IPfrDepartmentCertificate> _certificates;
        public PFRDepartmentEntity()
        {
            _certificates = new List<IPfrDepartmentCertificate>();
        }
        ~PFRDepartmentEntity()
        {
        }
        public PackageVersion PackageVersion { get; set; }
        public PFRMode PFRMode { get; set; }
        public string PFRCode
        {
            get
            {
                // Yields the first seven characters, so ABCDEFGHIJ gives ABCDEFG; null, empty or
                // shorter values give an empty string instead of making Substring throw.
                if (String.IsNullOrEmpty(RegistrationNumber) || RegistrationNumber.Length < 7)
                {
                    return String.Empty;
                }
                return RegistrationNumber.Substring(0, 7);
            }
        }
        public short? TimeZone { get; set; }
        public string Email { get; set; }
        public string RegistrationNumber { get; set; }
        public string CertThumbprint
        {
            get
            {
                // With an empty list First throws InvalidOperationException.
                return Certificates.First().CertificateThumbprint;
            }
        }
        public IEnumerable<IPfrDepartmentCertificate> Certificates
        {
            get
            {
                return _certificates;
            }
            set
            {
                _certificates = value.ToList();
            }
        }
        public void SetCertificate(X509Certificate2 certificate)
        {
            _certificates.Clear();
            var newCert = new PfrDepartmentCertEntity()
            {
                Certificate = certificate
            };
            _certificates.Add(newCert);
        }
        public void SetCertificates(IEnumerable<X509Certificate2> certificates)
        {
            _certificates.Clear();
            // Input order is kept; an empty sequence leaves no certificates, after which
            // CertThumbprint throws.
            certificates.ToList().ForEach(c =>
            {
                var newCert = new PfrDepartmentCertEntity()
                {
                    Certificate = c
                };
                _certificates.Add(newCert);
            });
        }
        public void SetCertificates(IEnumerable<string> thumbprints)
        {
            _certificates.Clear();
            thumbprints.ToList().ForEach(c =>
            {
                // Each thumbprint string becomes a PfrDepartmentCertEntityDeferred instead of an
                // entry holding a certificate object.
                var newCert = new PfrDepartmentCertEntityDeferred(c);
                
                _certificates.Add(newCert);
            });
        }
        public string Name { get; set; }
    }
}
