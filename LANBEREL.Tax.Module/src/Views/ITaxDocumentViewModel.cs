/*
 * Contract for the view model behind a single tax document screen hosted in a Prism region.
 * Besides document details such as name, date, theme and attachment count, it exposes many dialog
 * request objects the view binds to, covering errors, rejection, closing, sending, recalculation,
 * route choice and letter opening. As an IConfirmNavigationRequest it takes part in deciding
 * whether navigation away from the document may go ahead.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.PresentationLibrary;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Module.Views.TaxDocumentViewUtility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using LANBEREL.PrintDocuments;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxDocumentViewModel: IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        UIElement VisualReportForm { get; }
        bool Viewed { get; }

        /// <summary>
        /// Three requests use the CanCloseUserDialogRequestt type, while the rest are plain
        /// UserDialogRequest objects.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest ErrorDialog { get; }
        UserDialogRequest RejectDialog { get; }
        UserDialogRequest ConfirmCloseDialog { get; }
        UserDialogRequest ContinueFormRequest { get; }
        CanCloseUserDialogRequestt UpdateSonoRequest { get; }
        CanCloseUserDialogRequestt ChooseRouteDialogRequest { get; }
        UserDialogRequest ConfirmOpenLetterDialog { get; }
        string DocumentName { get; }
        DateTime Date { get; }

        bool CanShowInventory { get; }
        /// <summary>
        /// Observable, so the bound view follows additions and removals; each adapter pairs a
        /// description with a command.
        /// </summary>
        ObservableCollection<IAdditionalActionAdapter> AdditionalActions { get; }

        UserDialogRequest ConfirmSendDialog { get; }
        UserDialogRequest ConfirmYesNoDialog { get; }
        UserDialogRequest ConfirmRecalcDialog { get; }
        UserDialogRequest SendConfirmYesNoDialog { get; }

        bool IsShowTheme { get; }
        /// <summary>
        /// The only settable member here; IsShowTheme and CanWriteTheme are separate read-only
        /// flags for showing and editing it.
        /// </summary>
        string Theme { get; set; }
        bool CanWriteTheme { get; }
        int AttachmentsCount { get; }
        bool IsShowingStructure { get; } 
    }
}
