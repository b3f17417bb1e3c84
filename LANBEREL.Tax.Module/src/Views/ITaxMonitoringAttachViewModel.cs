/*
 * Two contracts for attaching files to a tax monitoring document. The view model holds an
 * observable list of attachment adapters, the document name inside a UI value container, an error
 * dialog request and a read-only Knd string, and signals changes in whether it may close. Each
 * adapter pairs a display name with the attachment it wraps.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PresentationLibrary;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxMonitoringAttachViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        ObservableCollection<ITaxMonitoringAttachAdapter> AttachmentFiles { get; }
        /// <summary>
        /// Wrapped in IUIValueContainer rather than exposed as a plain string like the other text
        /// members here.
        /// </summary>
        IUIValueContainer<string> DocumentName { get; }
        UserDialogRequest ErrorDialog { get; }
        string Knd { get; }
    }

    public interface ITaxMonitoringAttachAdapter
    {
        string Name { get; }
        IAttachment AttachmentFile { get; }
    }
}
