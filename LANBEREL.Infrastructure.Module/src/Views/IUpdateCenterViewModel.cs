/*
 * Contract for the update center container view model, with a settable UpdateCenterPartsNames
 * State and Prism region lifetime.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public interface IUpdateCenterViewModel : IViewModel, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        UpdateCenterPartsNames State { get; set; }
    }
}
