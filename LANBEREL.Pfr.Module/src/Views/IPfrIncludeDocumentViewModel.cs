using System;
using System.ComponentModel;
using System.Windows;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Include document view; ContinueFromRequest asks whether to start filling over when the
    /// document has already been worked on.
    /// </summary>
    public interface IPfrIncludeDocumentViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// ЭФО
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// Dialogs for closing, information and errors.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest InfoDialog { get; }

        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Диалоговое окно с запросом о заполнении с начала, если
        /// с документом проводились какие то действия
        /// </summary>
        UserDialogRequest ContinueFromRequest { get; }

        /// <summary>
        /// Header fields naming the company, the document and its creation date.
        /// </summary>
        string CompanyName { get; }

        string DocumentName { get; }

        DateTime CreationDate { get; }

        /// <summary>
        /// Отображать ли структуру в виде дерева
        /// </summary>
        bool IsShowingStructure { get; }
    }

}
