/*
 * Read-only view of a document's report metadata: form name and code, year, period and version.
 */
using System;
using LANBEREL.Talrefen.DAL.Enums;

namespace LANBEREL.Talrefen.DAL.Entities
{
    public interface IReportInfo
    {
        string FormName { get; }

        int Year { get; }

        PeriodType Period { get; }

        string FormCode { get; }

        string Version { get; }
    }
}
