/*
 * Edits only the navigation tree grouping mode: the constructor reads tax:TreeGroupMode as an int
 * and casts it to the enum, and Save writes it back as an int.
 */
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    internal class TaxTreeSettingsViewModel : BaseViewModel, ITaxTreeSettingsViewModel
    {
        private readonly ITaxSettingsService _settingsService;

        public TaxTreeSettingsViewModel(ITaxSettingsService settingsService) 
        {
            _settingsService = settingsService;
            TreeGroupMode = (TreeGroupMode)_settingsService.GetSetting<int>("tax:TreeGroupMode");
        }

        public TreeGroupMode TreeGroupMode { get; set; }

        /// <summary>
        /// Nothing is written until Save runs, and setting TreeGroupMode alone changes only this
        /// instance.
        /// </summary>
        public void Save()
        {
            _settingsService.SaveSetting("tax:TreeGroupMode", (int)TreeGroupMode);
        }
    }
}
