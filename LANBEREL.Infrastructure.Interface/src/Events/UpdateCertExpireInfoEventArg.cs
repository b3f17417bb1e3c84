using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события обновления информации об истечении срока действия сертификатов
    /// </summary>
    public class UpdateCertExpireInfoEventArg
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="expiryInfo">Информация об истечении срока действия</param>
        /// <param name="companies">Набор организаций</param>
        public UpdateCertExpireInfoEventArg(CertExpiryXml expiryInfo, IEnumerable<ICompany> companies)
        {
            // Both values are stored as given. Companies is not copied, so later changes to the
            // source sequence show through here.
            ExpiryInfo = expiryInfo;
            Companies = companies;
        }

        /// <summary>
        /// Информация об истечении срока действия
        /// </summary>
        public CertExpiryXml ExpiryInfo { get; private set; }

        /// <summary>
        /// Набор организаций
        /// </summary>
        public IEnumerable<ICompany> Companies { get; private set; }
    }
}
