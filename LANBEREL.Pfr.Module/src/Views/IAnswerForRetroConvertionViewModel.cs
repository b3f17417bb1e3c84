using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Reply letter to a retro-conversion letter of the PFR.
    /// </summary>
    public interface IAnswerForRetroConvertionViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged
    {
        string BodyText { get; set; }
    }
}
