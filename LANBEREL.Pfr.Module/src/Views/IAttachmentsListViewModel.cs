/*
 * Read-only contract for a dialog view model that lists attachment documents, exposes commands,
 * and reports property changes and whether the dialog can close.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Pfr.DAL.Entities;
using System.Collections.Generic;
using LANBEREL.Utility.Interactions;
using System.ComponentModel;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IAttachmentsListViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Список вложений
        /// </summary>
        IEnumerable<IDocument> AttachmentsList { get; }
    }

}
