/*
 * Supplies tabular data for a report: the field definitions, the data items, and the value of a
 * named field for a given item.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
    using System.Collections;

    public interface IReportSource
    {
        ReportFieldCollection GetFields();

        IEnumerable GetItems();

        object GetFieldValue(object dataItem, string fieldName);
    }
}
