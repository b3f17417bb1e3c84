/*
 * Internal contract for a requirement's attachment list: SetRequirementDocument supplies the
 * requirement, and Attachments is an observable adapter collection the view binds to.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;
using System.Collections.ObjectModel;

namespace LANBEREL.Tax.Module.Views
{
    interface ITaxRequirementAttachmentsListViewModel : IWithCommandsViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime
    {
        ObservableCollection<IAttachmentAdapter> Attachments { get; }

        void SetRequirementDocument(IDocument requirement);
    }
}
