namespace LANBEREL.Talrefen.Module.Views
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Microsoft.Practices.Prism.ViewModel;

    using LANBEREL.FormInfrastructure;
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Represents attachments list view model
    /// </summary>
    public interface IAttachmentsListViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Determines which handles during of enabled edit mode
        /// </summary>
        void Configure(ICollection<IAttachment> attachments, ViewMode viewMode, System.Action<ICollection<IAttachment>> saveAttachmentsAction);

        /// <summary>
        /// Gets a value indicating whether only view mode
        /// </summary>
        bool IsOnlyView { get; }

        /// <summary>
        /// Gets a value indicating whether can add attachments
        /// </summary>
        bool CanAddAttachments { get; }

        /// <summary>
        /// Gets collection of attachments
        /// </summary>
        ObservableCollection<IAttachment> AttachmentsList { get; }

        /// <summary>
        /// Represents info user dialog request 
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Represents error dialog request 
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Represents dialog for save changes prompts
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Represents info user dialog request 
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }
    }
}
