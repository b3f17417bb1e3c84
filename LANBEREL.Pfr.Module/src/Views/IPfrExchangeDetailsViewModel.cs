/*
 * Region view model contract for the details of a document exchange. It shows a description and
 * creation date, lists IPfrDocumentExchangeAdapter items, and takes part in Prism navigation. It
 * also implements IDisposable, so its owner must dispose it when done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Views.PfrExchange.PfrExchangeDetailsView;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrExchangeDetailsViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, 
        INavigationAware, IRegionMemberLifetime,IDisposable
    {
        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest ConfirmYesNoDialog { get; }
        bool IsBusy { get; }

        DateTime CreationDate { get; }

        string DocumentExcgangeDescription { get; }

        /// <summary>
        /// Отображать ли адаптер отправителя
        /// </summary>
        bool IsShowSender { get; set; }

        IEnumerable<IPfrDocumentExchangeAdapter> PfrDocumentExchangeAdapter { get; }
    }
}
