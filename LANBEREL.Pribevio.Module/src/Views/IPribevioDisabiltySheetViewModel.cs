/*
 * Region-hosted view model showing a disability sheet as a WPF UIElement form; as a Prism
 * IConfirmNavigationRequest it may hold back navigation away, with a close-confirmation dialog
 * alongside.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioDisabiltySheetViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest ConfirmCloseDialog { get; }

        UIElement VisualReportForm { get; }
    }
}
