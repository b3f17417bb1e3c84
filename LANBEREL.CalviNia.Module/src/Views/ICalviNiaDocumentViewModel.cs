/*
 * Contract for the open document view model. It exposes the report form as a UIElement, the
 * document's name and creation date, a structure flag and dialog requests, and it reports
 * can-close changes through INotifyCanCloseChanged.
 */
using System;
using System.Windows;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.CalviNia.Module.Views
{
    interface ICalviNiaDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        UIElement VisualReportForm { get; }

        String DocumentName { get; }

        DateTime CreationDate { get; }

        bool IsShowingStructure { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ConfirmCloseDialog { get; }

        UserDialogRequest InfoDialog { get; }

        UserDialogRequest ErrorDialog { get; }
    }
}
