/*
 * Contract for a region-hosted report document view: a WPF element showing the report, its name
 * and version, busy state and close dialog requests.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Windows;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime
    {
        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ConfirmCloseDialog { get; }

        FrameworkElement VisualReportForm { get; }

        string ReportName { get; }

        bool IsBusy { get; }

        string Version { get; }
    }
}
