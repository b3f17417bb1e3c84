/*
 * Region view model contract for importing exchange documents. Each listed IDocumentImportAdapter
 * pairs a document with its attachments and connection. The contract takes part in Prism
 * navigation and reports whether it can close.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrExchangeImportViewModel : IViewModel, INotifyPropertyChanged, 
        IWithCommandsViewModel, INavigationAware, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Список импортируемых документов
        /// </summary>
        IEnumerable<IDocumentImportAdapter> Documents { get; }
    }

}
