using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события показа параметров отчетности
    /// </summary>
    public class ShowReportingSettingsEventArg
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="taxParams">Налоговые параметры</param>
        /// <param name="company">Компания</param>
        /// <param name="workMode">Режим работы</param>
        public ShowReportingSettingsEventArg(ITaxParams taxParams, ICompany company, WorkMode workMode)
        {
            // Subscribers can add to ReportingSettings but never replace it, so every handler
            // fills the same collection that the caller reads back after publishing.
            TaxParams = taxParams;
            Company = company;
            WorkMode = workMode;
            // Starts empty rather than null, so handlers may call Add without checking first, and
            // a caller that gets no answer sees zero items.
            ReportingSettings = new List<IReportingSettings>();
        }

        /// <summary>
        /// Налоговые параметры
        /// </summary>
        public ITaxParams TaxParams { get; private set; }

        /// <summary>
        /// Компания
        /// </summary>
        public ICompany Company { get; private set; }

        /// <summary>
        /// Режим работы
        /// </summary>
        public WorkMode WorkMode { get; private set; }

        /// <summary>
        /// Напраление отчетности
        /// </summary>
        public ICollection<IReportingSettings> ReportingSettings { get; private set; }
    }

}
