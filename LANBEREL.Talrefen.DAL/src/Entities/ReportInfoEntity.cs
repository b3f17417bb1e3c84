/*
 * Settable implementation of IReportInfo; it is internal, so outside code sees it only through the
 * read-only interface.
 */
using System;
using LANBEREL.Talrefen.DAL.Enums;

namespace LANBEREL.Talrefen.DAL.Entities
{
    class ReportInfoEntity:IReportInfo
    {
        public string FormName { get; set; }
        public int Year { get; set; }
        public PeriodType Period { get; set; }
        public string FormCode { get; set; }
        public string Version { get; set; }
    }
}
