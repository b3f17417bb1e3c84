using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс информации о следующем отчете
    /// </summary>
    public interface INextReportingInfo
    {
        #region Public properties

        /// <summary>
        /// Идентификатор отчета
        /// </summary>
        string ReportIdentifier { get; }

        /// <summary>
        /// Имя документа для отображения
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Типы плательщиков, для которых доступен отчет 
        /// </summary>
        IEnumerable<TaxpayerTypeEnum> Types { get; }

        /// <summary>
        /// Системы налогообложения, для которых доступен отчет
        /// </summary>
        IEnumerable<TaxationSystemEnum> TaxSystems { get; }

        /// <summary>
        /// Другие системы налогообложения, для которых доступен отчет 
        /// </summary>
        IEnumerable<OtherTaxesEnum> OtherTaxes { get; }

        /// <summary>
        /// Дата предоставления отчета
        /// </summary>
        DateTime NextDate { get; }

        /// <summary>
        /// КОД ТОЧНОГО ОТЧЕТНОГО ПЕРИОДА.
        /// </summary>
        string PeriodCode { get; }
    
        /// <summary>
        /// Дата прошлого отчетного періода
        /// </summary>
        DateTime PreviousReportingDate { get; }
        
        /// <summary>
        /// Список компаний для которых нужно выполнить документ
        /// </summary>
        List<ICompany> CompaniesNeedReport { get; }

        /// <summary>
        /// Модуль к которому принадлежат отчет (компонент)
        /// </summary>
        ModuleType Module { get; }

        #endregion
    }
}
