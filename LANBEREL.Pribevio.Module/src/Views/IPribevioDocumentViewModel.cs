using System;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     ViewModel documentation
    /// </summary>
    public interface IPribevioDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        ///     Gets request to close the view
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        ///     Gets user confirmation request to close document view
        /// </summary>
        UserDialogRequest ConfirmCloseDialog { get; }

        /// <summary>
        ///     Gets confirmation request to recalculate document
        /// </summary>
        UserDialogRequest ConfirmRecalcDialog { get; }

        /// <summary>
        ///     User confirmation request
        /// </summary>
        UserDialogRequest SendConfirmYesNoDialog { get; }

        /// <summary>
        ///     Gets visual presentation of form
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        ///     Gets company name
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        ///     Gets document name
        /// </summary>
        string DocumentName { get; }

        /// <summary>
        ///     Gets creation date of document
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        ///     Gets a value indicating whether document showing document's structure
        /// </summary>
        bool IsShowingStructure { get; }

        /// <summary>
        ///     Get count of attachments of the  document
        /// </summary>
        int AttachmentsCount { get; }

        /// <summary>
        ///     Gets a value indicating whether can create new answer for this document
        /// </summary>
        bool CanCreateAnswer { get; }
    }
}
