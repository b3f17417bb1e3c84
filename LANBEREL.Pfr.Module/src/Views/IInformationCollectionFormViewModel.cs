/*
 * Contract for a view model that hosts a form as a WPF UIElement in a Prism region and shows the
 * company, document name and creation date. Through IConfirmNavigationRequest it can hold back
 * navigation away from the view. It also exposes dialog requests for confirming close,
 * recalculation and sending, and for the DisabledPOPDErrorDialog case.
 */
using System;
using System.ComponentModel;
using System.Windows;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IInformationCollectionFormViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IRegionMemberLifetime
        , IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged
    {
        /// <summary>
        /// ЭФО
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// DialogRequest is typed CanCloseUserDialogRequestt, while the other dialogs here are
        /// UserDialogRequest.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ConfirmCloseDialog { get; }

        UserDialogRequest DisabledPOPDErrorDialog { get; }

        string CompanyName { get; }

        string DocumentName { get; }

        DateTime CreationDate { get; }

        bool IsNeedGoBack { get; }


        /// <summary>
        /// Отображать ли структуру в виде дерева
        /// </summary>
        bool IsShowingStructure { get; }

		/// <summary>
		/// Диалог подтверждения пересчета
		/// </summary>
		UserDialogRequest ConfirmRecalcDialog { get; }

		/// <summary>
		/// Диалог подтверждения отправки документа
		/// </summary>
		UserDialogRequest SendConfirmYesNoDialog { get; }
    }

}
