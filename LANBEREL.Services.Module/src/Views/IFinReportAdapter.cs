using System;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Services.Module.Enums;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Adapter over a financial statement that exposes editable display fields.
    /// </summary>
    public interface IFinReportAdapter
    {
        ReportFormatType FormatType { get; set; }
        DateTime CreationDate { get; set; }
        ReportStatus Status { get; set; }
        int Year { get; set; }

        /// <summary>
        /// Returns the wrapped IFinancialStatement.
        /// </summary>
        IFinancialStatement GetAdaptedItem();
    }
}
