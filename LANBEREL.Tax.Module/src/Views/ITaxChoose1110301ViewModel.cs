/*
 * Declares a dialog view model for picking one document. Setup supplies a connection and a
 * callback taking an IDocument, while the view binds Documents and SelectedDocument.
 */
using System;
using System.Collections.ObjectModel;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxChoose1110301ViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        void Setup(IConnection connection, Action<IDocument> selectCallback);
        ObservableCollection<IDocument> Documents { get; }
        IDocument SelectedDocument { get; set; }
    }
}
