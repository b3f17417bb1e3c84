/*
 * Declares the view model for an exchange document view: read-only form text and signing busy
 * flag, plus a settable signature file name, signer role and validity flag.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Tax.Module.Views
{
    using LANBEREL.Tax.DAL.Enums;

    public interface IExchangeDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string TextForm { get; }
        string SignaturFileName { get; set; }
        SignerRole Signer { get; set; }
        bool SignValid { get; set; }
        bool IsSignBusy { get; }
    }
}
