/*
 * Contract for the network settings view model: the proxy mode, host, port, login and password,
 * all settable, plus Prism navigation that can be confirmed or refused.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной с настройками сети
    /// </summary>
    public interface INetSettingsViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        ProxyUsageType ProxyUsage { get; set; }

        string ProxyServerHost { get; set; }

        /// <summary>
        /// The port is a plain int, and the interface sets no range for it.
        /// </summary>
        int ProxyServerPort { get; set; }

        string ProxyServerLogin { get; set; }

        string ProxyServerPass { get; set; }
    }
}
