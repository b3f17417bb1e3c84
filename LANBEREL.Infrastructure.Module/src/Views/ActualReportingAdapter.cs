using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Ближайшая отчетность в списке актуальных событий.
    /// </summary>
    public class ActualReportingAdapter : ActualEventAdapter
    {
        public ActualReportingAdapter(DateTime date, string name, IEnumerable<ICompany> companies, string reportIdentifier, ModuleType module, string periodCode)
            : base(date, name, companies)
        {
            ReportIdentifier = reportIdentifier;
            Module = module;
            PeriodCode = periodCode;
        }

        /// <summary>
        /// Идентификатор отчета.
        /// </summary>
        public string ReportIdentifier { get; private set; }

        /// <summary>
        /// Модуль отчета.
        /// </summary>
        public ModuleType Module { get; private set; }

        /// <summary>
        /// Код периода.
        /// </summary>
        public string PeriodCode { get; private set; }
    }
}
