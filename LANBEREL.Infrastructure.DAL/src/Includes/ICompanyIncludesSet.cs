using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Includes
{
    /// <summary>
    /// Интерфейс контейнера загрузчиков для организации.
    /// </summary>
    public interface ICompanyIncludesSet
    {
        /// <summary>
        /// Банковские реквизиты.
        /// </summary>
        IInclude<ICompany> LoadBankRequisites { get; }

        /// <summary>
        /// Истории работы с сертификатами ЭП.
        /// </summary>
        IInclude<ICompany> LoadCertificatesHistory { get; }
    }
}
