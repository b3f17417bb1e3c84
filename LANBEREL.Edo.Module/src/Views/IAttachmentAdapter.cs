/*
 * Wraps an attachment for binding. It exposes the name, signature flags and cancellation state,
 * plus a user-chosen attachment type and description, and signals changes through
 * INotifyPropertyChanged.
 */
using System.ComponentModel;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Edo.Module.Views
{
    public interface IAttachmentAdapter : INotifyPropertyChanged
    {
        IAttachment Attachment { get; }
        string Name { get; }

        bool IsNotInvoice { get; }
        
        bool NeedSignature { get; set; }

        bool CanRequestSignature { get; }

        bool IsSignAccepted { get; }

        bool IsSignRejected { get; }

        bool IsSignatureRequired { get; }

        System.Collections.ObjectModel.ObservableCollection<AttachmentType> AttachmentTypes { get; }

        /// <summary>
        /// Nullable, so no attachment type may be chosen yet.
        /// </summary>
        AttachmentType? SelectedAttachmentType { get; set; }

        bool CanAddUserDescription { get; }

        string UserDescription { get; set; }

        string Comment { get; }

        CancellationState CancellationState { get; }
    }
}
