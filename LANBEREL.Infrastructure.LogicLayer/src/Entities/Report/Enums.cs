/*
 * Declares the report styling enumerations: border styles, horizontal and vertical alignment, page
 * orientation, and whether a row is a header, data or footer row.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
    public enum BorderStyle
    {
        None,

        Solid,

        Double,

        Dashed,

        Dotted
    }

    public enum HorizontalAlignment
    {
        Left,

        Right,

        Center
    }

    public enum ReportOrientation
    {
        Portrait,

        Landscape
    }

    public enum ReportRowType
    {
        HeaderRow, DataRow, FooterRow
    }

    public enum VerticalAlignment
    {
        Top,

        Middle,

        Bottom
    }
}
