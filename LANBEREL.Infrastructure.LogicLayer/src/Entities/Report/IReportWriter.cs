/*
 * Writes a report into a stream provided by the caller.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
    using System.IO;

    public interface IReportWriter
    {
        void WriteReport(Report report, Stream destination);
    }
}
