/*
 * Delayed-busy view model contract exposing connection sync adapters and a flag for showing sync
 * information.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsCompanySyncViewModel : IDelayBusyViewModel
    {
        IEnumerable<ConnectionSyncAdapter> Connections { get; }
        bool IsShowSyncInfo { get; }
    }
}
