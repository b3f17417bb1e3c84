/*
 * Internal contract for a Prism-navigable view model with commands that exposes one settable
 * NDSFree flag.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    internal interface INDSViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        bool NDSFree { get; set; }
    }
}
