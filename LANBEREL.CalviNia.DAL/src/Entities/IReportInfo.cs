/*
 * Read-only view of a document's report form, giving its name, code and version, and its reporting
 * year and quarter.
 */
using System;
using LANBEREL.CalviNia.DAL.Enums;


namespace LANBEREL.CalviNia.DAL.Entities
{
    /// <summary>
    /// Информация об отчетном периоде документа
    /// </summary>
    public interface IReportInfo
    {
        string FormName { get; }

        int Year { get; }

        PeriodType Period { get; }

        string FormCode { get; }

        string Version { get; }
    }
}
