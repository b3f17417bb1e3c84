namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Form, version and reporting period whose documents are requested.
    /// </summary>
    public class TaxReportingDatasRequestEventArgs
    {
        public string Knd { get; set; }

        public decimal Version { get; set; }

        public string Period { get; set; }

        public int Year { get; set; }
    }
}
