using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Utility
{
    /// <summary>
    /// Обновлятель данных подразделений
    /// </summary>
    public interface IPfrDepartmentUpdater
    {
        /// <summary>
        /// Обновить данные подразделения с сервера
        /// </summary>
        /// <exception cref="CryptographicException">Ошибка при работе с сертификатом</exception>
        void UpdateDepartmentFromServer(IPFRDepartment localDepartment, PFRInfo serverDepartment, Func<X509Store> getStoreFunc);
    }
}
