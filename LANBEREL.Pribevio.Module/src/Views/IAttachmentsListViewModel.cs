/*
 * Contract for a closable attachments list view model with an observable attachment collection, an
 * error dialog request and a Configure method that takes the attachments.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IAttachmentsListViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        ObservableCollection<IAttachment> AttachmentsList { get; }
        UserDialogRequest ErrorDialog { get; }

        void Configure(ICollection<IAttachment> attachments);
    }
}
