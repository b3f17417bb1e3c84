/*
 * Declares what a view model must expose to display one included document part: its rendered
 * report form, company name, document name and creation date, plus the dialog requests for info,
 * errors, export confirmation and close confirmation.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.ComponentModel;
using System.Windows;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Shows one included part of a document; Configure must be called before the view is used.
    /// </summary>
    public interface ITaxIncludeDocumentViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        UIElement VisualReportForm { get; }
        /// <summary>
        /// This is the only request here of the CanClose type; the other dialog requests are plain
        /// user dialog requests.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest InfoDialog { get; }
        UserDialogRequest ErrorDialog { get; }
        UserDialogRequest ConfirmExportDialog { get; }
        UserDialogRequest ConfirmCloseDialog { get; }
        string CompanyName { get; }
        string DocumentName { get; }
        DateTime CreationDate { get; }
        bool IsShowingStructure { get; }

        void Configure(AddPartDocumentEventArg arg);
    }
}
