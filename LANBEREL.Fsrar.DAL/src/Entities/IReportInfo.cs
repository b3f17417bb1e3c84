/*
 * Read-only view of a document's report details: form name and code, year, quarter period and
 * version.
 */
using LANBEREL.Fsrar.DAL.Enums;
namespace LANBEREL.Fsrar.DAL.Entities
{
    public interface IReportInfo
    {
        string FormName { get;}

        int Year { get;}

        PeriodType Period { get;}

        string FormCode { get;}

        string Version { get;}
    }
}
