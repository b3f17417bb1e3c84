/*
 * Translates a PFR department between the IPFRDepartment entity and PfrDepartmentDTO. Enums are
 * converted by number, and the registration number passes through PrintableStringNormalizer in
 * both directions. The incoming side sets certificates from thumbprints and never touches the
 * department's Identifier.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    public class DepartmentMapper
    {
        public void MapDepartmentToData(IPFRDepartment department, PfrDepartmentDTO data)
        {
            // Select throws on a null Certificates collection. An empty one yields an empty
            // thumbprint array.
            data.CertThumbprints = department.Certificates.Select(c => c.CertificateThumbprint).ToArray();
            data.Email = department.Email;
            data.Flags = (int?)department.PFRMode;
            data.Identifier = department.Identifier.ToString();
            data.Name = department.Name;
            data.PackageVersion = (byte) department.PackageVersion;
            data.RegistrationNumber =PrintableStringNormalizer.NormalizeStringToRussian(department.RegistrationNumber);
            data.TimeZone = department.TimeZone;
        }

        public void MapDataToDepartment(IPFRDepartment department, PfrDepartmentDTO data)
        {
            department.SetCertificates(data.CertThumbprints);
            department.Email = data.Email;
            // A null Flags value leaves the current PFRMode in place instead of resetting it.
            if (data.Flags.HasValue) department.PFRMode = (PFRMode) data.Flags.Value;
            department.Name = data.Name;
            department.PackageVersion = (Repository.Enums.PackageVersion) data.PackageVersion;
            department.RegistrationNumber = PrintableStringNormalizer.NormalizeStringToRussian(data.RegistrationNumber);
            department.TimeZone = data.TimeZone;
        }
    }
}
