/*
 * Internal contract for the attachment list of an incoming document: SetMainDocument supplies the
 * document, and Attachments is the adapter sequence the view binds to.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;

namespace LANBEREL.Tax.Module.Views
{
    interface ITaxIncomingDocumentAttachmentsListViewModel : IWithCommandsViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime
    {
        IEnumerable<IAttachmentAdapter> Attachments { get; }

        void SetMainDocument(IDocument document);

    }
}
