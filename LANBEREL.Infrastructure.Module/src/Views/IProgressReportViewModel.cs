/*
 * Contract for the window that shows the progress of a report upload: its state, an optional
 * percent, a header, the current event and a paged protocol, plus a user dialog and a flag for
 * stopping the current activity.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    public interface IProgressReportViewModel : IWithCommandsViewModel, INotifyPropertyChanged, INotifyCanCloseChanged, IProgressReport, IRegionMemberLifetime, IWithDetailsReport
    {
        /// <summary>
        /// Возвращает текущее состояние окна информации о ходе выгрузки отчета
        /// </summary>
        ProgressReportState State { get; }

        /// <summary>
        /// Nullable, so an implementation can report no percent at all.
        /// </summary>
        int? ProgressPercent { get; }

        string Header { get; }

        string ProgressReportText { get; }

        string CurrentEvent { get; }

        string ProtocolText { get; }

        bool IsError { get; }

        UserDialogRequest UserDialog { get; }

        /// <summary>
        /// Settable protocol page index, paired with the read-only ProtocolPagesCount.
        /// </summary>
        int CurrentProtocolPage { get; set; }

        int ProtocolPagesCount { get; }

        bool IsCurrentActivityStopping { get; }
    }
}
