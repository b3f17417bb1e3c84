/*
 * Contract for a document view model in a Prism region. It hosts the form as a UIElement, shows
 * the company, document name and creation date, and can hold back leaving the region through
 * IConfirmNavigationRequest. Beyond the members of IInformationCollectionFormViewModel, it adds an
 * extra command with its own visibility, header and info text.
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
    public interface IPfrDocumentViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IRegionMemberLifetime
        , IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged
    {
        /// <summary>
        /// ЭФО
        /// </summary>
        UIElement VisualReportForm { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ConfirmCloseDialog { get; }

        UserDialogRequest DisabledPOPDErrorDialog { get; }

        string CompanyName { get; }

        string DocumentName { get; }

        DateTime CreationDate { get; }

        /// <summary>
        /// ExternalCommandVisible, CommandHeader and CommandInfo are read-only, so only the view
        /// model decides whether the extra command appears and what it says.
        /// </summary>
        bool ExternalCommandVisible { get; }

        string CommandHeader { get; }

        string CommandInfo { get; }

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
