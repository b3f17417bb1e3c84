/*
 * Internal region view model contract that lists exchange attachments as ExchangeAttachmentAdapter
 * items. It has an error dialog request and reports whether it can close.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    internal interface IPfrExchangeAttachmentsListViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel
        , INotifyCanCloseChanged, IRegionMemberLifetime
    {
        IEnumerable<ExchangeAttachmentAdapter> Attachments { get; }
        UserDialogRequest ErrorDialog { get; } 
    }
}
