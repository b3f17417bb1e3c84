namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// One processing iteration row of a fund notice: name, status, date and the error with its
    /// help link.
    /// </summary>
    public class IterationAdapter
    {
        public string Name { get; set; }

        public string Status { get; set; }

        public string Date { get; set; }

        public string ErrCode { get; set; }

        public string ErrDEscription { get; set; }

        public string ErrAction { get; set; }
    }
}
