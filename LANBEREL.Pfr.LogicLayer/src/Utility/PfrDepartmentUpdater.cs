using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.InfoServiceProxy.InfoService;

namespace LANBEREL.Pfr.LogicLayer.Utility
{
    /// <summary>
    /// Обновитель ПФР
    /// </summary>
    public class PfrDepartmentUpdater : IPfrDepartmentUpdater
    {
        public PfrDepartmentUpdater()
        {
    
        }

        /// <summary>
        /// Обновление полей подразделения ПФР и его сертификатов данными с сервера
        /// (отсутствующие в хранилище сертификаты добавляются в него)
        /// </summary>
        /// <param name="localDepartment">Локальное подразделение ПФР</param>
        /// <param name="serverDepartment">Данные подразделения ПФР с сервера</param>
        /// <param name="getStoreFunc">Функция получения хранилища сертификатов</param>
        public void UpdateDepartmentFromServer(IPFRDepartment localDepartment, PFRInfo serverDepartment, System.Func<X509Store> getStoreFunc)
        {
            // The server registration number is stored as the local department name.
            localDepartment.Name = serverDepartment.RegNumber;
            localDepartment.Email = serverDepartment.Email;
            // A direct cast: the server's number must match a PackageVersion member, and nothing
            // here checks the range.
            localDepartment.PackageVersion = (PackageVersion)serverDepartment.PackageVersion;
            // A department refreshed from the server is always switched to Production mode.
            localDepartment.PFRMode = PFRMode.Normal;
            localDepartment.TimeZone = serverDepartment.TimeZone;

            // A null certificate list clears the local certificates with an empty array rather
            // than keeping the old ones.
            if( serverDepartment.Certificates != null )
                localDepartment.SetCertificates(serverDepartment.Certificates.Select(c =>
                    {
                        var certificate = new X509Certificate2(c);
                        X509Store store = getStoreFunc();
                        // The thumbprint lookup keeps duplicates out of the store. Select is lazy,
                        // so store additions happen only when SetCertificates enumerates the
                        // sequence.
                        if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0)
                            store.Add(certificate);
                        return certificate;
                    }));
            else 
                localDepartment.SetCertificates(new X509Certificate2[]{});
        }
    }
}
