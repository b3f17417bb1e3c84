using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.Infrastructure.DAL;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Активность получения параметров компании.
    /// </summary>
    public interface IGetCompanyParametersActivity : IActivity
    {
        /// <summary>
        /// Компания, по которой будем запрашивать параметры.
        /// </summary>
        ICompany Company { get; set; }

        /// <summary>
        /// Список параметров, которые нам удалось получить из мастера импорта.
        /// </summary>
        IDictionary<string, string> AdditionalParams { get; set; }

        /// <summary>
        /// Какой части модуля принадлежит компания.
        /// </summary>
        CompositCompanyAndModulEventArgs CompositCompanyAndModul { get; set; }

        /// <summary>
        /// Данные по компании из CRM
        /// </summary>
        CompanyData CompanyDataFromCRM { get; set; }
    }
}
