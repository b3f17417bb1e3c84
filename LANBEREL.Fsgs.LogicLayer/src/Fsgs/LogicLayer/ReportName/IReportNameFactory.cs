/*
 * Builds a report name string from a connection, a statistical report and its IMetaForm.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;

namespace LANBEREL.Fsgs.LogicLayer.ReportName
{
    public interface IReportNameFactory
    {
        string GetReportName(IConnection conn, IStatisticalReport report, IMetaForm metaForm);
    }
}
