/*
 * Internal contract for a dialog that changes an exchange's status, holding a comment and an
 * accepted-status flag, with region lifetime control.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    interface IFsgsChangeExchangeStatusViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        string Comment { get; set; }
        bool IsAcceptedStatus { get; set; }
    }
}
