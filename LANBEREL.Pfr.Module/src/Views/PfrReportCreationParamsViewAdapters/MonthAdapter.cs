/*
 * Pairs a month number with its display description.
 */
namespace LANBEREL.Pfr.Module.Views.PfrReportCreationParamsViewAdapters
{
    public struct MonthAdapter 
    {

        public int Number { get; set; }
        public string Description { get; set; }
    }
}
