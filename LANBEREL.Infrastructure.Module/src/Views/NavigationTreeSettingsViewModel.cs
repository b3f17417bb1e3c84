/*
 * Backs a dialog that edits navigation-tree settings: the tree view mode, the company sort mode,
 * and each module's own tree-settings view. The constructor loads both modes from application
 * settings as integers cast to their enums and collects the module views. SaveCommand writes the
 * modes back, asks every module view to save, announces the change, then flags the dialog to
 * close. CloseCommand only flags closing, so any edited modes are not persisted.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    class NavigationTreeSettingsViewModel: WithCommandsViewModel, INavigationTreeSettingsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationSettingsService _settings;
        private bool _canClose;

        public NavigationTreeSettingsViewModel(IModuleTreeSettingsViewsSet treeSettingsViewsSet, IEventAggregator eventAggregator, IApplicationSettingsService settings)
        {
            _eventAggregator = eventAggregator;
            _settings = settings;
            ModulesViews = treeSettingsViewsSet.GetAllViews();
            // Stored integers are cast straight to the enums; a number with no matching member is
            // kept as it is.
            TreeViewMode = (TreeViewMode)_settings.GetSetting<int>("inf:TreeViewMode");
            CompaniesSortMode = (CompaniesSortMode)_settings.GetSetting<int>("inf:ReportingTreeSortMode");
            ConfigureCommands();
        }

        /// <summary>
        /// Setting this to true is how both commands ask the view to close the dialog.
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public IEnumerable<IModuleTreeSettingsView> ModulesViews { get; }
        public TreeViewMode TreeViewMode { get; set; }
        public CompaniesSortMode CompaniesSortMode { get; set; }

        private void ConfigureCommands()
        {
            Commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
            Commands["SaveCommand"] = new DelegateCommand(SaveHandle);

        }

        private void SaveHandle()
        {
            // Modes are saved as integers under the same keys the constructor reads them from.
            _settings.SaveSetting<int>("inf:TreeViewMode", (int)TreeViewMode);
            _settings.SaveSetting<int>("inf:ReportingTreeSortMode", (int)CompaniesSortMode);

            foreach (var moduleTreeSettingsView in ModulesViews)
            {
                moduleTreeSettingsView.Save();
            }

            // Published only after every save has run, so subscribers that rebuild the tree read
            // the new values.
            _eventAggregator.GetEvent<ChangeNavigationTreeSettingsEvent>().Publish(new System.EventArgs());
            
            CanCloseDialog = true;
        }
    }
}
