/*
 * Maps PFR departments between business objects and LINQ to SQL rows, including their certificate
 * thumbprints, which live in a separate child table. Reading hands the stored thumbprints to the
 * business entity. Writing reconciles the child rows with the business list by thumbprint: rows no
 * longer listed are queued for deletion, and new thumbprints get new rows.
 */
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Content.Mappers
{
    internal class PFRDepartmentMapper : LinqToSqlMapper<IPFRDepartment, PFRDepartment, PfrDataContext>
    {
        public PFRDepartmentMapper(PfrDataContext context)
            : base(context)
        {

        }

        public override void MapBusinesToStorage(IPFRDepartment bEntity, PFRDepartment sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Name = bEntity.Name;
            sEntity.Email = bEntity.Email;
            // PFRMode is stored in the nullable Flags column, and on read a null column becomes
            // mode 0.
            sEntity.Flags = (int)bEntity.PFRMode;
            // PackageVersion is kept as a byte and cast back to the enum on read.
            sEntity.PackageVersion = (byte)bEntity.PackageVersion;
            sEntity.TimeZone = bEntity.TimeZone;
            sEntity.RegistrationNumber = bEntity.RegistrationNumber;

            MapCertificatesToStorage(sEntity, bEntity);
        }

        public override void MapStorageToBusines(PFRDepartment sEntity, IPFRDepartment bEntity)
        {
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            bEntity.Name = sEntity.Name;
            bEntity.Email = sEntity.Email;
            bEntity.PFRMode = (PFRMode)(sEntity.Flags.HasValue ? sEntity.Flags.Value : 0);
            bEntity.PackageVersion = (Repository.Enums.PackageVersion)sEntity.PackageVersion;
            bEntity.TimeZone = sEntity.TimeZone;
            bEntity.RegistrationNumber = sEntity.RegistrationNumber;

            MapCertificatesToBusines(sEntity, bEntity);
        }

        public override IPFRDepartment MapStorageToBusines(PFRDepartment sEntity)
        {
            var department = new PFRDepartmentEntity();
            MapStorageToBusines(sEntity, department);
            return department;
        }

        private void MapCertificatesToStorage(PFRDepartment sEntity, IPFRDepartment bEntity)
        {
            // Example: with stored thumbprints {A, B} and business thumbprints {B, C}, A is queued
            // for deletion, B is found and kept, and C gets a new row.
            var bCertsThumbprints = bEntity.Certificates.Select(c => c.CertificateThumbprint).ToList();
            var deletedCertificates = sEntity.PFRDepartmentCertificates.Where(c => !bCertsThumbprints.Contains(c.CertThumbprint)).ToList();
            // The deletion takes effect only when the data context submits its changes.
            DataContext.PFRDepartmentCertificates.DeleteAllOnSubmit(deletedCertificates);

            foreach (var cert in bEntity.Certificates)
            {
                var certificate = sEntity.PFRDepartmentCertificates.FirstOrDefault(c => c.CertThumbprint == cert.CertificateThumbprint);
                if (certificate.IsNull())
                {
                    // The new row is linked to its department through the PFRDepartment reference
                    // and is not inserted into any table directly here.
                    certificate = new PFRDepartmentCertificate()
                                  {
                                      PFRDepartment = sEntity

                                  };
                }
                certificate.CertThumbprint = cert.CertificateThumbprint;
            }
        }

        private void MapCertificatesToBusines(PFRDepartment sEntity, IPFRDepartment bEntity)
        {
            // Passes the stored thumbprints to SetCertificates as a lazy sequence.
            bEntity.SetCertificates(sEntity.PFRDepartmentCertificates.Select(d => d.CertThumbprint));
        }
    }
}
