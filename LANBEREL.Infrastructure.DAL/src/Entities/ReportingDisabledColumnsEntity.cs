/*
 * Record naming one report column, from Columns, that is disabled.
 */
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class ReportingDisabledColumnsEntity : IReportingDisabledColumn
    {
        public Columns Column { get; set; }
    }
}
