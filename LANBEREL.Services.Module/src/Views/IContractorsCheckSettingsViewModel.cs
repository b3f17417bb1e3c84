/*
 * Settings view model holding a server host and port, with Prism navigation confirmation and
 * region lifetime control.
 */
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel;

namespace LANBEREL.Services.Module.Views
{
    public interface IContractorsCheckSettingsViewModel : IWithCommandsViewModel, IConfirmNavigationRequest, IRegionMemberLifetime, INotifyPropertyChanged
    {
        /// <summary>
        /// Port is a string, so parsing and range checks fall to implementers.
        /// </summary>
        string ServerPort { get; set; }
        string ServerHost { get; set; }
    }
}
