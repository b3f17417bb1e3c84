/*
 * Contract for a navigable exchange details view model: Prism calls its INavigationAware methods
 * on arrival and departure, and IDisposable lets the owner release it.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsExchangeDetailsViewModel : IWithCommandsViewModel, INavigationAware, IRegionMemberLifetime, IDisposable
    {
        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ConfirmYesNoDialog { get; }

        bool IsBusy { get; }

        DateTime CreationDate { get; }
        string DocumentExcgangeDescription { get; }

        /// <summary>
        /// Sequence of document exchange adapters, despite the singular property name.
        /// </summary>
        IEnumerable<IFsgsDocumentExchangeAdapter> FsgsDocumentExchangeAdapter { get; }

        bool IsShowSender { get; set; }
    }
}
