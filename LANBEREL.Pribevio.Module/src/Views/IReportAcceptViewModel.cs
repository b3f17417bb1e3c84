namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Model of the report acceptance results panel.
    /// </summary>
    public interface IReportAcceptViewModel : ITransactionPanelItem
    {
    }
}
