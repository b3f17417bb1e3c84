namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Status text of one connection shown after a check.
    /// </summary>
    public class ConnectionStatusAdapter
    {
        public string RegNumber { get; set; }

        public string Description { get; set; }
    }
}
