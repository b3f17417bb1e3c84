/*
 * Navigation-aware, disposable view model for the details of one document exchange, exposing busy
 * state, whether an exchange is set, its date and description, and per-document adapters; through
 * IRegionMemberLifetime the Prism region decides whether to keep it after navigating away.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.Module.Views.ExchangeDetails;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using System;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IExchangeDetailsViewModel : IWithCommandsViewModel, INavigationAware, IRegionMemberLifetime, IDisposable
    {
        CanCloseUserDialogRequestt DialogRequest { get; }
        bool IsBusy { get; }
        bool IsDocumentExchangeSet { get; }
        DateTime CreationDate { get; }
        string DocumentExcgangeDescription { get; }
        IEnumerable<IDocumentExchangeAdapter> DocumentExchangeAdapter { get; }
        bool IsShowSender { get; set; }
    }

}
