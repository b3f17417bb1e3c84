using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Repository.ProxyServicesImpl;
using LANBEREL.Client.Services.ServiceHelper;
using LANBEREL.Client.Services.ServicesImpl;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.AppDomains;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.Helpers;
using LANBEREL.Utility;
using LANBEREL.Presentation.ControlViews;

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
