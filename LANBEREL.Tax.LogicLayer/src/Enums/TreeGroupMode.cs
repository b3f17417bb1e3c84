/*
 * Tree grouping modes with fixed explicit values, 0 meaning no grouping.
 */
namespace LANBEREL.Tax.LogicLayer.Enums
{
    public enum TreeGroupMode
    {
        None = 0,

        ByRegion = 1,

        ByRoutes = 2,

        ByIfns = 3,

        ByRoutesAndDocMonth = 4,

        ByRoutesAndTaxReportingPeriod = 5
    }
}
