/*
 * Holds the tree grouping mode. The constructor reads the integer setting "fsgs:TreeGroupMode" and
 * casts it to the enum, and Save writes the value back as an integer under the same key. Changes
 * to TreeGroupMode are persisted only when Save is called.
 */
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Fsgs.Module.Views
{
    internal class FsgsTreeSettingsViewModel : BaseViewModel, IFsgsTreeSettingsViewModel
    {
        private readonly IFsgsSettingsService _settingsService;

        public FsgsTreeSettingsViewModel(IFsgsSettingsService settingsService)
        {
            _settingsService = settingsService;
            TreeGroupMode = (TreeGroupMode) _settingsService.GetSetting<int>("fsgs:TreeGroupMode");
        }

        public TreeGroupMode TreeGroupMode { get; set; }

        public void Save()
        {
            _settingsService.SaveSetting("fsgs:TreeGroupMode", (int)TreeGroupMode);
        }
    }
}
