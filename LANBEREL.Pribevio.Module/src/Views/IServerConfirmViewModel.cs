namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Model of the server receipt confirmation panel.
    /// </summary>
    public interface IServerConfirmViewModel : ITransactionPanelItem
    {
    }
}
