/*
 * Extends the common FSGS tree contract with group adapters and a settable FilterText; listing
 * ICompanyConnectionInfo and IDisposable again adds nothing, since IFsgsTreeViewModel already
 * includes them.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsGroupTreeViewModel : IFsgsTreeViewModel, IWithCommandsViewModel, ICompanyConnectionInfo, IDisposable
    {
        IEnumerable<IGroupTreeViewAdapter> Groups { get; }
        string FilterText { get; set; }
    }
}
