/*
 * Contract for a company node in a navigation tree. SetupViewModel supplies the company and its
 * connections. The node then exposes counters by document state, a context menu, and expand and
 * selection flags. It is disposable, so its owner must dispose it when the node is removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrTreeViewModel : IViewModel, INotifyPropertyChanged, ICompanyConnectionInfo, IDisposable
    {
        /// <summary>
        /// Supplies the company and its connections, which the counters and Company property depend
        /// on.
        /// </summary>
        void SetupViewModel(ICompany company, IEnumerable<IConnection> connections);

        #region Команды

        ICommandCollection ContextMenuCommands { get; }

        #endregion

        #region Публичные свойства

        /// <summary>
        /// The counters are long values with getters only; the implementation updates them.
        /// </summary>
        long AcceptedCount { get; }

        long RejectedCount { get; }

        long Specifications { get; }

        long ProcessingCount { get; }

        long OutgoingCount { get; }

        long IncomingCount { get; }

        long DirtyCount { get; }

        long ErrorCount { get; }

        long NotProcessedCount { get; }

        long ReportsCount { get; }

        long LettersCount { get; }

        /// <summary>
        /// Callback the owner can set and the implementation can invoke to clear the visual form.
        /// </summary>
        Action ClearVisualForm { get; set; }

        /// <summary>
        /// Read-only busy flag, suitable for binding a progress indicator.
        /// </summary>
        bool IsBusy { get; }

        ICompany Company { get; }
        bool IsCompanyMode { get; set; }

        bool IsExpanded { get; set; }

        bool IsSelected { get; }
        /// <summary>
        /// Tree node state, given as a NavigationTreeNodes value.
        /// </summary>
        NavigationTreeNodes State { get; }

        #endregion
    }
}
