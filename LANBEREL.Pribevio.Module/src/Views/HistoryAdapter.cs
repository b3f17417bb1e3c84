namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// One row of a report's history in a fund notice.
    /// </summary>
    public class HistoryAdapter
    {
        public string ReportId { get; set; }

        public string Year { get; set; }

        public string Quarter { get; set; }

        public string Status { get; set; }

        public string Date { get; set; }
    }
}
