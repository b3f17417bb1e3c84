/*
 * Contract for a mail composing view that can veto leaving the region and request confirmation
 * before closing.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsWriteMailViewModel : IViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged
    {
        UserDialogRequest ConfirmCloseDialog { get; }
    }
}
