/*
 * Contract for letter parameters: a connection chosen from Connections; as
 * IConfirmNavigationRequest it can veto leaving the view.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsLetterParamsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        IEnumerable<ConnectionsAdapter> Connections { get; }
        ConnectionsAdapter SelectedConnection { get; set; }
    }
}
