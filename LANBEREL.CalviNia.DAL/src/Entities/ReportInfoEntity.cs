/*
 * Settable implementation of IReportInfo; DocumentEntity.SetReportInfo fills it through an object
 * initializer and exposes it as the read-only interface.
 */
using System;
using LANBEREL.CalviNia.DAL.Enums;


namespace LANBEREL.CalviNia.DAL.Entities
{
    class ReportInfoEntity : IReportInfo
    {
        public string FormName { get; set; }

        public int Year { get; set; }

        public PeriodType Period { get; set; }

        public string FormCode { get; set; }

        public string Version { get; set; }
    }
}
