namespace LANBEREL.Talrefen.Module.Views
{
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Represents document's details view model
    /// </summary>
    public interface ITalrefenDocumentDetailsViewModel : IWithCommandsViewModel
    {
        /// <summary>
        /// Sets the document
        /// </summary>
        /// <param name="document"> The document </param>
        void SetDocument(IDocument document);

        /// <summary>
        /// Gets a dialog request for closing
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Gets a confirmation dialog request
        /// </summary>
        UserDialogRequest ConfirmSendDialog { get; }

        /// <summary>
        /// Gets an information dialog request
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Gets an error dialog request
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Gets a confirmation dialog request
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }
    }
}
