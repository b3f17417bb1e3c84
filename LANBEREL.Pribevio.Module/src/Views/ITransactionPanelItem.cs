using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Model of a panel that shows one document of an exchange transaction.
    /// </summary>
    public interface ITransactionPanelItem : IWithCommandsViewModel
    {
    }
}
