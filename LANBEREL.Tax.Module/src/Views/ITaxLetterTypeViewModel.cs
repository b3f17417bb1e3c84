using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Choice of the letter type for the tax authority.
    /// </summary>
    public interface ITaxLetterTypeViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IConfirmNavigationRequest, IRegionMemberLifetime
    {
    }
}
