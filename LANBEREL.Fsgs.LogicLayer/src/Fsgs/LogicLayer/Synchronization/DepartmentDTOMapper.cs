/*
 * Copies department fields between the local IDepartment entity and the DepartmentDTO of the sync
 * service, in both directions. GetDTO builds a fresh DTO through MapDepartmentToInfo, while
 * MapInfoToDepartment writes an incoming DTO onto an existing entity and leaves its Identifier
 * untouched. Certificates travel only as thumbprint strings and are looked up again on the way in.
 */
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Utility.Crypto.Extensions;
using System.Linq;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс мапирования полей DTO и сущности
    /// </summary>
    internal class DepartmentDTOMapper
    {
        /// <summary>
        /// Устанавливает свойства DTO объекта значениями локального объекта
        /// </summary>
        public void MapDepartmentToInfo(IDepartment department, DepartmentDTO info)
        {
            // Only thumbprints are sent, in the order of the department's certificate collection,
            // and ToArray takes a snapshot of them.
            info.CertificatesThumbprints = department.Certificates.Select(c => c.Certificate.Thumbprint).ToArray();
            info.Email = department.Email;
            info.Identifier = department.Identifier.ToString();
            info.Name = department.Name;
            info.PackageVersion = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.PackageVersion)department.PackageVersion;
            info.RegNumber = department.RegNumber;
            info.TimeZone = department.TimeZone;
            info.WorkMode = department.WorkMode;
        }

        /// <summary>
        /// Устанавливает свойства локального объекта значениями DTO объекта
        /// </summary>
        public void MapInfoToDepartment(IDepartment department, DepartmentDTO info)
        {
            // Clearing first makes the DTO's thumbprints replace the local set rather than add to
            // it. A thumbprint with no certificate found is skipped, so the local list can end up
            // shorter than the DTO's, and an empty list leaves no certificates at all.
            department.ClearCertificates();
            foreach (string thumbprint in info.CertificatesThumbprints)
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = thumbprint.FindAnyCertificate();
                if (cert != null)
                {
                    department.AddCertificate(cert);
                }
            }
            department.Email = info.Email;
            department.Name = info.Name;
            department.PackageVersion = (LANBEREL.Fsgs.DAL.Enums.PackageVersion)info.PackageVersion;
            department.RegNumber = info.RegNumber;
            department.TimeZone = info.TimeZone;
            department.WorkMode = info.WorkMode;
        }

        /// <summary>
        /// Обогащение DTO объекта из локального объекта
        /// </summary>
        public DepartmentDTO GetDTO(IDepartment local)
        {
            var dto = new DepartmentDTO();
            MapDepartmentToInfo(local, dto);
            return dto;
        }
    }
}
