/*
 * Contract for the update center settings view model: main and alternative update server
 * addresses, auto-update settings for dictionaries, tax templates, FSGS forms and connections, the
 * check interval and updates mode, and several behavior flags. Through Prism's
 * IConfirmNavigationRequest it can confirm or cancel navigation away from the page.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.LogicLayer.Enums;
using LANBEREL.Repository;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public interface IUpdateCenterSettingsViewModel : IWithCommandsViewModel, IConfirmNavigationRequest
    {
        string UpdateServerHost { get; set; }
        int UpdateServerPort { get; set; }
        string UpdateServerAlternativeHost { get; set; }
        /// <summary>
        /// Unlike UpdateServerPort, the alternative port is exposed as a string.
        /// </summary>
        string UpdateServerAlternativePort { get; set; }
        IAutoUpdateSettings AutoUpdateDictionariesSettings { get; }
        IAutoUpdateSettings AutoUpdateTaxTemplatesSettings { get; }
        IAutoUpdateSettings AutoUpdateFsgsFormsSettings { get; }
        IAutoUpdateSettings AutoUpdateConnectionsSettings { get; }
        int CheckUpdatesInterval { get; set; }
        UpdatesMode UpdatesMode { get; set; }
        /// <summary>
        /// Pairs each UpdatesMode with a display string for a selection list.
        /// </summary>
        IEnumerable<KeyValuePair<UpdatesMode, string>> UpdatesModeSource { get; }
        bool ConfirmNotificationUpdateCenterOpened { get; set; }
        bool AutoCloseUpdateCenter { get; set; }
        bool UpdateTaxFormsOnRequest { get; set; }
        bool AutoUpdateOnStartup { get; set; }
    }
}
