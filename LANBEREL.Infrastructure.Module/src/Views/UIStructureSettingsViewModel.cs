/*
 * Edits interface-structure settings against their stored values. Each page switch is registered
 * as a key with a getter and a setter over UISettings, so one list drives comparing, saving and
 * reloading. HasChanges compares every edited value with storage and gates SaveChangedSettings,
 * and DiscardChanges reloads them all. Once navigated to, the view model answers the
 * settings-changed event by offering its Save and the discard event by reloading. Leaving with
 * changes asks for confirmation first. Construction order matters, because bindings must exist
 * before the first load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Infrastructure.Module.UIParameters;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Настройки структуры интерфейса: сворачивание фильтров, анимация и показ страниц и их панелей
    /// (UISettings, каждая под своим ключом UI:). Изменения сохраняются командой или при уходе со
    /// страницы после подтверждения.
    /// </summary>
    internal class UIStructureSettingsViewModel : BaseViewModel, IUIStructureSettingsViewModel
    {
        private readonly IApplicationSettingsService _settingsService;
        private readonly IEventAggregator _eventAggregator;
        private bool _disableFilterFolding;
        private bool _disableAnimation;
        /// <summary>
        /// One entry per boolean page setting: the settings key, a getter and a setter over the
        /// UISettings objects. BindPageSettings fills it once, and HasChanges, Save and
        /// DiscardChanges all walk it.
        /// </summary>
        private readonly List<Tuple<string, Func<bool>, Action<bool>>> _pageSettings = new List<Tuple<string, Func<bool>, Action<bool>>>();

        public UIStructureSettingsViewModel(IApplicationSettingsService settingsService, IEventAggregator eventAggregator)
        {
            _settingsService = settingsService;
            _eventAggregator = eventAggregator;
            // Must exist before BindPageSettings, whose lambdas capture its page objects.
            UISettings = new UISettings();
            InfoDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            // Created before DiscardChanges because the property setters call its
            // RaiseCanExecuteChanged and would otherwise throw. HasChanges serves as its
            // CanExecute, so saving is offered exactly while some value differs from storage.
            SaveChangedSettings = new DelegateCommand(Save, HasChanges);
            // Binding comes before DiscardChanges; in the other order the loop would find an empty
            // list and no page setting would be loaded.
            BindPageSettings();
            DiscardChanges();
        }

        public IUISettings UISettings { get; private set; }

        public bool DisableFilterFolding
        {
            get { return _disableFilterFolding; }
            set
            {
                _disableFilterFolding = value;
                RaisePropertyChanged(() => DisableFilterFolding);
                // Re-checks whether saving is available on every edit, since HasChanges is
                // recomputed and not cached.
                SaveChangedSettings.RaiseCanExecuteChanged();
            }
        }

        public bool DisableAnimation
        {
            get { return _disableAnimation; }
            set
            {
                _disableAnimation = value;
                RaisePropertyChanged(() => DisableAnimation);
                SaveChangedSettings.RaiseCanExecuteChanged();
            }
        }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// Сохраняет измененные настройки; доступна, пока есть изменения.
        /// </summary>
        public DelegateCommand SaveChangedSettings { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// With no changes, navigation continues at once. Otherwise the confirm dialog offers three
        /// choices. Cancel continues without saving and OK saves and then continues. Close calls
        /// nothing, which leaves the continuation callback uncalled.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (HasChanges())
            {
                var cancelInfo = CommandInfo.GetInfo("utility:CancelCommand", () => continuationCallback(true));
                var closeInfo = CommandInfo.GetInfo("utility:CloseCommand", () => { });
                var okInfo = CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    Save();
                    continuationCallback(true);
                });
                ConfirmDialog.Raise(cancelInfo, closeInfo, okInfo);
            }
            else
            {
                continuationCallback(true);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // From here until Dispose, this instance answers the settings-changed and discard
            // events.
            _eventAggregator.GetEvent<IsUISettingsChangedEvent>().Subscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
        }

        public void Dispose()
        {
            // Removal works because delegates made from the same method on the same instance
            // compare equal to those subscribed.
            _eventAggregator.GetEvent<IsUISettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
        }

        private bool HasChanges()
        {
            // True when any edited value differs from storage: the two flags, every bound page
            // switch, or the main page's company sort mode compared as an int. Every call reads
            // all settings from the service again.
            return _disableFilterFolding != _settingsService.GetSetting<bool>(SettingsNames.DisableFilterFolding)
                || _disableAnimation != _settingsService.GetSetting<bool>(SettingsNames.DisableAnimation)
                || _pageSettings.Any(s => s.Item2() != _settingsService.GetSetting<bool>(s.Item1))
                || (int)UISettings.MainPageSettings.CompaniesSortMode != _settingsService.GetSetting<int>(SettingsNames.UISettings.MainPage.CompaniesSortMode);
        }

        private void Save()
        {
            // Every value is written, changed or not, and the command is then refreshed so it
            // turns disabled once storage matches.
            _settingsService.SaveSetting(SettingsNames.DisableFilterFolding, _disableFilterFolding);
            _settingsService.SaveSetting(SettingsNames.DisableAnimation, _disableAnimation);
            foreach (var setting in _pageSettings)
                _settingsService.SaveSetting(setting.Item1, setting.Item2());
            _settingsService.SaveSetting(SettingsNames.UISettings.MainPage.CompaniesSortMode, (int)UISettings.MainPageSettings.CompaniesSortMode);
            SaveChangedSettings.RaiseCanExecuteChanged();
        }

        private void DiscardChanges()
        {
            // Loading through the properties raises their notifications and re-checks saving,
            // while the page setters write straight into UISettings.
            DisableFilterFolding = _settingsService.GetSetting<bool>(SettingsNames.DisableFilterFolding);
            DisableAnimation = _settingsService.GetSetting<bool>(SettingsNames.DisableAnimation);
            foreach (var setting in _pageSettings)
                setting.Item3(_settingsService.GetSetting<bool>(setting.Item1));
            // The stored int is cast back to CompaniesSortMode, and an int that matches no named
            // member still casts without error.
            UISettings.MainPageSettings.CompaniesSortMode = (CompaniesSortMode)_settingsService.GetSetting<int>(SettingsNames.UISettings.MainPage.CompaniesSortMode);
        }

        /// <summary>
        /// Связывает настройки страниц из UISettings с их ключами; изменение любой из них
        /// обновляет доступность сохранения.
        /// </summary>
        private void BindPageSettings()
        {
            // The main page and the settings page have no show switch of their own and use
            // BindPage; the other pages use BindSwitchedPage, which also registers the page's Show
            // key.
            var main = UISettings.MainPageSettings;
            BindPage(main, SettingsNames.UISettings.MainPage.IsShowCounters, SettingsNames.UISettings.MainPage.IsShowTransactions);
            Bind(SettingsNames.UISettings.MainPage.IsShowCalendar, () => main.ShowCalendar, v => main.ShowCalendar = v);
            Bind(SettingsNames.UISettings.MainPage.IsShowCompanies, () => main.ShowCompanies, v => main.ShowCompanies = v);
            Bind(SettingsNames.UISettings.MainPage.IsShowActualReporting, () => main.ShowActualReporting, v => main.ShowActualReporting = v);

            var reporting = UISettings.ReportingPageSettings;
            BindSwitchedPage(reporting, SettingsNames.UISettings.ReportingPage.IsShowPage, SettingsNames.UISettings.ReportingPage.IsShowCounters, SettingsNames.UISettings.ReportingPage.IsShowTransactions);
            Bind(SettingsNames.UISettings.ReportingPage.IsShowDocumentsList, () => reporting.ShowList, v => reporting.ShowList = v);

            var documents = UISettings.DocumentsPageSettings;
            BindSwitchedPage(documents, SettingsNames.UISettings.DocumentsPage.IsShowPage, SettingsNames.UISettings.DocumentsPage.IsShowCounters, SettingsNames.UISettings.DocumentsPage.IsShowTransactions);
            Bind(SettingsNames.UISettings.DocumentsPage.IsShowDocumentsList, () => documents.ShowList, v => documents.ShowList = v);
            Bind(SettingsNames.UISettings.DocumentsPage.IsShowCompanyInList, () => documents.ShowCompany, v => documents.ShowCompany = v);
            Bind(SettingsNames.UISettings.DocumentsPage.IsShowNameInList, () => documents.ShowName, v => documents.ShowName = v);
            Bind(SettingsNames.UISettings.DocumentsPage.IsShowDateInList, () => documents.ShowDate, v => documents.ShowDate = v);
            Bind(SettingsNames.UISettings.DocumentsPage.IsShowStateInList, () => documents.ShowState, v => documents.ShowState = v);
            Bind(SettingsNames.UISettings.DocumentsPage.IsShowContractorInList, () => documents.ShowContractor, v => documents.ShowContractor = v);

            BindSwitchedPage(UISettings.AnalysisPageSettings, SettingsNames.UISettings.AnalysisPage.IsShowPage, SettingsNames.UISettings.AnalysisPage.IsShowCounters, SettingsNames.UISettings.AnalysisPage.IsShowTransactions);
            BindSwitchedPage(UISettings.CompaniesPageSettings, SettingsNames.UISettings.CompaniesPage.IsShowPage, SettingsNames.UISettings.CompaniesPage.IsShowCounters, SettingsNames.UISettings.CompaniesPage.IsShowTransactions);
            BindSwitchedPage(UISettings.ContractorsPageSettings, SettingsNames.UISettings.ContractorsPage.IsShowPage, SettingsNames.UISettings.ContractorsPage.IsShowCounters, SettingsNames.UISettings.ContractorsPage.IsShowTransactions);
            BindSwitchedPage(UISettings.ServicesPageSettings, SettingsNames.UISettings.ServicesPage.IsShowPage, SettingsNames.UISettings.ServicesPage.IsShowCounters, SettingsNames.UISettings.ServicesPage.IsShowTransactions);
            BindPage(UISettings.SettingsPageSettings, SettingsNames.UISettings.SettingsPage.IsShowCounters, SettingsNames.UISettings.SettingsPage.IsShowTransactions);
        }

        private void BindSwitchedPage(ISwitchedPageSettings page, string isShowPage, string isShowCounters, string isShowTransactions)
        {
            Bind(isShowPage, () => page.Show, v => page.Show = v);
            BindPage(page, isShowCounters, isShowTransactions);
        }

        private void BindPage(IUIPageSettings page, string isShowCounters, string isShowTransactions)
        {
            // After both switches are registered, the page's PropertyChanged is hooked so edits
            // made through the view refresh saving. The explicit cast throws if a page object does
            // not implement INotifyPropertyChanged.
            Bind(isShowCounters, () => page.ShowCounters, v => page.ShowCounters = v);
            Bind(isShowTransactions, () => page.ShowTransactions, v => page.ShowTransactions = v);
            ((INotifyPropertyChanged)page).PropertyChanged += (sender, e) => SaveChangedSettings.RaiseCanExecuteChanged();
        }

        private void Bind(string key, Func<bool> get, Action<bool> set)
        {
            // Only records the triple, so registration order becomes the order of saving and
            // loading.
            _pageSettings.Add(Tuple.Create(key, get, set));
        }

        /// <summary>
        /// With changes, it flags the argument and adds Save to its SaveSettingsActions, so this
        /// page can be saved together with others. Without changes, the argument is left untouched.
        /// </summary>
        private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            if (HasChanges())
            {
                arg.HasSettingsChanges = true;
                arg.SaveSettingsActions.Add(Save);
            }
        }

        private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            // Drops unsaved edits by reloading stored values; the event argument is not used.
            DiscardChanges();
        }
    }
}
