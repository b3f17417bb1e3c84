using System;
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.Repository.Infrastructure
{
    /// <summary>
    /// Информация об отчёте
    /// </summary>
    public class ReportInfo
    {
        /// <summary>
        /// Наименование формы отчета.
        /// </summary>
        public string FormName { get; set; }

        /// <summary>
        /// Идентификатор формы отчета.
        /// </summary>
        public string FormIdentifier { get; set; }

        /// <summary>
        /// Год, за который представляется отчет.
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// Тип периода отчетности.
        /// </summary>
        public ReportPeriodType? PeriodType { get; set; }

        /// <summary>
        /// Номер периода.
        /// </summary>
        public string PeriodNumber { get; set; }

        /// <summary>
        /// Номер отчета.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Тип отчёта
        /// </summary>
        public ReportType Type { get; set; }
    }
}
