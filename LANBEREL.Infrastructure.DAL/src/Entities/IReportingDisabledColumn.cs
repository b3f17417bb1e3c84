/*
 * Declares a single settable Columns value for a reporting entry.
 */
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IReportingDisabledColumn
    {
        Columns Column {  get; set; }
    }
}
