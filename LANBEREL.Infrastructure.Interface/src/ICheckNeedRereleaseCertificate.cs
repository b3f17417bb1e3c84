using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Интерфейс проверки сертификата на необходимость перевыпуска
    /// </summary>
    public interface ICheckNeedRereleaseCertificate
    {
        /// <summary>
        /// Можно ли подписать/проверить сертификатом
        /// </summary>
        bool CanSign(X509Certificate2 cert);

        /// <summary>
        /// Метод для вывода информационного сообщения перевыпуске сертификата
        /// </summary>
        /// <param name="companiesName">Список названий компаний, для которых вывести сообщение о необходимости перевыпуска</param>
        void ShowCompaniesForRereleaseCert(List<string> companiesName);
    }
}
