namespace LANBEREL.Talrefen.Module.Views
{
    using System;
    using System.Windows;
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// Represents document view model
    /// </summary>
    internal interface ITalrefenDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Gets visual form of current document
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// Gets the document name
        /// </summary>
        string DocumentName { get; }

        /// <summary>
        /// Gets the date of creation of a document
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Gets a value indicating whether open tree 
        /// </summary>
        bool IsShowingStructure { get; }

        /// <summary>
        /// Gets a dialog request for closing
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Gets a confirmation dialog request
        /// </summary>
        UserDialogRequest ConfirmCloseDialog { get; }

        /// <summary>
        /// Gets an information dialog request
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Gets an error dialog request
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
    }
}
