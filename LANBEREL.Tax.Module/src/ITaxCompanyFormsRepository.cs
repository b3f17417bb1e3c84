using System.Collections;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Repository;
using LANBEREL.Utility.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.Module.Constants;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// Репозиторий для навигации по формам отчетности
    /// </summary>
    public interface ITaxCompanyFormsRepository
    {
        /// <summary>
        /// Получить ссылки на отчеты, которые можно создавать относительно компании.
        /// </summary>
        /// <param name="company">Компания.</param>
        IEnumerable<IReportingInfo> GetInfosForCreatingByCompany(ICompany company, int? year);
    }
}
