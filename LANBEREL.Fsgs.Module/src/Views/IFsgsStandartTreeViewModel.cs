/*
 * Extends the common tree contract with per-category exchange counters and a context menu command
 * collection.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsStandartTreeViewModel : IFsgsTreeViewModel, IWithCommandsViewModel, ICompanyConnectionInfo, IDisposable
    {
        /// <summary>
        /// Counters are long values with getters only, so binding code can read them but never
        /// write them.
        /// </summary>
        long AcceptedCount { get; }
        long RejectedCount { get; }
        long ProcessingCount { get; }
        long OutgoingCount { get; }
        long IncomingCount { get; }
        long DirtyCount { get; }
        long ErrorCount { get; }
        long NotProcessedCount { get; }
        long ReportsCount { get; }
        long LettersCount { get; }

        ICommandCollection ContextMenuCommands { get; }
    }
}
