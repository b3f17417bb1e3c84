/*
 * Loads, edits and writes back the look of the application: a theme kind plus many paired fonts,
 * sizes and colours, each tied to one settings key. The constructor builds the fixed font list,
 * the dialogs and two commands, then SetupSettings reads every key into its property and registers
 * a watch whose lambda writes that property back. Prism navigation drives the lifecycle:
 * OnNavigatedTo subscribes to two app-wide events, ConfirmNavigationRequest offers to save pending
 * edits before leaving, and Dispose unsubscribes. Export and import move every value except the
 * theme kind through a ThemeSettingsExport object, and import assigns through the public
 * properties rather than the fields.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Themes;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// View model for the theme settings page. Each font, size and colour is read from application
    /// settings under an "inf:ThemeSettings..." key and written back under the same key when it
    /// changes. The whole set can be exported to an XML file and imported from one.
    /// </summary>
    internal class ThemeSettingsViewModel : BaseSettingsViewModel, IThemeSettingsViewModel
    {
        #region Fields

        /// <summary>
        /// Settings service
        /// </summary>
        protected readonly IApplicationSettingsService _settingsService;
        /// <summary>
        /// Event aggregator
        /// </summary>
        protected readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Dialogs service
        /// </summary>
        protected readonly IDialogService _dialogService;
        /// <summary>
        /// File service
        /// </summary>
        protected readonly IFileService _fileService;

        /// <summary>
        /// Backing field for CurrentTheme. This class writes each backing field only inside its
        /// property's setter, and SetupSettings assigns every property from settings during
        /// construction. Once the constructor returns, no font adapter is still null and no size or
        /// colour still holds its type default, unless the stored value is itself that default.
        /// </summary>
        protected ThemeType _currentTheme;
        /// <summary>
        /// Holds one of the adapter instances from FontFamilies, because GetFontFamilyAdapter
        /// returns the list's own entry rather than building a new object. A comparison by
        /// reference against the list's items therefore finds it. The adapter's Value, not its
        /// display name, is what reaches settings and export files.
        /// </summary>
        protected FontFamilyAdapter _mainTabsFontFamily;
        /// <summary>
        /// Font sizes are plain doubles with no range check anywhere in this class. Whatever
        /// GetSetting&lt;double&gt; returns, or whatever the imported file contains, including 0
        /// and negative numbers, is stored and later saved unchanged.
        /// </summary>
        protected double _mainPagesFontSize;
        /// <summary>
        /// Colours are System.Windows.Media.Color structs, so each assignment copies the value and
        /// no two properties share one instance. They become text only when they are saved or
        /// exported through ToString, and GetColor is the only place in this class that turns text
        /// back into a struct.
        /// </summary>
        protected Color _mainPagesForeground;
        /// <summary>
        /// From here on, most field names have a capital letter after the underscore. The casing
        /// differs from the first few fields, but each one still backs the property of the same
        /// name, for example _MainPagesBackground behind MainPagesBackground.
        /// </summary>
        protected Color _MainPagesBackground;
        protected FontFamilyAdapter _AdditionalTabsFontFamily;
        protected double _AdditionalPagesFontSize;
        protected Color _AdditionalPagesForeground;
        /// <summary>
        /// Required in an imported file. HandleImportTheme reads this value first and without an
        /// emptiness check, so a file that lacks the element fails before any property has been
        /// changed.
        /// </summary>
        protected Color _AdditionalPagesActiveForeground;
        /// <summary>
        /// Unlike the other Additional values, _AdditionalPagesBackground is optional on import and
        /// keeps its current colour when the file has no such element.
        /// </summary>
        protected Color _AdditionalPagesBackground;
        protected FontFamilyAdapter _LeftMenuFontFamily;
        protected double _LeftMenuFontSize;
        protected Color _LeftMenuForeground;
        /// <summary>
        /// Start and end colours, here and in every other pair of this kind, are stored, exported
        /// and imported as two independent values. Nothing in this class checks that the two belong
        /// together or that they differ.
        /// </summary>
        protected Color _LeftMenuStartBackground;
        protected Color _LeftMenuEndBackground;
        protected FontFamilyAdapter _LeftSubMenuFontFamily;
        protected double _LeftSubMenuFontSize;
        protected Color _LeftSubMenuForeground;
        protected FontFamilyAdapter _TreeCaptionFontFamily;
        protected double _TreeCaptionFontSize;
        protected Color _TreeCaptionForeground;
        protected Color _TreeCaptionBackground;
        protected FontFamilyAdapter _HeadersFontFamily;
        protected double _HeadersFontSize;
        protected Color _HeadersForeground;
        protected Color _SubHeadersForeground;
        protected FontFamilyAdapter _ModuleTreeHeaderFontFamily;
        protected double _ModuleTreeHeaderFontSize;
        protected Color _ModuleTreeHeaderForeground;
        protected FontFamilyAdapter _TreeNodeHeaderFontFamily;
        protected double _TreeNodeHeaderFontSize;
        protected Color _TreeNodeHeaderForeground;
        /// <summary>
        /// _TreeNodeBackground and _TreeMenuButtonColor are two of the three tree colours that an
        /// import may leave out, TreeCaptionBackground being the third. The tree fonts, sizes and
        /// text colours must all be present in the file.
        /// </summary>
        protected Color _TreeNodeBackground;
        protected Color _TreeMenuButtonColor;
        protected FontFamilyAdapter _DirtyTreeNodeHeaderFontFamily;
        protected double _DirtyTreeNodeHeaderFontSize;
        protected Color _DirtyTreeNodeHeaderForeground;
        protected FontFamilyAdapter _FieldsCaptionFontFamily;
        protected double _FieldsCaptionFontSize;
        protected Color _FieldsCaptionForeground;
        protected FontFamilyAdapter _WatermarkFontFamily;
        protected double _WatermarkFontSize;
        protected Color _WatermarkForeground;
        protected FontFamilyAdapter _FieldsTextFontFamily;
        protected double _FieldsTextFontSize;
        protected Color _FieldsTextForeground;
        protected FontFamilyAdapter _TableCaptionFontFamily;
        protected double _TableCaptionFontSize;
        protected Color _TableCaptionForeground;
        protected Color _TableCaptionBackground;
        protected FontFamilyAdapter _TableFontFamily;
        protected double _TableFontSize;
        protected Color _TableForeground;
        protected Color _TableBackground;
        /// <summary>
        /// Saved under TableThemeSettings.ViewedDocTextColor. The key drops the "InList" part of
        /// the property name, while the export member keeps the full property name. The not-viewed
        /// counterpart follows the same rule with NotViewedDocTextColor.
        /// </summary>
        protected Color _ViewedDocInListForeground;
        protected Color _SelectedTableRowForeground;
        protected Color _NotViewedDocInListForeground;
        protected Color _SelectedTableRowBackground;
        /// <summary>
        /// Saved under TableThemeSettings.LinkColor, apart from the colours of the Links group, and
        /// optional on import, so a file without it keeps the current table link colour.
        /// </summary>
        protected Color _TableLinkColor;
        protected FontFamilyAdapter _LinksFontFamily;
        protected double _LinksFontSize;
        protected Color _LinksForeground;
        /// <summary>
        /// Saved under LinksThemeSettings.DisabledLinkColor, a key whose name differs from the
        /// property name. Like the rest of the Links group, it is required on import.
        /// </summary>
        protected Color _DisabledLinksForeground;
        protected Color _LeftBlockBackgroundColor;
        protected Color _CentralBlockBackgroundColor;
        protected Color _ModalWindowBackgroundColor;
        protected Color _RightBlockBackgroundColor;
        /// <summary>
        /// The right panel values use two key shapes. The items background and the triangle colours
        /// sit directly under ThemeSettings, while the two text colours sit under a RightPanel
        /// sub-key. Of all these, only the items background is required on import.
        /// </summary>
        protected Color _RightPanelItemsBackgroundColor;
        protected Color _RightPanelTriangleBackgroundColor;
        protected Color _RightPanelTriangleIconColor;
        protected Color _RightPanelTriangleSelectedBackgroundColor;
        protected Color _RightPanelTriangleSelectedIconColor;
        protected Color _RightPanelForeground;
        protected Color _RightPanelItemsForeground;
        /// <summary>
        /// Title gradient colours for the main and modal titles. All four are required on import,
        /// unlike the splash inactive-picture and text colours further down.
        /// </summary>
        protected Color _MainTitleStartBackgroundColor;
        protected Color _MainTitleEndBackgroundColor;
        protected Color _ModalTitleStartBackgroundColor;
        protected Color _ModalTitleEndBackgroundColor;
        protected Color _SplashBackgroundColor;
        protected Color _SplashBorderColor;
        protected Color _SplashPicturesColor;
        /// <summary>
        /// _SplashTextForeground and _SplashInactivePicturesColor are the two splash values whose
        /// export members carry other names, SplashTextColor and SplashInactiveColor. Renaming
        /// either side means changing both HandleExportTheme and HandleImportTheme, or a round trip
        /// through a file loses the value.
        /// </summary>
        protected Color _SplashTextForeground;
        protected Color _SplashInactivePicturesColor;

        /// <summary>
        /// Icon colours come from three places in the settings. ActiveIconColor and
        /// InactiveIconColor sit directly under ThemeSettings, the table pair under
        /// TableThemeSettings, and LeftMenuIconColor under LeftMenuButtonsThemeSettings. All five
        /// are optional on import.
        /// </summary>
        protected Color _ActiveIconColor;
        protected Color _LeftMenuIconColor;
        protected Color _TableActiveIconColor;
        protected Color _TableInactiveIconColor;
        protected Color _InactiveIconColor;

        /// <summary>
        /// Button colours live in the ButtonsSettings key group. The normal and the disabled state
        /// each have a start and an end background colour, and one foreground covers both states.
        /// </summary>
        protected Color _ButtonStartBackgroundColor;
        protected Color _ButtonEndBackgroundColor;
        protected Color _ButtonForeground;
        protected Color _ButtonDisabledStartBackgroundColor;
        protected Color _ButtonDisabledEndBackgroundColor;

        /// <summary>
        /// Calendar colours are stored under CalendarSettings with the Calendar prefix removed from
        /// the key. For example, _CalendarGridColor is read from CalendarSettings.GridColor.
        /// </summary>
        protected Color _CalendarEventsBackground;
        protected Color _CalendarForeground;
        protected Color _CalendarGridColor;
        protected Color _CalendarPopupBackground;

        /// <summary>
        /// Popup colours are stored under PopupSettings. The two SelectedItem properties map to the
        /// shorter keys SelectedBackground and SelectedForeground, so the key names are not the
        /// property names minus a prefix.
        /// </summary>
        protected Color _PopupBackground;
        protected Color _PopupForeground;
        protected Color _PopupSelectedItemForeground;
        protected Color _PopupSelectedItemBackground;

        /// <summary>
        /// Certificate box colours are stored under CertBoxSettings, with keys Background,
        /// Foreground and IconColor. All three are optional on import.
        /// </summary>
        protected Color _CertBoxBackground;
        protected Color _CertBoxForeground;
        protected Color _CertBoxIconColor;

        /// <summary>
        /// The page number colours sit directly under ThemeSettings, and each key equals its
        /// property name, unlike most groups here, which nest under a sub-key.
        /// </summary>
        protected Color _SelectedPageNumberForeground;
        protected Color _SelectedPageNumberBackground;

        /// <summary>
        /// Warning colours are stored under WarningSettings as Background and Foreground, and both
        /// may be left out of an imported file.
        /// </summary>
        protected Color _WarningForeground;
        protected Color _WarningBackground;

        /// <summary>
        /// Colours for forms, all stored under FormsSettings with the Forms_ prefix dropped from
        /// the key. Each one is optional on import, so a file without these elements keeps the
        /// current form colours.
        /// </summary>
        protected Color _Forms_CentralPanelBackground;
        protected Color _Forms_LeftPanel_Background;
        protected Color _Forms_LeftPanel_ButtonsBackground;
        protected Color _Forms_LeftPanel_ButtonsDisabledBackground;
        protected Color _Forms_LeftPanel_ButtonsForeground;
        protected Color _Forms_TopPanel_Background;
        protected Color _Forms_TopPanel_ButtonStartBackground;
        protected Color _Forms_TopPanel_ButtonEndBackground;
        protected Color _Forms_TopPanel_ButtonForeground;
        protected Color _Forms_TopPanel_ButtonDisabledStartBackgroundColor;
        protected Color _Forms_TopPanel_ButtonDisabledEndBackgroundColor;
        protected Color _Forms_LinkColor;
        protected Color _Forms_DisabledLinkColor;
        protected Color _Forms_NameForeground;
        protected Color _Forms_DateForeground;
        protected Color _Forms_IconColor;
        protected Color _Forms_ModalBackground;
        protected Color _Forms_ModalTitleBackground;
        #endregion
        #region C-tor and related

        /// <summary>
        /// All four services are stored before SetupSettings runs, because SetupSettings reads
        /// every value through _settingsService.
        /// </summary>
        public ThemeSettingsViewModel(IApplicationSettingsService settingsService, IEventAggregator eventAggregator, IDialogService dialogService, IFileService fileService)
        {
            // The dialog requests are created first so they already exist if navigation or import
            // raises one.
            ConfirmDialog = new UserDialogRequest();
            // ErrorDialog is raised only from the catch block of HandleImportTheme, with the
            // exception's message as its content. Export failures do not reach it.
            ErrorDialog = new UserDialogRequest();

            // The font list must be filled before SetupSettings. GetFontFamilyAdapter looks up
            // stored and imported names only in this list, so a name that appears here zero times
            // or more than once makes the lookup throw. The second field of each adapter is the
            // value that gets stored and exported.
            FontFamilies = new ObservableCollection<FontFamilyAdapter>()
            {
                new FontFamilyAdapter("Segoe UI", "./#Segoe UI"),
                new FontFamilyAdapter("AGLettericaCondL", "./AGLettericaCondL-Regular.ttf#AGLettericaCondL")
            };
            // _dialogService and _fileService are used only by the export and import handlers, so
            // a command is the first thing to use them. _eventAggregator is first used in
            // OnNavigatedTo.
            _settingsService = settingsService;
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
            _fileService = fileService;

            // Export and import are plain commands with no CanExecute condition, so they are
            // always enabled.
            ExportThemeCommand = new DelegateCommand(HandleExportTheme);
            // Both handlers run synchronously inside Execute. The file dialog, the file access and
            // the closing message all happen before Execute returns to the caller.
            ImportThemeCommand = new DelegateCommand(HandleImportTheme);

            // Loading happens in the constructor, so the page shows the stored values as soon as
            // the instance exists.
            SetupSettings();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Confirm dialog
        /// </summary>
        public UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Error dialog
        /// </summary>
        public UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Keep alive flag
        /// </summary>
        public bool KeepAlive => false;

        /// <summary>
        /// Info dialog
        /// </summary>
        UserDialogRequest IThemeSettingsViewModel.InfoDialog => InfoDialog;

        #endregion
        #region Navigation

        /// <summary>
        /// Confirmation request handler
        /// </summary>
        /// <param name="navigationContext">Navigation context</param>
        /// <param name="continuationCallback">Callback</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // SaveChangedSettings.CanExecute is used here as the "has unsaved edits" test. When it
            // is false, navigation continues without asking.
            var command = SaveChangedSettings;
            // When the check passes, the method returns right after raising the dialog, and
            // navigation stays pending until one of the three callbacks below runs. When it fails,
            // the else branch continues at once.
            if (command.CanExecute(null))
            {
                // Cancel lets navigation go ahead and leaves the edits unsaved.
                var cancelInfo = CommandInfo.GetInfo("utility:CancelCommand", () =>
                {
                    // Passing true continues navigation without saving. The edited values stay in
                    // the properties, and any later reset is left to other code such as
                    // DiscardChangesHandler.
                    continuationCallback(true);
                });
                // Close never calls continuationCallback, so navigation does not go ahead and the
                // user stays on the page with the edits intact.
                var closeInfo = CommandInfo.GetInfo("utility:CloseCommand", () =>
                {
                    return;
                });
                // OK saves first and only then lets navigation continue, so the save finishes
                // before the page is left.
                var okInfo = CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    // Execute runs synchronously before the callback. If the save throws,
                    // continuationCallback is never reached and navigation stays pending, just as
                    // with Close.
                    command.Execute(null);
                    continuationCallback(true);
                });

                // The order of the three command infos is the order in which they are handed to
                // the confirm dialog.
                ConfirmDialog.Raise(cancelInfo, closeInfo, okInfo);
            }
            else
            {
                // No pending edits, so navigation continues with no dialog at all.
                continuationCallback(true);
            }
        }

        /// <summary>
        /// Navigation handler
        /// </summary>
        /// <param name="navigationContext">Navigation context</param>
        /// <returns>Navigation flag</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism reuses this instance for every navigation request to the view
            // instead of creating a new one.
            return true;
        }

        /// <summary>
        /// Nevigation from handler
        /// </summary>
        /// <param name="navigationContext">Navigation context</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Navigation to handler
        /// </summary>
        /// <param name="navigationContext">Navigation context</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Subscriptions are made on arrival and removed in Dispose. While subscribed, the page
            // answers the app-wide "any unsaved settings?" query and reacts to a global discard.
            _eventAggregator.GetEvent<IsUISettingsChangedEvent>().Subscribe(HandleChangedSettings);
            // Prism's Subscribe with only an action uses the default options: the handler runs on
            // the publisher's thread, and the event holds it through a weak reference rather than
            // keeping this instance alive.
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
        }

        /// <summary>
        /// Disposion handler
        /// </summary>
        public void Dispose()
        {
            // Unsubscribing uses the same method groups passed to Subscribe, so both handlers are
            // detached.
            _eventAggregator.GetEvent<IsUISettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            // Only the two event subscriptions are released here. The dialogs, commands and the
            // change watches from SetupSettings are left untouched.
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
        }

        #endregion
        #region IThemeSettingsViewModel

        /// <summary>
        /// Current theme
        /// </summary>
        public ThemeType CurrentTheme
        {
            // Every property below follows the same pattern: store the value, then raise
            // PropertyChanged. Values are not range-checked or compared with the old one here, so
            // setting the same value still raises the notification.
            get => _currentTheme;
            set
            {
                _currentTheme = value;
                RaisePropertyChanged(() => CurrentTheme);
            }
        }

        /// <summary>
        /// Get-only and filled once in the constructor. Nothing in this class adds or removes
        /// entries later, so the set of fonts that can be chosen, stored and imported is fixed for
        /// the lifetime of the instance. A new font becomes usable only by adding an adapter to
        /// that list.
        /// </summary>
        public ObservableCollection<FontFamilyAdapter> FontFamilies { get; }

        /// <summary>
        /// Created once in the constructor and never replaced, so no property change is ever raised
        /// for either command.
        /// </summary>
        public ICommand ExportThemeCommand { get; }

        public ICommand ImportThemeCommand { get; }

        /// <summary>
        /// A font chosen here must be one of the FontFamilies entries to survive a reload, unlike a
        /// colour. When SetupSettings runs for a new instance, it resolves the saved Value back
        /// through that list.
        /// </summary>
        public FontFamilyAdapter MainTabsFontFamily
        {
            get => _mainTabsFontFamily;
            set
            {
                _mainTabsFontFamily = value;
                RaisePropertyChanged(() => MainTabsFontFamily);
            }
        }

        /// <summary>
        /// The Pages properties share keys with the Tabs font families. MainPagesFontSize and
        /// MainTabsFontFamily both live under MainTabsThemeSettings, so "Pages" and "Tabs" name one
        /// group, and the Additional properties do the same under AdditionalTabsThemeSettings.
        /// </summary>
        public double MainPagesFontSize
        {
            get => _mainPagesFontSize;
            set
            {
                _mainPagesFontSize = value;
                RaisePropertyChanged(() => MainPagesFontSize);
            }
        }

        public Color MainPagesForeground
        {
            get => _mainPagesForeground;
            set
            {
                _mainPagesForeground = value;
                RaisePropertyChanged(() => MainPagesForeground);
            }
        }

        public Color MainPagesBackground
        {
            get => _MainPagesBackground;
            set
            {
                _MainPagesBackground = value;
                RaisePropertyChanged(() => MainPagesBackground);
            }
        }

        public FontFamilyAdapter AdditionalTabsFontFamily
        {
            get => _AdditionalTabsFontFamily;
            set
            {
                _AdditionalTabsFontFamily = value;
                RaisePropertyChanged(() => AdditionalTabsFontFamily);
            }
        }

        public double AdditionalPagesFontSize
        {
            get => _AdditionalPagesFontSize;
            set
            {
                _AdditionalPagesFontSize = value;
                RaisePropertyChanged(() => AdditionalPagesFontSize);
            }
        }

        public Color AdditionalPagesForeground
        {
            get => _AdditionalPagesForeground;
            set
            {
                _AdditionalPagesForeground = value;
                RaisePropertyChanged(() => AdditionalPagesForeground);
            }
        }

        public Color AdditionalPagesActiveForeground
        {
            get => _AdditionalPagesActiveForeground;
            set
            {
                _AdditionalPagesActiveForeground = value;
                RaisePropertyChanged(() => AdditionalPagesActiveForeground);
            }
        }

        public Color AdditionalPagesBackground
        {
            get => _AdditionalPagesBackground;
            set
            {
                _AdditionalPagesBackground = value;
                RaisePropertyChanged(() => AdditionalPagesBackground);
            }
        }

        /// <summary>
        /// The left menu group exports its font, size, text colour and start and end colours as
        /// required elements. Its icon colour, declared much further down, is optional on import.
        /// </summary>
        public FontFamilyAdapter LeftMenuFontFamily
        {
            get => _LeftMenuFontFamily;
            set
            {
                _LeftMenuFontFamily = value;
                RaisePropertyChanged(() => LeftMenuFontFamily);
            }
        }

        public double LeftMenuFontSize
        {
            get => _LeftMenuFontSize;
            set
            {
                _LeftMenuFontSize = value;
                RaisePropertyChanged(() => LeftMenuFontSize);
            }
        }

        public Color LeftMenuForeground
        {
            get => _LeftMenuForeground;
            set
            {
                _LeftMenuForeground = value;
                RaisePropertyChanged(() => LeftMenuForeground);
            }
        }

        public Color LeftMenuStartBackground
        {
            get => _LeftMenuStartBackground;
            set
            {
                _LeftMenuStartBackground = value;
                RaisePropertyChanged(() => LeftMenuStartBackground);
            }
        }

        public Color LeftMenuEndBackground
        {
            get => _LeftMenuEndBackground;
            set
            {
                _LeftMenuEndBackground = value;
                RaisePropertyChanged(() => LeftMenuEndBackground);
            }
        }

        public FontFamilyAdapter LeftSubMenuFontFamily
        {
            get => _LeftSubMenuFontFamily;
            set
            {
                _LeftSubMenuFontFamily = value;
                RaisePropertyChanged(() => LeftSubMenuFontFamily);
            }
        }

        public double LeftSubMenuFontSize
        {
            get => _LeftSubMenuFontSize;
            set
            {
                _LeftSubMenuFontSize = value;
                RaisePropertyChanged(() => LeftSubMenuFontSize);
            }
        }

        public Color LeftSubMenuForeground
        {
            get => _LeftSubMenuForeground;
            set
            {
                _LeftSubMenuForeground = value;
                RaisePropertyChanged(() => LeftSubMenuForeground);
            }
        }

        /// <summary>
        /// The tree caption font, size and text colour are required on import, but
        /// TreeCaptionBackground is optional, so this one group mixes both kinds.
        /// </summary>
        public FontFamilyAdapter TreeCaptionFontFamily
        {
            get => _TreeCaptionFontFamily;
            set
            {
                _TreeCaptionFontFamily = value;
                RaisePropertyChanged(() => TreeCaptionFontFamily); 
            }
        }

        public double TreeCaptionFontSize
        {
            get => _TreeCaptionFontSize;
            set
            {
                _TreeCaptionFontSize = value;
                RaisePropertyChanged(() => TreeCaptionFontSize);
            }
        }

        public Color TreeCaptionForeground
        {
            get => _TreeCaptionForeground;
            set
            {
                _TreeCaptionForeground = value;
                RaisePropertyChanged(() => TreeCaptionForeground);
            }
        }

        public Color TreeCaptionBackground
        {
            get => _TreeCaptionBackground;
            set
            {
                _TreeCaptionBackground = value;
                RaisePropertyChanged(() => TreeCaptionBackground);
            }
        }

        public FontFamilyAdapter HeadersFontFamily
        {
            get => _HeadersFontFamily;
            set
            {
                _HeadersFontFamily = value;
                RaisePropertyChanged(() => HeadersFontFamily);
            }
        }

        public double HeadersFontSize
        {
            get => _HeadersFontSize;
            set
            {
                _HeadersFontSize = value;
                RaisePropertyChanged(() => HeadersFontSize);
            }
        }

        public Color HeadersForeground
        {
            get => _HeadersForeground;
            set
            {
                _HeadersForeground = value;
                RaisePropertyChanged(() => HeadersForeground);
            }
        }

        public Color SubHeadersForeground
        {
            get => _SubHeadersForeground;
            set
            {
                _SubHeadersForeground = value;
                RaisePropertyChanged(() => SubHeadersForeground);
            }
        }

        public FontFamilyAdapter ModuleTreeHeaderFontFamily
        {
            get => _ModuleTreeHeaderFontFamily;
            set
            {
                _ModuleTreeHeaderFontFamily = value;
                RaisePropertyChanged(() => ModuleTreeHeaderFontFamily);
            }
        }

        public double ModuleTreeHeaderFontSize
        {
            get => _ModuleTreeHeaderFontSize;
            set
            {
                _ModuleTreeHeaderFontSize = value;
                RaisePropertyChanged(() => ModuleTreeHeaderFontSize);
            }
        }

        public Color ModuleTreeHeaderForeground
        {
            get => _ModuleTreeHeaderForeground;
            set
            {
                _ModuleTreeHeaderForeground = value;
                RaisePropertyChanged(() => ModuleTreeHeaderForeground);
            }
        }

        /// <summary>
        /// The last required value in HandleImportTheme. Every assignment after it there is wrapped
        /// in an emptiness check.
        /// </summary>
        public FontFamilyAdapter TreeNodeHeaderFontFamily
        {
            get => _TreeNodeHeaderFontFamily;
            set
            {
                _TreeNodeHeaderFontFamily = value;
                RaisePropertyChanged(() => TreeNodeHeaderFontFamily);
            }
        }

        public double TreeNodeHeaderFontSize
        {
            get => _TreeNodeHeaderFontSize;
            set
            {
                _TreeNodeHeaderFontSize = value;
                RaisePropertyChanged(() => TreeNodeHeaderFontSize);
            }
        }

        public Color TreeNodeHeaderForeground
        {
            get => _TreeNodeHeaderForeground;
            set
            {
                _TreeNodeHeaderForeground = value;
                RaisePropertyChanged(() => TreeNodeHeaderForeground);
            }
        }

        public Color TreeNodeBackground
        {
            get => _TreeNodeBackground;
            set
            {
                _TreeNodeBackground = value;
                RaisePropertyChanged(() => TreeNodeBackground);
            }
        }

        public Color TreeMenuButtonColor
        {
            get => _TreeMenuButtonColor;
            set
            {
                _TreeMenuButtonColor = value;
                RaisePropertyChanged(() => TreeMenuButtonColor);
            }
        }

        public FontFamilyAdapter DirtyTreeNodeHeaderFontFamily
        {
            get => _DirtyTreeNodeHeaderFontFamily;
            set
            {
                _DirtyTreeNodeHeaderFontFamily = value;
                RaisePropertyChanged(() => DirtyTreeNodeHeaderFontFamily);
            }
        }

        public double DirtyTreeNodeHeaderFontSize
        {
            get => _DirtyTreeNodeHeaderFontSize;
            set
            {
                _DirtyTreeNodeHeaderFontSize = value;
                RaisePropertyChanged(() => DirtyTreeNodeHeaderFontSize);
            }
        }

        public Color DirtyTreeNodeHeaderForeground
        {
            get => _DirtyTreeNodeHeaderForeground;
            set
            {
                _DirtyTreeNodeHeaderForeground = value;
                RaisePropertyChanged(() => DirtyTreeNodeHeaderForeground);
            }
        }

        public FontFamilyAdapter FieldsCaptionFontFamily
        {
            get => _FieldsCaptionFontFamily;
            set
            {
                _FieldsCaptionFontFamily = value;
                RaisePropertyChanged(() => FieldsCaptionFontFamily);
            }
        }

        public double FieldsCaptionFontSize
        {
            get => _FieldsCaptionFontSize;
            set
            {
                _FieldsCaptionFontSize = value;
                RaisePropertyChanged(() => FieldsCaptionFontSize);
            }
        }

        public Color FieldsCaptionForeground
        {
            get => _FieldsCaptionForeground;
            set
            {
                _FieldsCaptionForeground = value;
                RaisePropertyChanged(() => FieldsCaptionForeground);
            }
        }

        public FontFamilyAdapter WatermarkFontFamily
        {
            get => _WatermarkFontFamily;
            set
            {
                _WatermarkFontFamily = value;
                RaisePropertyChanged(() => WatermarkFontFamily);
            }
        }

        public double WatermarkFontSize
        {
            get => _WatermarkFontSize;
            set
            {
                _WatermarkFontSize = value;
                RaisePropertyChanged(() => WatermarkFontSize);
            }
        }

        public Color WatermarkForeground
        {
            get => _WatermarkForeground;
            set
            {
                _WatermarkForeground = value;
                RaisePropertyChanged(() => WatermarkForeground);
            }
        }

        public FontFamilyAdapter FieldsTextFontFamily
        {
            get => _FieldsTextFontFamily;
            set
            {
                _FieldsTextFontFamily = value;
                RaisePropertyChanged(() => FieldsTextFontFamily);
            }
        }

        public double FieldsTextFontSize
        {
            get => _FieldsTextFontSize;
            set
            {
                _FieldsTextFontSize = value;
                RaisePropertyChanged(() => FieldsTextFontSize);
            }
        }

        public Color FieldsTextForeground
        {
            get => _FieldsTextForeground;
            set
            {
                _FieldsTextForeground = value;
                RaisePropertyChanged(() => FieldsTextForeground);
            }
        }

        public FontFamilyAdapter TableCaptionFontFamily
        {
            get => _TableCaptionFontFamily;
            set
            {
                _TableCaptionFontFamily = value;
                RaisePropertyChanged(() => TableCaptionFontFamily);
            }
        }

        public double TableCaptionFontSize
        {
            get => _TableCaptionFontSize;
            set
            {
                _TableCaptionFontSize = value;
                RaisePropertyChanged(() => TableCaptionFontSize);
            }
        }

        public Color TableCaptionForeground
        {
            get => _TableCaptionForeground;
            set
            {
                _TableCaptionForeground = value;
                RaisePropertyChanged(() => TableCaptionForeground);
            }
        }

        public Color TableCaptionBackground
        {
            get => _TableCaptionBackground;
            set
            {
                _TableCaptionBackground = value;
                RaisePropertyChanged(() => TableCaptionBackground);
            }
        }

        public FontFamilyAdapter TableFontFamily
        {
            get => _TableFontFamily;
            set
            {
                _TableFontFamily = value;
                RaisePropertyChanged(() => TableFontFamily);
            }
        }

        public double TableFontSize
        {
            get => _TableFontSize;
            set
            {
                _TableFontSize = value;
                RaisePropertyChanged(() => TableFontSize);
            }
        }

        public Color TableForeground
        {
            get => _TableForeground;
            set
            {
                _TableForeground = value;
                RaisePropertyChanged(() => TableForeground);
            }
        }

        public Color TableBackground
        {
            get => _TableBackground;
            set
            {
                _TableBackground = value;
                RaisePropertyChanged(() => TableBackground);
            }
        }

        public Color ViewedDocInListForeground
        {
            get => _ViewedDocInListForeground;
            set
            {
                _ViewedDocInListForeground = value;
                RaisePropertyChanged(() => ViewedDocInListForeground);
            }
        }

        public Color SelectedTableRowForeground
        {
            get => _SelectedTableRowForeground;
            set
            {
                _SelectedTableRowForeground = value;
                RaisePropertyChanged(() => SelectedTableRowForeground);
            }
        }

        public Color NotViewedDocInListForeground
        {
            get => _NotViewedDocInListForeground;
            set
            {
                _NotViewedDocInListForeground = value;
                RaisePropertyChanged(() => NotViewedDocInListForeground);
            }
        }

        public Color SelectedTableRowBackground
        {
            get => _SelectedTableRowBackground;
            set
            {
                _SelectedTableRowBackground = value;
                RaisePropertyChanged(() => SelectedTableRowBackground);
            }
        }

        public FontFamilyAdapter LinksFontFamily
        {
            get => _LinksFontFamily;
            set
            {
                _LinksFontFamily = value;
                RaisePropertyChanged(() => LinksFontFamily);
            }
        }

        public double LinksFontSize
        {
            get => _LinksFontSize;
            set
            {
                _LinksFontSize = value;
                RaisePropertyChanged(() => LinksFontSize);
            }
        }

        public Color LinksForeground
        {
            get => _LinksForeground;
            set
            {
                _LinksForeground = value;
                RaisePropertyChanged(() => LinksForeground);
            }
        }

        public Color DisabledLinksForeground
        {
            get => _DisabledLinksForeground;
            set
            {
                _DisabledLinksForeground = value;
                RaisePropertyChanged(() => DisabledLinksForeground);
            }
        }

        public Color LeftBlockBackgroundColor
        {
            get => _LeftBlockBackgroundColor;
            set
            {
                _LeftBlockBackgroundColor = value;
                RaisePropertyChanged(() => LeftBlockBackgroundColor);
            }
        }

        public Color CentralBlockBackgroundColor
        {
            get => _CentralBlockBackgroundColor;
            set
            {
                _CentralBlockBackgroundColor = value;
                RaisePropertyChanged(() => CentralBlockBackgroundColor);
            }
        }

        public Color RightBlockBackgroundColor
        {
            get => _RightBlockBackgroundColor;
            set
            {
                _RightBlockBackgroundColor = value;
                RaisePropertyChanged(() => RightBlockBackgroundColor);
            }
        }

        public Color ModalWindowBackgroundColor
        {
            get => _ModalWindowBackgroundColor;
            set
            {
                _ModalWindowBackgroundColor = value;
                RaisePropertyChanged(() => ModalWindowBackgroundColor);
            }
        }

        public Color RightPanelItemsBackgroundColor
        {
            get => _RightPanelItemsBackgroundColor;
            set
            {
                _RightPanelItemsBackgroundColor = value;
                RaisePropertyChanged(() => RightPanelItemsBackgroundColor);
            }
        }

        public Color MainTitleStartBackgroundColor
        {
            get => _MainTitleStartBackgroundColor;
            set
            {
                _MainTitleStartBackgroundColor = value;
                RaisePropertyChanged(() => MainTitleStartBackgroundColor);
            }
        }

        public Color MainTitleEndBackgroundColor
        {
            get => _MainTitleEndBackgroundColor;
            set
            {
                _MainTitleEndBackgroundColor = value;
                RaisePropertyChanged(() => MainTitleEndBackgroundColor);
            }
        }

        public Color ModalTitleStartBackgroundColor
        {
            get => _ModalTitleStartBackgroundColor;
            set
            {
                _ModalTitleStartBackgroundColor = value;
                RaisePropertyChanged(() => ModalTitleStartBackgroundColor);
            }
        }

        public Color ModalTitleEndBackgroundColor
        {
            get => _ModalTitleEndBackgroundColor;
            set
            {
                _ModalTitleEndBackgroundColor = value;
                RaisePropertyChanged(() => ModalTitleEndBackgroundColor);
            }
        }

        public Color SplashBackgroundColor
        {
            get => _SplashBackgroundColor;
            set
            {
                _SplashBackgroundColor = value;
                RaisePropertyChanged(() => SplashBackgroundColor);
            }
        }

        public Color SplashBorderColor
        {
            get => _SplashBorderColor;
            set
            {
                _SplashBorderColor = value;
                RaisePropertyChanged(() => SplashBorderColor);
            }
        }

        public Color SplashPicturesColor
        {
            get => _SplashPicturesColor;
            set
            {
                _SplashPicturesColor = value;
                RaisePropertyChanged(() => SplashPicturesColor);
            }
        }

        public Color SplashTextForeground
        {
            get => _SplashTextForeground;
            set
            {
                _SplashTextForeground = value;
                RaisePropertyChanged(() => SplashTextForeground);
            }
        }

        public Color SplashInactivePicturesColor
        {
            get => _SplashInactivePicturesColor;
            set
            {
                _SplashInactivePicturesColor = value;
                RaisePropertyChanged(() => SplashInactivePicturesColor);
            }
        }

        public Color RightPanelTriangleBackgroundColor
        {
            get => _RightPanelTriangleBackgroundColor;
            set
            {
                _RightPanelTriangleBackgroundColor = value;
                RaisePropertyChanged(() => RightPanelTriangleBackgroundColor);
            }
        }

        public Color RightPanelTriangleIconColor
        {
            get => _RightPanelTriangleIconColor;
            set
            {
                _RightPanelTriangleIconColor = value;
                RaisePropertyChanged(() => RightPanelTriangleIconColor);
            }
        }

        public Color RightPanelTriangleSelectedBackgroundColor
        {
            get => _RightPanelTriangleSelectedBackgroundColor;
            set
            {
                _RightPanelTriangleSelectedBackgroundColor = value;
                RaisePropertyChanged(() => RightPanelTriangleSelectedBackgroundColor);
            }
        }

        public Color RightPanelTriangleSelectedIconColor
        {
            get => _RightPanelTriangleSelectedIconColor;
            set
            {
                _RightPanelTriangleSelectedIconColor = value;
                RaisePropertyChanged(() => RightPanelTriangleSelectedIconColor);
            }
        }

        public Color RightPanelForeground
        {
            get => _RightPanelForeground;
            set
            {
                _RightPanelForeground = value;
                RaisePropertyChanged(() => RightPanelForeground);
            }
        }

        public Color RightPanelItemsForeground
        {
            get => _RightPanelItemsForeground;
            set
            {
                _RightPanelItemsForeground = value;
                RaisePropertyChanged(() => RightPanelItemsForeground);
            }
        }
        public Color LeftMenuIconColor
        {
            get => _LeftMenuIconColor;
            set
            {
                _LeftMenuIconColor = value;
                RaisePropertyChanged(() => LeftMenuIconColor);
            }
        }

        public Color TableActiveIconColor
        {
            get => _TableActiveIconColor;
            set
            {
                _TableActiveIconColor = value;
                RaisePropertyChanged(() => TableActiveIconColor);
            }
        }

        public Color TableInactiveIconColor
        {
            get => _TableInactiveIconColor;
            set
            {
                _TableInactiveIconColor = value;
                RaisePropertyChanged(() => TableInactiveIconColor);
            }
        }

        public Color TableLinkColor
        {
            get => _TableLinkColor;
            set
            {
                _TableLinkColor = value;
                RaisePropertyChanged(() => TableLinkColor);
            }
        }

        public Color ActiveIconColor
        {
            get => _ActiveIconColor;
            set
            {
                _ActiveIconColor = value;
                RaisePropertyChanged(() => ActiveIconColor);
            }
        }

        public Color InactiveIconColor
        {
            get => _InactiveIconColor;
            set
            {
                _InactiveIconColor = value;
                RaisePropertyChanged(() => InactiveIconColor);
            }
        }

        public Color ButtonStartBackgroundColor
        {
            get => _ButtonStartBackgroundColor;
            set
            {
                _ButtonStartBackgroundColor = value;
                RaisePropertyChanged(() => ButtonStartBackgroundColor);
            }
        }

        public Color ButtonEndBackgroundColor
        {
            get => _ButtonEndBackgroundColor;
            set
            {
                _ButtonEndBackgroundColor = value;
                RaisePropertyChanged(() => ButtonEndBackgroundColor);
            }
        }

        public Color ButtonForeground
        {
            get => _ButtonForeground;
            set
            {
                _ButtonForeground = value;
                RaisePropertyChanged(() => ButtonForeground);
            }
        }

        public Color ButtonDisabledStartBackgroundColor
        {
            get => _ButtonDisabledStartBackgroundColor;
            set
            {
                _ButtonDisabledStartBackgroundColor = value;
                RaisePropertyChanged(() => ButtonDisabledStartBackgroundColor);
            }
        }

        public Color ButtonDisabledEndBackgroundColor
        {
            get => _ButtonDisabledEndBackgroundColor;
            set
            {
                _ButtonDisabledEndBackgroundColor = value;
                RaisePropertyChanged(() => ButtonDisabledEndBackgroundColor);
            }
        }

        public Color CalendarEventsBackground
        {
            get => _CalendarEventsBackground;
            set
            {
                _CalendarEventsBackground = value;
                RaisePropertyChanged(() => CalendarEventsBackground);
            }
        }

        public Color CalendarForeground
        {
            get => _CalendarForeground;
            set
            {
                _CalendarForeground = value;
                RaisePropertyChanged(() => CalendarForeground);
            }
        }

        public Color CalendarGridColor
        {
            get => _CalendarGridColor;
            set
            {
                _CalendarGridColor = value;
                RaisePropertyChanged(() => CalendarGridColor);
            }
        }

        public Color CalendarPopupBackground
        {
            get => _CalendarPopupBackground;
            set
            {
                _CalendarPopupBackground = value;
                RaisePropertyChanged(() => CalendarPopupBackground);
            }
        }

        public Color PopupBackground
        {
            get => _PopupBackground;
            set
            {
                _PopupBackground = value;
                RaisePropertyChanged(() => PopupBackground);
            }
        }

        public Color PopupForeground
        {
            get => _PopupForeground;
            set
            {
                _PopupForeground = value;
                RaisePropertyChanged(() => PopupForeground);
            }
        }

        public Color PopupSelectedItemForeground
        {
            get => _PopupSelectedItemForeground;
            set
            {
                _PopupSelectedItemForeground = value;
                RaisePropertyChanged(() => PopupSelectedItemForeground);
            }
        }

        public Color PopupSelectedItemBackground
        {
            get => _PopupSelectedItemBackground;
            set
            {
                _PopupSelectedItemBackground = value;
                RaisePropertyChanged(() => PopupSelectedItemBackground);
            }
        }

        public Color CertBoxBackground
        {
            get => _CertBoxBackground;
            set
            {
                _CertBoxBackground = value;
                RaisePropertyChanged(() => CertBoxBackground);
            }
        }

        public Color CertBoxForeground
        {
            get => _CertBoxForeground;
            set
            {
                _CertBoxForeground = value;
                RaisePropertyChanged(() => CertBoxForeground);
            }
        }

        public Color CertBoxIconColor
        {
            get => _CertBoxIconColor;
            set
            {
                _CertBoxIconColor = value;
                RaisePropertyChanged(() => CertBoxIconColor);
            }
        }

        public Color SelectedPageNumberForeground
        {
            get => _SelectedPageNumberForeground;
            set
            {
                _SelectedPageNumberForeground = value;
                RaisePropertyChanged(() => SelectedPageNumberForeground);
            }
        }

        public Color SelectedPageNumberBackground
        {
            get => _SelectedPageNumberBackground;
            set
            {
                _SelectedPageNumberBackground = value;
                RaisePropertyChanged(() => SelectedPageNumberBackground);
            }
        }

        public Color WarningForeground
        {
            get => _WarningForeground;
            set
            {
                _WarningForeground = value;
                RaisePropertyChanged(() => WarningForeground);
            }
        }

        public Color WarningBackground
        {
            get => _WarningBackground;
            set
            {
                _WarningBackground = value;
                RaisePropertyChanged(() => WarningBackground);
            }
        }

        public Color Forms_CentralPanelBackground
        {
            get => _Forms_CentralPanelBackground;
            set
            {
                _Forms_CentralPanelBackground = value;
                RaisePropertyChanged(() => Forms_CentralPanelBackground);
            }
        }

        public Color Forms_LeftPanel_Background
        {
            get => _Forms_LeftPanel_Background;
            set
            {
                _Forms_LeftPanel_Background = value;
                RaisePropertyChanged(() => Forms_LeftPanel_Background);
            }
        }

        public Color Forms_LeftPanel_ButtonsBackground
        {
            get => _Forms_LeftPanel_ButtonsBackground;
            set
            {
                _Forms_LeftPanel_ButtonsBackground = value;
                RaisePropertyChanged(() => Forms_LeftPanel_ButtonsBackground);
            }
        }

        public Color Forms_LeftPanel_ButtonsDisabledBackground
        {
            get => _Forms_LeftPanel_ButtonsDisabledBackground;
            set
            {
                _Forms_LeftPanel_ButtonsDisabledBackground = value;
                RaisePropertyChanged(() => Forms_LeftPanel_ButtonsDisabledBackground);
            }
        }

        public Color Forms_LeftPanel_ButtonsForeground
        {
            get => _Forms_LeftPanel_ButtonsForeground;
            set
            {
                _Forms_LeftPanel_ButtonsForeground = value;
                RaisePropertyChanged(() => Forms_LeftPanel_ButtonsForeground);
            }
        }

        public Color Forms_TopPanel_Background
        {
            get => _Forms_TopPanel_Background;
            set
            {
                _Forms_TopPanel_Background = value;
                RaisePropertyChanged(() => Forms_TopPanel_Background);
            }
        }

        public Color Forms_TopPanel_ButtonStartBackground
        {
            get => _Forms_TopPanel_ButtonStartBackground;
            set
            {
                _Forms_TopPanel_ButtonStartBackground = value;
                RaisePropertyChanged(() => Forms_TopPanel_ButtonStartBackground);
            }
        }

        public Color Forms_TopPanel_ButtonEndBackground
        {
            get => _Forms_TopPanel_ButtonEndBackground;
            set
            {
                _Forms_TopPanel_ButtonEndBackground = value;
                RaisePropertyChanged(() => Forms_TopPanel_ButtonEndBackground);
            }
        }

        public Color Forms_TopPanel_ButtonForeground
        {
            get => _Forms_TopPanel_ButtonForeground;
            set
            {
                _Forms_TopPanel_ButtonForeground = value;
                RaisePropertyChanged(() => Forms_TopPanel_ButtonForeground);
            }
        }

        public Color Forms_TopPanel_ButtonDisabledStartBackgroundColor
        {
            get => _Forms_TopPanel_ButtonDisabledStartBackgroundColor;
            set
            {
                _Forms_TopPanel_ButtonDisabledStartBackgroundColor = value;
                RaisePropertyChanged(() => Forms_TopPanel_ButtonDisabledStartBackgroundColor);
            }
        }

        public Color Forms_TopPanel_ButtonDisabledEndBackgroundColor
        {
            get => _Forms_TopPanel_ButtonDisabledEndBackgroundColor;
            set
            {
                _Forms_TopPanel_ButtonDisabledEndBackgroundColor = value;
                RaisePropertyChanged(() => Forms_TopPanel_ButtonDisabledEndBackgroundColor);
            }
        }

        public Color Forms_LinkColor
        {
            get => _Forms_LinkColor;
            set
            {
                _Forms_LinkColor = value;
                RaisePropertyChanged(() => Forms_LinkColor);
            }
        }

        public Color Forms_DisabledLinkColor
        {
            get => _Forms_DisabledLinkColor;
            set
            {
                _Forms_DisabledLinkColor = value;
                RaisePropertyChanged(() => Forms_DisabledLinkColor);
            }
        }

        public Color Forms_NameForeground
        {
            get => _Forms_NameForeground;
            set
            {
                _Forms_NameForeground = value;
                RaisePropertyChanged(() => Forms_NameForeground);
            }
        }

        public Color Forms_DateForeground
        {
            get => _Forms_DateForeground;
            set
            {
                _Forms_DateForeground = value;
                RaisePropertyChanged(() => Forms_DateForeground);
            }
        }

        public Color Forms_IconColor
        {
            get => _Forms_IconColor;
            set
            {
                _Forms_IconColor = value;
                RaisePropertyChanged(() => Forms_IconColor);
            }
        }

        public Color Forms_ModalBackground
        {
            get => _Forms_ModalBackground;
            set
            {
                _Forms_ModalBackground = value;
                RaisePropertyChanged(() => Forms_ModalBackground);
            }
        }

        public Color Forms_ModalTitleBackground
        {
            get => _Forms_ModalTitleBackground;
            set
            {
                _Forms_ModalTitleBackground = value;
                RaisePropertyChanged(() => Forms_ModalTitleBackground);
            }
        }



        #endregion
        #region Settings setup

        /// <summary>
        /// Setup settings
        /// </summary>
        protected void SetupSettings()
        {
            // The theme kind is stored as the enum's string value and parsed with an invariant,
            // case-sensitive comparison. The save below writes it back with ToStringValue, so both
            // directions use the same mapping.
            CurrentTheme = LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FromStringValue<ThemeType>(_settingsService.GetSetting<string>("inf:ThemeType"), StringComparison.InvariantCulture);
            // Each property is assigned its stored value first and only afterwards put under
            // WatchForChanges. The watch is therefore registered against the loaded value. Keep
            // this order for every new entry.
            WatchForChanges(() => CurrentTheme, value =>
            {
                // The write sits inside a lambda handed to ChangeSettingWithNotifyRestart, so the
                // store is updated only when that helper invokes the lambda, not at the moment the
                // watch is registered.
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeType", value.ToStringValue()));
            });

            // A stored font family must equal the stored value of exactly one entry in
            // FontFamilies, or GetFontFamilyAdapter throws and setup stops at this point.
            MainTabsFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.MainTabsThemeSettings.FontFamily"));
            WatchForChanges(() => MainTabsFontFamily, value =>
            {
                // The adapter's value is saved, not its display name, so GetFontFamilyAdapter can
                // find it on the next load.
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.MainTabsThemeSettings.FontFamily", value.Value));
            });
            // Font sizes are read and saved as numbers, not strings, unlike colours.
            MainPagesFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.MainTabsThemeSettings.FontSize");
            // Sizes are read with GetSetting<double> and go straight to the property with no
            // helper in between. No lookup or parsing in this class can fail for them, unlike the
            // font and colour reads on either side.
            WatchForChanges(() => MainPagesFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.MainTabsThemeSettings.FontSize", (double)value));
            });
            // Colour reads go through GetColor. A stored string it cannot parse throws here, and
            // because SetupSettings runs in the constructor, the exception escapes the constructor
            // and the view model is not created.
            MainPagesForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.MainTabsThemeSettings.TextColor"));
            WatchForChanges(() => MainPagesForeground, value =>
            {
                // Colours are saved through Color.ToString(), which gives the "#AARRGGBB" form.
                // For example, opaque red 255, green 0, blue 128 is written as "#FFFF0080", and
                // GetColor reads that form back.
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.MainTabsThemeSettings.TextColor", value.ToString()));
            });
            // The background of the main group uses the plain Background key, while the text
            // colour above uses TextColor, both under MainTabsThemeSettings.
            MainPagesBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.MainTabsThemeSettings.Background"));
            WatchForChanges(() => MainPagesBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.MainTabsThemeSettings.Background", value.ToString()));
            });

            // The Additional group mirrors the Main group under AdditionalTabsThemeSettings and
            // adds one more colour, ActiveTextColor.
            AdditionalTabsFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.AdditionalTabsThemeSettings.FontFamily"));
            WatchForChanges(() => AdditionalTabsFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.FontFamily", value.Value));
            });
            AdditionalPagesFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.AdditionalTabsThemeSettings.FontSize");
            WatchForChanges(() => AdditionalPagesFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.FontSize", (double)value));
            });
            AdditionalPagesForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.AdditionalTabsThemeSettings.TextColor"));
            WatchForChanges(() => AdditionalPagesForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.TextColor", value.ToString()));
            });
            // AdditionalPagesActiveForeground is read from and saved to ActiveTextColor. The
            // property says Foreground while the key says TextColor, as with the plain text colour
            // just above.
            AdditionalPagesActiveForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.AdditionalTabsThemeSettings.ActiveTextColor"));
            WatchForChanges(() => AdditionalPagesActiveForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.ActiveTextColor", value.ToString()));
            });
            AdditionalPagesBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.AdditionalTabsThemeSettings.Background"));
            WatchForChanges(() => AdditionalPagesBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.Background", value.ToString()));
            });

            // Left menu values use the LeftMenuButtonsThemeSettings group. The property names drop
            // the word "Buttons", and the sub-menu group below follows the same rule with
            // LeftSubMenuButtonsThemeSettings.
            LeftMenuFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.LeftMenuButtonsThemeSettings.FontFamily"));
            WatchForChanges(() => LeftMenuFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.FontFamily", value.Value));
            });
            LeftMenuFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.LeftMenuButtonsThemeSettings.FontSize");
            WatchForChanges(() => LeftMenuFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.FontSize", (double)value));
            });
            LeftMenuForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.LeftMenuButtonsThemeSettings.TextColor"));
            WatchForChanges(() => LeftMenuForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.TextColor", value.ToString()));
            });
            // The gradient pair uses the keys StartBackgroundColor and EndBackgroundColor, while
            // the properties are named LeftMenuStartBackground and LeftMenuEndBackground, without
            // the trailing "Color".
            LeftMenuStartBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.LeftMenuButtonsThemeSettings.StartBackgroundColor"));
            WatchForChanges(() => LeftMenuStartBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.StartBackgroundColor", value.ToString()));
            });
            LeftMenuEndBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.LeftMenuButtonsThemeSettings.EndBackgroundColor"));
            WatchForChanges(() => LeftMenuEndBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.EndBackgroundColor", value.ToString()));
            });
            // LeftMenuIconColor is grouped with the left menu keys here, even though its property
            // is declared among the icon colours.
            LeftMenuIconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.LeftMenuButtonsThemeSettings.IconColor"));
            WatchForChanges(() => LeftMenuIconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.IconColor", value.ToString()));
            });

            // The sub-menu group has only a font, a size and a text colour, and no background or
            // icon colour of its own.
            LeftSubMenuFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.FontFamily"));
            WatchForChanges(() => LeftSubMenuFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.FontFamily", value.Value));
            });
            LeftSubMenuFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.FontSize");
            WatchForChanges(() => LeftSubMenuFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.FontSize", (double)value));
            });
            LeftSubMenuForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.TextColor"));
            WatchForChanges(() => LeftSubMenuForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.TextColor", value.ToString()));
            });

            // Tree settings nest one level deeper than most groups: TreesThemeSettings, then a
            // sub-key for each element (TreeCaption, ModuleTreeHeader, TreeNode,
            // DirtyTreeNodeHeader), then FontFamily, FontSize or TextColor.
            TreeCaptionFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.TreeCaption.FontFamily"));
            WatchForChanges(() => TreeCaptionFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeCaption.FontFamily", value.Value));
            });
            TreeCaptionFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.TreesThemeSettings.TreeCaption.FontSize");
            WatchForChanges(() => TreeCaptionFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeCaption.FontSize", (double)value));
            });
            TreeCaptionForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.TreeCaption.TextColor"));
            WatchForChanges(() => TreeCaptionForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeCaption.TextColor", value.ToString()));
            });
            // Caption backgrounds use the BackgroundColor key, unlike the shorter Background key
            // of the tab groups. The table caption below uses the same BackgroundColor name.
            TreeCaptionBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.TreeCaption.BackgroundColor"));
            WatchForChanges(() => TreeCaptionBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeCaption.BackgroundColor", value.ToString()));
            });

            // The module tree header keeps "ModuleTreeHeader" both as the sub-key and in the
            // property names, so its three keys are the property names with the group path in
            // front.
            ModuleTreeHeaderFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.FontFamily"));
            WatchForChanges(() => ModuleTreeHeaderFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.FontFamily", value.Value));
            });
            ModuleTreeHeaderFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.FontSize");
            WatchForChanges(() => ModuleTreeHeaderFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.FontSize", (double)value));
            });
            ModuleTreeHeaderForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.TextColor"));
            WatchForChanges(() => ModuleTreeHeaderForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.TextColor", value.ToString()));
            });

            // The TreeNodeHeader properties read the TreeNode sub-key. The "Header" in the
            // property names does not appear in the key.
            TreeNodeHeaderFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.TreeNode.FontFamily"));
            WatchForChanges(() => TreeNodeHeaderFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeNode.FontFamily", value.Value));
            });
            TreeNodeHeaderFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.TreesThemeSettings.TreeNode.FontSize");
            WatchForChanges(() => TreeNodeHeaderFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeNode.FontSize", (double)value));
            });
            TreeNodeHeaderForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.TreeNode.TextColor"));
            WatchForChanges(() => TreeNodeHeaderForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeNode.TextColor", value.ToString()));
            });
            // TreeNodeBackground and TreeMenuButtonColor sit directly under TreesThemeSettings,
            // not under a TreeNode sub-key.
            TreeNodeBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.TreeNodeBackground"));
            WatchForChanges(() => TreeNodeBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeNodeBackground", value.ToString()));
            });
            TreeMenuButtonColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.TreeMenuButtonColor"));
            WatchForChanges(() => TreeMenuButtonColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.TreeMenuButtonColor", value.ToString()));
            });

            // The dirty tree node header, unlike TreeNodeHeader, keeps "Header" in its sub-key,
            // DirtyTreeNodeHeader, so the two tree node groups are named differently in the
            // settings.
            DirtyTreeNodeHeaderFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.FontFamily"));
            WatchForChanges(() => DirtyTreeNodeHeaderFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.FontFamily", value.Value));
            });
            DirtyTreeNodeHeaderFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.FontSize");
            WatchForChanges(() => DirtyTreeNodeHeaderFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.FontSize", (double)value));
            });
            DirtyTreeNodeHeaderForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.TextColor"));
            WatchForChanges(() => DirtyTreeNodeHeaderForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.TextColor", value.ToString()));
            });

            // Headers sit in one flat group, HeadersThemeSettings, with the usual FontFamily,
            // FontSize and TextColor keys plus SubHeadersForeground below.
            HeadersFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.HeadersThemeSettings.FontFamily"));
            WatchForChanges(() => HeadersFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.HeadersThemeSettings.FontFamily", value.Value));
            });
            HeadersFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.HeadersThemeSettings.FontSize");
            WatchForChanges(() => HeadersFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.HeadersThemeSettings.FontSize", (double)value));
            });
            HeadersForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.HeadersThemeSettings.TextColor"));
            WatchForChanges(() => HeadersForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.HeadersThemeSettings.TextColor", value.ToString()));
            });
            // The SubHeadersForeground key matches its property name exactly, unlike the TextColor
            // key that HeadersForeground uses in the same group.
            SubHeadersForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.HeadersThemeSettings.SubHeadersForeground"));
            WatchForChanges(() => SubHeadersForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.HeadersThemeSettings.SubHeadersForeground", value.ToString()));
            });

            // The Fields group nests like the trees: FieldsThemeSettings, then FieldsCaption,
            // Watermark or FieldsText, then the font, size or colour key.
            FieldsCaptionFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.FontFamily"));
            WatchForChanges(() => FieldsCaptionFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.FontFamily", value.Value));
            });
            FieldsCaptionFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.FontSize");
            WatchForChanges(() => FieldsCaptionFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.FontSize", (double)value));
            });
            FieldsCaptionForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.TextColor"));
            WatchForChanges(() => FieldsCaptionForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.TextColor", value.ToString()));
            });

            WatermarkFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.FieldsThemeSettings.Watermark.FontFamily"));
            WatchForChanges(() => WatermarkFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.Watermark.FontFamily", value.Value));
            });
            WatermarkFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.FieldsThemeSettings.Watermark.FontSize");
            WatchForChanges(() => WatermarkFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.Watermark.FontSize", (double)value));
            });
            WatermarkForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FieldsThemeSettings.Watermark.TextColor"));
            WatchForChanges(() => WatermarkForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.Watermark.TextColor", value.ToString()));
            });

            // FieldsText is the last Fields sub-group. Its three values are all required on
            // import, as are the caption and watermark values.
            FieldsTextFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.FieldsThemeSettings.FieldsText.FontFamily"));
            WatchForChanges(() => FieldsTextFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsText.FontFamily", value.Value));
            });
            FieldsTextFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.FieldsThemeSettings.FieldsText.FontSize");
            WatchForChanges(() => FieldsTextFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsText.FontSize", (double)value));
            });
            FieldsTextForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FieldsThemeSettings.FieldsText.TextColor"));
            WatchForChanges(() => FieldsTextForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsText.TextColor", value.ToString()));
            });

            // The table caption reads from TableThemeSettings.Caption. The property prefix
            // "TableCaption" is split into a group and a sub-key.
            TableCaptionFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.Caption.FontFamily"));
            WatchForChanges(() => TableCaptionFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.Caption.FontFamily", value.Value));
            });
            TableCaptionFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.TableThemeSettings.Caption.FontSize");
            WatchForChanges(() => TableCaptionFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.Caption.FontSize", (double)value));
            });
            TableCaptionForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.Caption.TextColor"));
            WatchForChanges(() => TableCaptionForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.Caption.TextColor", value.ToString()));
            });
            TableCaptionBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.Caption.BackgroundColor"));
            WatchForChanges(() => TableCaptionBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.Caption.BackgroundColor", value.ToString()));
            });

            // The table body values sit directly under TableThemeSettings, beside the Caption
            // sub-key, rather than under a sub-key of their own.
            TableFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.FontFamily"));
            WatchForChanges(() => TableFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.FontFamily", value.Value));
            });
            TableFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.TableThemeSettings.FontSize");
            WatchForChanges(() => TableFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.FontSize", (double)value));
            });
            TableForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.TextColor"));
            WatchForChanges(() => TableForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.TextColor", value.ToString()));
            });
            TableBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.BackgroundColor"));
            WatchForChanges(() => TableBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.BackgroundColor", value.ToString()));
            });
            ViewedDocInListForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.ViewedDocTextColor"));
            WatchForChanges(() => ViewedDocInListForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.ViewedDocTextColor", value.ToString()));
            });
            // SelectedTableRowForeground is read from SelectedTextColor and
            // SelectedTableRowBackground from SelectedBackground. The "TableRow" part of the names
            // does not appear in the keys.
            SelectedTableRowForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.SelectedTextColor"));
            WatchForChanges(() => SelectedTableRowForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.SelectedTextColor", value.ToString()));
            });
            NotViewedDocInListForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.NotViewedDocTextColor"));
            WatchForChanges(() => NotViewedDocInListForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.NotViewedDocTextColor", value.ToString()));
            });
            SelectedTableRowBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.SelectedBackground"));
            WatchForChanges(() => SelectedTableRowBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.SelectedBackground", value.ToString()));
            });
            // The table icon colours and link colour are stored under TableThemeSettings,
            // separately from the general ActiveIconColor and InactiveIconColor keys below.
            TableActiveIconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.ActiveIconColor"));
            WatchForChanges(() => TableActiveIconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.ActiveIconColor", value.ToString()));
            });
            TableInactiveIconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.InactiveIconColor"));
            WatchForChanges(() => TableInactiveIconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.InactiveIconColor", value.ToString()));
            });
            TableLinkColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.TableThemeSettings.LinkColor"));
            WatchForChanges(() => TableLinkColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.TableThemeSettings.LinkColor", value.ToString()));
            });

            // The Links group, LinksThemeSettings, holds the font, size and colours used for links
            // outside tables. The table link colour is stored elsewhere, under TableThemeSettings.
            LinksFontFamily = GetFontFamilyAdapter(_settingsService.GetSetting<string>("inf:ThemeSettings.LinksThemeSettings.FontFamily"));
            WatchForChanges(() => LinksFontFamily, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LinksThemeSettings.FontFamily", value.Value));
            });
            LinksFontSize = _settingsService.GetSetting<double>("inf:ThemeSettings.LinksThemeSettings.FontSize");
            WatchForChanges(() => LinksFontSize, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LinksThemeSettings.FontSize", (double)value));
            });
            LinksForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.LinksThemeSettings.TextColor"));
            WatchForChanges(() => LinksForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LinksThemeSettings.TextColor", value.ToString()));
            });
            DisabledLinksForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.LinksThemeSettings.DisabledLinkColor"));
            WatchForChanges(() => DisabledLinksForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LinksThemeSettings.DisabledLinkColor", value.ToString()));
            });

            // The block colours have no group at all. Each key is "inf:ThemeSettings." followed by
            // the property name, for example LeftBlockBackgroundColor.
            LeftBlockBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.LeftBlockBackgroundColor"));
            WatchForChanges(() => LeftBlockBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.LeftBlockBackgroundColor", value.ToString()));
            });
            CentralBlockBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.CentralBlockBackgroundColor"));
            WatchForChanges(() => CentralBlockBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.CentralBlockBackgroundColor", value.ToString()));
            });
            // ModalWindowBackgroundColor is read among the block colours and, like them, its key
            // is the property name directly under ThemeSettings.
            ModalWindowBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ModalWindowBackgroundColor"));            
            WatchForChanges(() => ModalWindowBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ModalWindowBackgroundColor", value.ToString()));
            });
            RightBlockBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.RightBlockBackgroundColor"));
            WatchForChanges(() => RightBlockBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.RightBlockBackgroundColor", value.ToString()));
            });
            RightPanelItemsBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.RightPanelItemsBackgroundColor"));            
            WatchForChanges(() => RightPanelItemsBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.RightPanelItemsBackgroundColor", value.ToString()));
            });
            // The triangle colours come as a normal pair and a selected pair, each with a
            // background and an icon colour. Each key is the property name directly under
            // ThemeSettings.
            RightPanelTriangleBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.RightPanelTriangleBackgroundColor"));
            WatchForChanges(() => RightPanelTriangleBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.RightPanelTriangleBackgroundColor", value.ToString()));
            });

            RightPanelTriangleIconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.RightPanelTriangleIconColor"));
            WatchForChanges(() => RightPanelTriangleIconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.RightPanelTriangleIconColor", value.ToString()));
            });

            RightPanelTriangleSelectedBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.RightPanelTriangleSelectedBackgroundColor"));
            WatchForChanges(() => RightPanelTriangleSelectedBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.RightPanelTriangleSelectedBackgroundColor", value.ToString()));
            });

            RightPanelTriangleSelectedIconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.RightPanelTriangleSelectedIconColor"));
            WatchForChanges(() => RightPanelTriangleSelectedIconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.RightPanelTriangleSelectedIconColor", value.ToString()));
            });

            // The right panel text colours use the "RightPanel." sub-key, while the other right
            // panel colours are stored directly under ThemeSettings.
            RightPanelForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.RightPanel.Foreground"));
            WatchForChanges(() => RightPanelForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.RightPanel.Foreground", value.ToString()));
            });


            RightPanelItemsForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.RightPanel.ItemsForeground"));
            WatchForChanges(() => RightPanelItemsForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.RightPanel.ItemsForeground", value.ToString()));
            });

            // The title gradient keys put Background before Start or End, as in
            // MainTitleBackgroundStartColor, while the properties put it after, as in
            // MainTitleStartBackgroundColor. The modal title pair below follows the same pattern.
            MainTitleStartBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.MainTitleBackgroundStartColor"));
            WatchForChanges(() => MainTitleStartBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.MainTitleBackgroundStartColor", value.ToString()));
            });
            MainTitleEndBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.MainTitleBackgroundEndColor"));
            WatchForChanges(() => MainTitleEndBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.MainTitleBackgroundEndColor", value.ToString()));
            });
            ModalTitleStartBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ModalTitleBackgroundStartColor"));
            WatchForChanges(() => ModalTitleStartBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ModalTitleBackgroundStartColor", value.ToString()));
            });
            ModalTitleEndBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ModalTitleBackgroundEndColor"));
            WatchForChanges(() => ModalTitleEndBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ModalTitleBackgroundEndColor", value.ToString()));
            });

            // Splash colours are stored under SplashThemeSettings, with the keys Background,
            // BorderColor, PicturesColor, InactivePicturesColor and TextForeground.
            SplashBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.SplashThemeSettings.Background"));
            WatchForChanges(() => SplashBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.SplashThemeSettings.Background", value.ToString()));
            });

            SplashBorderColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.SplashThemeSettings.BorderColor"));
            WatchForChanges(() => SplashBorderColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.SplashThemeSettings.BorderColor", value.ToString()));
            });

            SplashPicturesColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.SplashThemeSettings.PicturesColor"));
            WatchForChanges(() => SplashPicturesColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.SplashThemeSettings.PicturesColor", value.ToString()));
            });

            SplashInactivePicturesColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.SplashThemeSettings.InactivePicturesColor"));
            WatchForChanges(() => SplashInactivePicturesColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.SplashThemeSettings.InactivePicturesColor", value.ToString()));
            });

            SplashTextForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.SplashThemeSettings.TextForeground"));
            WatchForChanges(() => SplashTextForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.SplashThemeSettings.TextForeground", value.ToString()));
            });

            // The general icon colours are keyed directly by property name under ThemeSettings,
            // apart from the table and left menu icon colours read earlier.
            ActiveIconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ActiveIconColor"));
            WatchForChanges(() => ActiveIconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ActiveIconColor", value.ToString()));
            });

            InactiveIconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.InactiveIconColor"));
            WatchForChanges(() => InactiveIconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.InactiveIconColor", value.ToString()));
            });


            // Button keys drop the "Button" prefix inside ButtonsSettings. For example,
            // ButtonForeground is read from ButtonsSettings.Foreground.
            ButtonStartBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ButtonsSettings.StartBackgroundColor"));
            WatchForChanges(() => ButtonStartBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ButtonsSettings.StartBackgroundColor", value.ToString()));
            });
            ButtonEndBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ButtonsSettings.EndBackgroundColor"));
            WatchForChanges(() => ButtonEndBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ButtonsSettings.EndBackgroundColor", value.ToString()));
            });
            ButtonForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ButtonsSettings.Foreground"));
            WatchForChanges(() => ButtonForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ButtonsSettings.Foreground", value.ToString()));
            });
            ButtonDisabledStartBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ButtonsSettings.DisabledStartBackgroundColor"));
            WatchForChanges(() => ButtonDisabledStartBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ButtonsSettings.DisabledStartBackgroundColor", value.ToString()));
            });
            ButtonDisabledEndBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.ButtonsSettings.DisabledEndBackgroundColor"));
            WatchForChanges(() => ButtonDisabledEndBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.ButtonsSettings.DisabledEndBackgroundColor", value.ToString()));
            });

            // Each calendar property reads the CalendarSettings key that matches its name without
            // the Calendar prefix.
            CalendarEventsBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.CalendarSettings.EventsBackground"));
            WatchForChanges(() => CalendarEventsBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.CalendarSettings.EventsBackground", value.ToString()));
            });
            CalendarForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.CalendarSettings.Foreground"));
            WatchForChanges(() => CalendarForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.CalendarSettings.Foreground", value.ToString()));
            });
            CalendarGridColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.CalendarSettings.GridColor"));
            WatchForChanges(() => CalendarGridColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.CalendarSettings.GridColor", value.ToString()));
            });
            CalendarPopupBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.CalendarSettings.PopupBackground"));
            WatchForChanges(() => CalendarPopupBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.CalendarSettings.PopupBackground", value.ToString()));
            });

            // Popup values are read background first, then foreground, then the selected pair. The
            // order has no effect, because every read and watch touches only its own key and
            // property.
            PopupBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.PopupSettings.Background"));
            WatchForChanges(() => PopupBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.PopupSettings.Background", value.ToString()));
            });
            PopupForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.PopupSettings.Foreground"));
            WatchForChanges(() => PopupForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.PopupSettings.Foreground", value.ToString()));
            });
            PopupSelectedItemBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.PopupSettings.SelectedBackground"));
            WatchForChanges(() => PopupSelectedItemBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.PopupSettings.SelectedBackground", value.ToString()));
            });
            PopupSelectedItemForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.PopupSettings.SelectedForeground"));
            WatchForChanges(() => PopupSelectedItemForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.PopupSettings.SelectedForeground", value.ToString()));
            });

            // CertBox properties map to CertBoxSettings keys by dropping the CertBox prefix.
            CertBoxBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.CertBoxSettings.Background"));
            WatchForChanges(() => CertBoxBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.CertBoxSettings.Background", value.ToString()));
            });
            CertBoxForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.CertBoxSettings.Foreground"));
            WatchForChanges(() => CertBoxForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.CertBoxSettings.Foreground", value.ToString()));
            });
            CertBoxIconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.CertBoxSettings.IconColor"));
            WatchForChanges(() => CertBoxIconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.CertBoxSettings.IconColor", value.ToString()));
            });

            // Page number colours are read background first, although their fields are declared
            // foreground first. The order does not matter here.
            SelectedPageNumberBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.SelectedPageNumberBackground"));
            WatchForChanges(() => SelectedPageNumberBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.SelectedPageNumberBackground", value.ToString()));
            });
            SelectedPageNumberForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.SelectedPageNumberForeground"));
            WatchForChanges(() => SelectedPageNumberForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.SelectedPageNumberForeground", value.ToString()));
            });

            // Warning keys, Background and Foreground, sit under WarningSettings.
            WarningBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.WarningSettings.Background"));
            WatchForChanges(() => WarningBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.WarningSettings.Background", value.ToString()));
            });
            WarningForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.WarningSettings.Foreground"));
            WatchForChanges(() => WarningForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.WarningSettings.Foreground", value.ToString()));
            });

            // The FormsSettings keys use an underscore for sub-areas, such as
            // "LeftPanel_Background", and these match the property names without the "Forms_"
            // prefix.
            Forms_CentralPanelBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.CentralPanelBackground"));
            WatchForChanges(() => Forms_CentralPanelBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.CentralPanelBackground", value.ToString()));
            });
            // The Forms entries are not in declaration order, which has no effect: each pair reads
            // one key and watches one property, and no entry depends on another.
            Forms_DateForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.DateForeground"));
            WatchForChanges(() => Forms_DateForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.DateForeground", value.ToString()));
            });
            Forms_IconColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.IconColor"));
            WatchForChanges(() => Forms_IconColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.IconColor", value.ToString()));
            });
            Forms_LeftPanel_Background = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.LeftPanel_Background"));
            WatchForChanges(() => Forms_LeftPanel_Background, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.LeftPanel_Background", value.ToString()));
            });
            Forms_LeftPanel_ButtonsBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsBackground"));
            WatchForChanges(() => Forms_LeftPanel_ButtonsBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsBackground", value.ToString()));
            });
            Forms_LeftPanel_ButtonsDisabledBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsDisabledBackground"));
            WatchForChanges(() => Forms_LeftPanel_ButtonsDisabledBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsDisabledBackground", value.ToString()));
            });
            Forms_LeftPanel_ButtonsForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsForeground"));
            WatchForChanges(() => Forms_LeftPanel_ButtonsForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsForeground", value.ToString()));
            });
            Forms_LinkColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.LinkColor"));
            WatchForChanges(() => Forms_LinkColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.LinkColor", value.ToString()));
            });
            Forms_DisabledLinkColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.DisabledLinkColor"));
            WatchForChanges(() => Forms_DisabledLinkColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.DisabledLinkColor", value.ToString()));
            });
            Forms_ModalBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.ModalBackground"));
            WatchForChanges(() => Forms_ModalBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.ModalBackground", value.ToString()));
            });
            Forms_NameForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.NameForeground"));
            WatchForChanges(() => Forms_NameForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.NameForeground", value.ToString()));
            });

            // The top panel colours use the TopPanel_ part of the key, just as the left panel
            // colours use LeftPanel_.
            Forms_TopPanel_Background = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.TopPanel_Background"));
            WatchForChanges(() => Forms_TopPanel_Background, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.TopPanel_Background", value.ToString()));
            });
            Forms_TopPanel_ButtonDisabledEndBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.TopPanel_ButtonDisabledEndBackgroundColor"));
            WatchForChanges(() => Forms_TopPanel_ButtonDisabledEndBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonDisabledEndBackgroundColor", value.ToString()));
            });
            Forms_TopPanel_ButtonDisabledStartBackgroundColor = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.TopPanel_ButtonDisabledStartBackgroundColor"));
            WatchForChanges(() => Forms_TopPanel_ButtonDisabledStartBackgroundColor, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonDisabledStartBackgroundColor", value.ToString()));
            });
            Forms_TopPanel_ButtonEndBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.TopPanel_ButtonEndBackground"));
            WatchForChanges(() => Forms_TopPanel_ButtonEndBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonEndBackground", value.ToString()));
            });
            Forms_TopPanel_ButtonForeground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.TopPanel_ButtonForeground"));
            WatchForChanges(() => Forms_TopPanel_ButtonForeground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonForeground", value.ToString()));
            });
            Forms_TopPanel_ButtonStartBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.TopPanel_ButtonStartBackground"));
            WatchForChanges(() => Forms_TopPanel_ButtonStartBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonStartBackground", value.ToString()));
            });
            // The final entry. When SetupSettings gets this far, every property has its stored
            // value and its watch.
            Forms_ModalTitleBackground = GetColor(_settingsService.GetSetting<string>("inf:ThemeSettings.FormsSettings.ModalTitleBackground"));
            WatchForChanges(() => Forms_ModalTitleBackground, value =>
            {
                ChangeSettingWithNotifyRestart(() => _settingsService.SaveSetting("inf:ThemeSettings.FormsSettings.ModalTitleBackground", value.ToString()));
            });
        }
        #endregion
        #region Event handlers

        /// <summary>
        /// Event handler for <see cref="IsModuleSettingsChangedEventArg"/>
        /// </summary>
        /// <param name="arg">Event arguments</param>
        protected void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            // When this page has unsaved edits, it marks the shared event argument and adds its
            // own save to the list. A page with no edits leaves the argument untouched, so it
            // never clears a flag set by another page.
            if (SaveChangedSettings.CanExecute(null))
            {
                arg.HasSettingsChanges = true;
                // The added action calls the command through the property each time it runs, and
                // the publisher of the event decides when, or whether, to run it.
                arg.SaveSettingsActions.Add(() => SaveChangedSettings.Execute(null));
            }
        }

        /// <summary>
        /// Event handler for <see cref="DiscardSettingsChangesEvent"/>
        /// </summary>
        /// <param name="arg">Event arguments</param>
        protected void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            // The event argument is not used. Any discard request resets this page.
            DiscardChanges();
        }

        #endregion
        #region Helpers

        /// <summary>
        /// Get font family adapter by name
        /// </summary>
        /// <param name="fontFamily">Font family name</param>
        /// <returns>FontFamily adapter</returns>
        protected FontFamilyAdapter GetFontFamilyAdapter(string fontFamily)
        {
            // Single throws when no entry, or more than one entry, matches the name. A stored or
            // imported font that is not in FontFamilies therefore fails, both during setup and
            // during import.
            return FontFamilies.Single(f => f.Value == fontFamily);
        }

        /// <summary>
        /// Get color from string value
        /// </summary>
        /// <param name="colorValue">Color string value</param>
        /// <returns>Color object</returns>
        protected Color GetColor(string colorValue)
        {
            // ColorConverter accepts both "#AARRGGBB" or "#RRGGBB" strings and named colours. A
            // string it cannot parse throws, and during import that exception ends in the error
            // dialog.
            return (Color)ColorConverter.ConvertFromString(colorValue);
        }

        /// <summary>
        /// Export command handler
        /// </summary>
        protected void HandleExportTheme()
        {
            // "CustomTheme.xml" is only the suggested file name. The user can type any name.
            var execute = _dialogService.ExecuteSaveFileDialog("CustomTheme.xml");
            // Any result other than OK, such as a cancelled dialog, ends the method with no file
            // written and no message. Second holds the chosen path.
            if (execute.First == DialogResult.OK)
            {
                // The extension check ignores case, so "Theme.XML" is kept as it is, while "theme"
                // becomes "theme.xml".
                var filePath = execute.Second.ToLower().EndsWith(".xml") ? execute.Second : execute.Second + ".xml";

                // CurrentTheme is not exported, so an import changes colours, fonts and sizes but
                // never the theme kind.
                var themeSettingsExport = new ThemeSettingsExport
                {
                    AdditionalPagesActiveForeground = AdditionalPagesActiveForeground.ToString(),
                    AdditionalPagesFontSize = AdditionalPagesFontSize,
                    AdditionalPagesForeground = AdditionalPagesForeground.ToString(),
                    AdditionalTabsFontFamily = AdditionalTabsFontFamily.Value,
                    AdditionalPagesBackground = AdditionalPagesBackground.ToString(),
                    CentralBlockBackgroundColor = CentralBlockBackgroundColor.ToString(),
                    DirtyTreeNodeHeaderFontFamily = DirtyTreeNodeHeaderFontFamily.Value,
                    DirtyTreeNodeHeaderFontSize = DirtyTreeNodeHeaderFontSize,
                    DirtyTreeNodeHeaderForeground = DirtyTreeNodeHeaderForeground.ToString(),
                    DisabledLinksForeground = DisabledLinksForeground.ToString(),
                    FieldsCaptionFontFamily = FieldsCaptionFontFamily.Value,
                    FieldsCaptionFontSize = FieldsCaptionFontSize,
                    FieldsCaptionForeground = FieldsCaptionForeground.ToString(),
                    FieldsTextFontFamily = FieldsTextFontFamily.Value,
                    FieldsTextFontSize = FieldsTextFontSize,
                    FieldsTextForeground = FieldsTextForeground.ToString(),
                    HeadersFontFamily = HeadersFontFamily.Value,
                    HeadersFontSize = HeadersFontSize,
                    HeadersForeground = HeadersForeground.ToString(),
                    LeftBlockBackgroundColor = LeftBlockBackgroundColor.ToString(),
                    LeftMenuEndBackground = LeftMenuEndBackground.ToString(),
                    LeftMenuFontFamily = LeftMenuFontFamily.Value,
                    LeftMenuFontSize = LeftMenuFontSize,
                    LeftMenuForeground = LeftMenuForeground.ToString(),
                    LeftMenuStartBackground = LeftMenuStartBackground.ToString(),
                    LeftSubMenuFontFamily = LeftSubMenuFontFamily.Value,
                    LeftSubMenuFontSize = LeftSubMenuFontSize,
                    LeftSubMenuForeground = LeftSubMenuForeground.ToString(),
                    LinksFontFamily = LinksFontFamily.Value,
                    LinksFontSize = LinksFontSize,
                    LinksForeground = LinksForeground.ToString(),
                    MainPagesFontSize = MainPagesFontSize,
                    MainPagesForeground = MainPagesForeground.ToString(),
                    MainTabsFontFamily = MainTabsFontFamily.Value,
                    MainPagesBackground = MainPagesBackground.ToString(),
                    MainTitleEndBackgroundColor = MainTitleEndBackgroundColor.ToString(),
                    MainTitleStartBackgroundColor = MainTitleStartBackgroundColor.ToString(),
                    ModalTitleEndBackgroundColor = ModalTitleEndBackgroundColor.ToString(),
                    ModalTitleStartBackgroundColor = ModalTitleStartBackgroundColor.ToString(),
                    ModalWindowBackgroundColor = ModalWindowBackgroundColor.ToString(),
                    ModuleTreeHeaderFontFamily = ModuleTreeHeaderFontFamily.Value,
                    ModuleTreeHeaderFontSize = ModuleTreeHeaderFontSize,
                    ModuleTreeHeaderForeground = ModuleTreeHeaderForeground.ToString(),
                    NotViewedDocInListForeground = NotViewedDocInListForeground.ToString(),
                    RightBlockBackgroundColor = RightBlockBackgroundColor.ToString(),
                    RightPanelItemsBackgroundColor = RightPanelItemsBackgroundColor.ToString(),
                    SelectedTableRowBackground = SelectedTableRowBackground.ToString(),
                    SelectedTableRowForeground = SelectedTableRowForeground.ToString(),
                    SplashBackgroundColor = SplashBackgroundColor.ToString(),
                    SplashBorderColor = SplashBorderColor.ToString(),
                    SplashPicturesColor = SplashPicturesColor.ToString(),
                    TableBackground = TableBackground.ToString(),
                    TableCaptionBackground = TableCaptionBackground.ToString(),
                    TableCaptionFontFamily = TableCaptionFontFamily.Value,
                    TableCaptionFontSize = TableCaptionFontSize,
                    TableCaptionForeground = TableCaptionForeground.ToString(),
                    TableFontFamily = TableFontFamily.Value,
                    TableFontSize = TableFontSize,
                    TableForeground = TableForeground.ToString(),
                    TableLinkColor = TableLinkColor.ToString(),
                    TreeCaptionFontFamily = TreeCaptionFontFamily.Value,
                    TreeCaptionFontSize = TreeCaptionFontSize,
                    TreeCaptionForeground = TreeCaptionForeground.ToString(),
                    TreeNodeHeaderFontFamily = TreeNodeHeaderFontFamily.Value,
                    TreeNodeHeaderFontSize = TreeNodeHeaderFontSize,
                    TreeNodeHeaderForeground = TreeNodeHeaderForeground.ToString(),
                    TreeNodeBackground = TreeNodeBackground.ToString(),
                    TreeMenuButtonColor = TreeMenuButtonColor.ToString(),
                    ViewedDocInListForeground = ViewedDocInListForeground.ToString(),
                    WatermarkFontFamily = WatermarkFontFamily.Value,
                    WatermarkFontSize = WatermarkFontSize,
                    WatermarkForeground = WatermarkForeground.ToString(),
                    RightPanelTriangleBackgroundColor = RightPanelTriangleBackgroundColor.ToString(),
                    RightPanelTriangleIconColor = RightPanelTriangleIconColor.ToString(),
                    RightPanelTriangleSelectedBackgroundColor = RightPanelTriangleSelectedBackgroundColor.ToString(),
                    RightPanelTriangleSelectedIconColor = RightPanelTriangleSelectedIconColor.ToString(),
                    RightPanelForeground = RightPanelForeground.ToString(),
                    RightPanelItemsForeground = RightPanelItemsForeground.ToString(),
                    SplashInactiveColor = SplashInactivePicturesColor.ToString(),
                    SplashTextColor = SplashTextForeground.ToString(),
                    SubHeadersForeground = SubHeadersForeground.ToString(),
                    ActiveIconColor = ActiveIconColor.ToString(),
                    InactiveIconColor = InactiveIconColor.ToString(),
                    TableActiveIconColor = TableActiveIconColor.ToString(),
                    TableInactiveIconColor = TableInactiveIconColor.ToString(),
                    LeftMenuIconColor = LeftMenuIconColor.ToString(),
                    ButtonForeground = ButtonForeground.ToString(),
                    ButtonStartBackgroundColor = ButtonStartBackgroundColor.ToString(),
                    ButtonEndBackgroundColor = ButtonEndBackgroundColor.ToString(),
                    ButtonDisabledStartBackgroundColor = ButtonDisabledStartBackgroundColor.ToString(),
                    ButtonDisabledEndBackgroundColor = ButtonDisabledEndBackgroundColor.ToString(),
                    TreeCaptionBackground = TreeCaptionBackground.ToString(),
                    CalendarEventsBackground = CalendarEventsBackground.ToString(),
                    CalendarForeground = CalendarForeground.ToString(),
                    CalendarGridColor = CalendarGridColor.ToString(),
                    CalendarPopupBackground = CalendarPopupBackground.ToString(),
                    PopupBackground = PopupBackground.ToString(),
                    PopupForeground = PopupForeground.ToString(),
                    PopupSelectedItemBackground = PopupSelectedItemBackground.ToString(),
                    PopupSelectedItemForeground = PopupSelectedItemForeground.ToString(),
                    CertBoxBackground = CertBoxBackground.ToString(),
                    CertBoxForeground = CertBoxForeground.ToString(),
                    CertBoxIconColor = CertBoxIconColor.ToString(),
                    SelectedPageNumberBackground = SelectedPageNumberBackground.ToString(),
                    SelectedPageNumberForeground = SelectedPageNumberForeground.ToString(),
                    WarningBackground = WarningBackground.ToString(),
                    WarningForeground = WarningForeground.ToString(),
                    Forms_CentralPanelBackground = Forms_CentralPanelBackground.ToString(),
                    Forms_TopPanel_ButtonStartBackground = Forms_TopPanel_ButtonStartBackground.ToString(),
                    Forms_TopPanel_ButtonForeground = Forms_TopPanel_ButtonForeground.ToString(),
                    Forms_TopPanel_ButtonEndBackground = Forms_TopPanel_ButtonEndBackground.ToString(),
                    Forms_TopPanel_ButtonDisabledStartBackgroundColor = Forms_TopPanel_ButtonDisabledStartBackgroundColor.ToString(),
                    Forms_TopPanel_ButtonDisabledEndBackgroundColor = Forms_TopPanel_ButtonDisabledEndBackgroundColor.ToString(),
                    Forms_TopPanel_Background = Forms_TopPanel_Background.ToString(),
                    Forms_NameForeground = Forms_NameForeground.ToString(),
                    Forms_DateForeground = Forms_DateForeground.ToString(),
                    Forms_IconColor = Forms_IconColor.ToString(),
                    Forms_LeftPanel_Background = Forms_LeftPanel_Background.ToString(),
                    Forms_LeftPanel_ButtonsBackground = Forms_LeftPanel_ButtonsBackground.ToString(),
                    Forms_LeftPanel_ButtonsDisabledBackground = Forms_LeftPanel_ButtonsDisabledBackground.ToString(),
                    Forms_LeftPanel_ButtonsForeground = Forms_LeftPanel_ButtonsForeground.ToString(),
                    Forms_LinkColor = Forms_LinkColor.ToString(),
                    Forms_DisabledLinkColor = Forms_DisabledLinkColor.ToString(),
                    Forms_ModalBackground = Forms_ModalBackground.ToString(),
                    Forms_ModalTitleBackground = Forms_ModalTitleBackground.ToString()
                };

                // The using block closes the stream before the info dialog appears, so the file is
                // complete once the user sees the message.
                using (Stream stream = _fileService.CreateFile(filePath))
                {
                    // Exceptions from creating or writing the file are not caught in this method.
                    new XmlSerializer(themeSettingsExport.GetType()).Serialize(stream, themeSettingsExport);
                }

                // Reached only when creating, serialising and closing the file all succeeded. An
                // exception above leaves the method before this message, and because the method
                // has no catch, that exception reaches whatever executed the command.
                InfoDialog.Raise("Экспорт выполнен");
            }
        }

        /// <summary>
        /// Import command handler
        /// </summary>
        protected void HandleImportTheme()
        {
            // Only files matching *.xml are offered in the picker.
            var execute = _dialogService.ExecuteSelectFileDialog("Файлы XML|*.xml");
            // Cancelling the file picker leaves every property as it was and shows no dialog.
            if (execute.First == DialogResult.OK)
            {
                // A single try covers opening, parsing and every assignment, so any failure in
                // these steps ends in ErrorDialog instead of reaching the caller of the command.
                try
                {
                    // Declared outside the using blocks so that the parsed object outlives the
                    // stream. Every assignment below works from this copy in memory, after the
                    // file has been closed.
                    ThemeSettingsExport importedTheme;

                    // The file is opened with false passed to OpenFile and is read only through
                    // the XmlReader below.
                    using (Stream stream = _fileService.OpenFile(execute.Second, false))
                    using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        // Any element missing from the file keeps the serializer's default value:
                        // null for strings and 0 for font sizes. A file without, for example, a
                        // TableFontSize element therefore imports a size of 0.
                        importedTheme = (ThemeSettingsExport)(new XmlSerializer(typeof(ThemeSettingsExport)).Deserialize(reader));
                    }

                    // Assignments go through the properties, not the fields, so each imported
                    // value is seen by the change watches registered in SetupSettings, just like a
                    // manual edit.
                    AdditionalPagesActiveForeground = GetColor(importedTheme.AdditionalPagesActiveForeground);
                    // Sizes are copied as they are, with no minimum or maximum. A 0 or a negative
                    // number from the file is assigned and then handled by the watch like any
                    // other edit.
                    AdditionalPagesFontSize = importedTheme.AdditionalPagesFontSize;
                    // Values wrapped in an IsNullOrEmpty check are optional. If the element is
                    // missing or empty, the current value stays. The unguarded values around them
                    // are required: a missing colour makes GetColor throw, and a missing font
                    // makes GetFontFamilyAdapter throw.
                    if (!string.IsNullOrEmpty(importedTheme.AdditionalPagesBackground))
                    {
                        // For a file with no AdditionalPagesBackground element, the member stays
                        // null, the check fails and the current background stays in place, while
                        // the required colours around it still have to be present.
                        AdditionalPagesBackground = GetColor(importedTheme.AdditionalPagesBackground);
                    }
                    // If an exception is raised partway through, the values assigned before it
                    // stay applied, and only the rest of the file is skipped.
                    WatermarkForeground = GetColor(importedTheme.WatermarkForeground);
                    // Worked trace: if WatermarkFontFamily in the file is "./#Other", the lookup
                    // on the next line throws. By then AdditionalPagesActiveForeground,
                    // AdditionalPagesFontSize, AdditionalPagesBackground (if present),
                    // WatermarkForeground and WatermarkFontSize have already been assigned.
                    WatermarkFontSize = importedTheme.WatermarkFontSize;
                    // The imported font is matched exactly against each adapter's Value with
                    // string equality. "./#segoe ui" therefore does not match "./#Segoe UI", and
                    // the import stops here.
                    WatermarkFontFamily = GetFontFamilyAdapter(importedTheme.WatermarkFontFamily);
                    // The remaining required values follow in roughly alphabetical order of their
                    // names. The order matters only for failures, because it decides which values
                    // are already applied when one throws.
                    ViewedDocInListForeground = GetColor(importedTheme.ViewedDocInListForeground);
                    TreeNodeHeaderForeground = GetColor(importedTheme.TreeNodeHeaderForeground);
                    TreeNodeHeaderFontSize = importedTheme.TreeNodeHeaderFontSize;
                    AdditionalPagesForeground = GetColor(importedTheme.AdditionalPagesForeground);
                    // Fonts in the file are the adapters' Value strings that HandleExportTheme
                    // writes. A file exported by this class therefore passes these lookups as long
                    // as FontFamilies still contains the same entries.
                    AdditionalTabsFontFamily = GetFontFamilyAdapter(importedTheme.AdditionalTabsFontFamily);
                    CentralBlockBackgroundColor = GetColor(importedTheme.CentralBlockBackgroundColor);
                    DirtyTreeNodeHeaderFontFamily = GetFontFamilyAdapter(importedTheme.DirtyTreeNodeHeaderFontFamily);
                    DirtyTreeNodeHeaderFontSize = importedTheme.DirtyTreeNodeHeaderFontSize;
                    DirtyTreeNodeHeaderForeground = GetColor(importedTheme.DirtyTreeNodeHeaderForeground);
                    DisabledLinksForeground = GetColor(importedTheme.DisabledLinksForeground);
                    FieldsCaptionFontFamily = GetFontFamilyAdapter(importedTheme.FieldsCaptionFontFamily);
                    FieldsCaptionFontSize = importedTheme.FieldsCaptionFontSize;
                    FieldsCaptionForeground = GetColor(importedTheme.FieldsCaptionForeground);
                    FieldsTextFontFamily = GetFontFamilyAdapter(importedTheme.FieldsTextFontFamily);
                    FieldsTextFontSize = importedTheme.FieldsTextFontSize;
                    FieldsTextForeground = GetColor(importedTheme.FieldsTextForeground);
                    HeadersFontFamily = GetFontFamilyAdapter(importedTheme.HeadersFontFamily);
                    HeadersFontSize = importedTheme.HeadersFontSize;
                    HeadersForeground = GetColor(importedTheme.HeadersForeground);
                    LeftBlockBackgroundColor = GetColor(importedTheme.LeftBlockBackgroundColor);
                    LeftMenuEndBackground = GetColor(importedTheme.LeftMenuEndBackground);
                    LeftMenuFontFamily = GetFontFamilyAdapter(importedTheme.LeftMenuFontFamily);
                    LeftMenuFontSize = importedTheme.LeftMenuFontSize;
                    LeftMenuForeground = GetColor(importedTheme.LeftMenuForeground);
                    LeftMenuStartBackground = GetColor(importedTheme.LeftMenuStartBackground);
                    LeftSubMenuFontFamily = GetFontFamilyAdapter(importedTheme.LeftSubMenuFontFamily);
                    LeftSubMenuFontSize = importedTheme.LeftSubMenuFontSize;
                    LeftSubMenuForeground = GetColor(importedTheme.LeftSubMenuForeground);
                    LinksFontFamily = GetFontFamilyAdapter(importedTheme.LinksFontFamily);
                    LinksFontSize = importedTheme.LinksFontSize;
                    LinksForeground = GetColor(importedTheme.LinksForeground);
                    // The main group is read from MainPagesFontSize, MainPagesForeground and
                    // MainTabsFontFamily, the same member names that HandleExportTheme fills, so
                    // these values make the round trip unchanged.
                    MainPagesFontSize = importedTheme.MainPagesFontSize;
                    MainPagesForeground = GetColor(importedTheme.MainPagesForeground);
                    MainTabsFontFamily = GetFontFamilyAdapter(importedTheme.MainTabsFontFamily);
                    MainTitleEndBackgroundColor = GetColor(importedTheme.MainTitleEndBackgroundColor);
                    MainTitleStartBackgroundColor = GetColor(importedTheme.MainTitleStartBackgroundColor);
                    // MainPagesBackground is optional, unlike the main text colour and font just
                    // above. A file without it changes the main text but keeps the current
                    // background.
                    if (!string.IsNullOrEmpty(importedTheme.MainPagesBackground))
                    {
                        MainPagesBackground = GetColor(importedTheme.MainPagesBackground);
                    }
                    // The modal title pair and the modal window background are all required. A
                    // file missing any of them stops the import at that point.
                    ModalTitleEndBackgroundColor = GetColor(importedTheme.ModalTitleEndBackgroundColor);
                    ModalTitleStartBackgroundColor = GetColor(importedTheme.ModalTitleStartBackgroundColor);
                    ModalWindowBackgroundColor = GetColor(importedTheme.ModalWindowBackgroundColor);
                    ModuleTreeHeaderFontFamily = GetFontFamilyAdapter(importedTheme.ModuleTreeHeaderFontFamily);
                    ModuleTreeHeaderFontSize = importedTheme.ModuleTreeHeaderFontSize;
                    ModuleTreeHeaderForeground = GetColor(importedTheme.ModuleTreeHeaderForeground);
                    NotViewedDocInListForeground = GetColor(importedTheme.NotViewedDocInListForeground);
                    RightBlockBackgroundColor = GetColor(importedTheme.RightBlockBackgroundColor);
                    RightPanelItemsBackgroundColor = GetColor(importedTheme.RightPanelItemsBackgroundColor);
                    SelectedTableRowBackground = GetColor(importedTheme.SelectedTableRowBackground);
                    SelectedTableRowForeground = GetColor(importedTheme.SelectedTableRowForeground);
                    // Only three splash colours are required here: background, border and
                    // pictures. The inactive-picture and text colours are read later, under other
                    // member names and behind emptiness checks.
                    SplashBackgroundColor = GetColor(importedTheme.SplashBackgroundColor);
                    SplashBorderColor = GetColor(importedTheme.SplashBorderColor);
                    SplashPicturesColor = GetColor(importedTheme.SplashPicturesColor);
                    TableBackground = GetColor(importedTheme.TableBackground);
                    TableCaptionBackground = GetColor(importedTheme.TableCaptionBackground);
                    TableCaptionFontFamily = GetFontFamilyAdapter(importedTheme.TableCaptionFontFamily);
                    TableCaptionFontSize = importedTheme.TableCaptionFontSize;
                    TableCaptionForeground = GetColor(importedTheme.TableCaptionForeground);
                    TableFontFamily = GetFontFamilyAdapter(importedTheme.TableFontFamily);
                    TableFontSize = importedTheme.TableFontSize;
                    TableForeground = GetColor(importedTheme.TableForeground);
                    // The table link colour is optional, while every other table value around it
                    // is required.
                    if (!string.IsNullOrEmpty(importedTheme.TableLinkColor))
                    {
                        TableLinkColor = GetColor(importedTheme.TableLinkColor);
                    }
                    TreeCaptionFontFamily = GetFontFamilyAdapter(importedTheme.TreeCaptionFontFamily);
                    TreeCaptionFontSize = importedTheme.TreeCaptionFontSize;
                    TreeCaptionForeground = GetColor(importedTheme.TreeCaptionForeground);
                    // After this line every assignment is guarded. Once execution gets past it,
                    // the only remaining way to fail is a colour string that is present but cannot
                    // be parsed.
                    TreeNodeHeaderFontFamily = GetFontFamilyAdapter(importedTheme.TreeNodeHeaderFontFamily);
                    if (!string.IsNullOrEmpty(importedTheme.TreeNodeBackground))
                    {
                        TreeNodeBackground = GetColor(importedTheme.TreeNodeBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.TreeMenuButtonColor))
                    {
                        TreeMenuButtonColor = GetColor(importedTheme.TreeMenuButtonColor);
                    }

                    // The right panel triangle colours are optional in the file and keep their
                    // current values when absent.
                    if (!string.IsNullOrEmpty(importedTheme.RightPanelTriangleBackgroundColor))
                    {
                        // Each triangle colour is checked on its own, so a file may contain any
                        // subset of the four, and only those present are changed.
                        RightPanelTriangleBackgroundColor = GetColor(importedTheme.RightPanelTriangleBackgroundColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.RightPanelTriangleIconColor))
                    {
                        RightPanelTriangleIconColor = GetColor(importedTheme.RightPanelTriangleIconColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.RightPanelTriangleSelectedBackgroundColor))
                    {
                        RightPanelTriangleSelectedBackgroundColor = GetColor(importedTheme.RightPanelTriangleSelectedBackgroundColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.RightPanelTriangleSelectedIconColor))
                    {
                        RightPanelTriangleSelectedIconColor = GetColor(importedTheme.RightPanelTriangleSelectedIconColor);
                    }

                    // These read the export names SplashInactiveColor and SplashTextColor, which
                    // differ from the property names.
                    if (!string.IsNullOrEmpty(importedTheme.SplashInactiveColor))
                    {
                        // Reads the export member SplashInactiveColor into
                        // SplashInactivePicturesColor. A file that uses the property name as its
                        // element name leaves this member empty, and the current colour stays.
                        SplashInactivePicturesColor = GetColor(importedTheme.SplashInactiveColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.SplashTextColor))
                    {
                        SplashTextForeground = GetColor(importedTheme.SplashTextColor);
                    }

                    // SubHeadersForeground is exported and imported under its own property name.
                    // Being optional, it lets a file without it keep the current sub-header
                    // colour.
                    if (!string.IsNullOrEmpty(importedTheme.SubHeadersForeground))
                    {
                        SubHeadersForeground = GetColor(importedTheme.SubHeadersForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.SubHeadersForeground))
                    {
                        SubHeadersForeground = GetColor(importedTheme.SubHeadersForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.ActiveIconColor))
                    {
                        // The general icon colours are assigned independently of the table icon
                        // colours below, so a file may set one pair without the other.
                        ActiveIconColor = GetColor(importedTheme.ActiveIconColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.InactiveIconColor))
                    {
                        InactiveIconColor = GetColor(importedTheme.InactiveIconColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.TableActiveIconColor))
                    {
                        TableActiveIconColor = GetColor(importedTheme.TableActiveIconColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.TableInactiveIconColor))
                    {
                        TableInactiveIconColor = GetColor(importedTheme.TableInactiveIconColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.LeftMenuIconColor))
                    {
                        // LeftMenuIconColor is optional here, although every other left menu value
                        // was required earlier in this method.
                        LeftMenuIconColor = GetColor(importedTheme.LeftMenuIconColor);
                    }
                    // Button, calendar, popup, certificate box, page number, warning and form
                    // colours are all optional, so a file that contains only the required core
                    // values can still be imported.
                    if (!string.IsNullOrEmpty(importedTheme.ButtonStartBackgroundColor))
                    {
                        // Worked example: a file value of "#FF0000" has no alpha part, so
                        // ColorConverter gives an opaque colour. The watch later saves it through
                        // ToString as "#FFFF0000", and a named value such as "Red" ends up stored
                        // in that same form.
                        ButtonStartBackgroundColor = GetColor(importedTheme.ButtonStartBackgroundColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.ButtonEndBackgroundColor))
                    {
                        ButtonEndBackgroundColor = GetColor(importedTheme.ButtonEndBackgroundColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.ButtonForeground))
                    {
                        ButtonForeground = GetColor(importedTheme.ButtonForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.ButtonDisabledStartBackgroundColor))
                    {
                        ButtonDisabledStartBackgroundColor = GetColor(importedTheme.ButtonDisabledStartBackgroundColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.ButtonDisabledEndBackgroundColor))
                    {
                        ButtonDisabledEndBackgroundColor = GetColor(importedTheme.ButtonDisabledEndBackgroundColor);
                    }

                    if (!string.IsNullOrEmpty(importedTheme.TreeCaptionBackground))
                    {
                        // TreeCaptionBackground is read here, well after the other tree caption
                        // values, because it is the only optional one of the four.
                        TreeCaptionBackground = GetColor(importedTheme.TreeCaptionBackground);
                    }

                    if (!string.IsNullOrEmpty(importedTheme.RightPanelForeground))
                    {
                        // Both right panel text colours are optional and read from members named
                        // after their properties.
                        RightPanelForeground = GetColor(importedTheme.RightPanelForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.RightPanelItemsForeground))
                    {
                        RightPanelItemsForeground = GetColor(importedTheme.RightPanelItemsForeground);
                    }

                    if (!string.IsNullOrEmpty(importedTheme.CalendarEventsBackground))
                    {
                        // Each calendar colour is checked on its own, so a file with only some of
                        // the four changes only those.
                        CalendarEventsBackground = GetColor(importedTheme.CalendarEventsBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.CalendarForeground))
                    {
                        CalendarForeground = GetColor(importedTheme.CalendarForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.CalendarGridColor))
                    {
                        CalendarGridColor = GetColor(importedTheme.CalendarGridColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.CalendarPopupBackground))
                    {
                        CalendarPopupBackground = GetColor(importedTheme.CalendarPopupBackground);
                    }

                    if (!string.IsNullOrEmpty(importedTheme.PopupBackground))
                    {
                        // Popup colours are optional. The selected-item members are read under the
                        // full property names, not the shorter settings keys.
                        PopupBackground = GetColor(importedTheme.PopupBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.PopupForeground))
                    {
                        PopupForeground = GetColor(importedTheme.PopupForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.PopupSelectedItemBackground))
                    {
                        PopupSelectedItemBackground = GetColor(importedTheme.PopupSelectedItemBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.PopupSelectedItemForeground))
                    {
                        PopupSelectedItemForeground = GetColor(importedTheme.PopupSelectedItemForeground);
                    }

                    if (!string.IsNullOrEmpty(importedTheme.CertBoxBackground))
                    {
                        // The certificate box colours follow the same pattern: each one present in
                        // the file replaces the current value, and each one missing leaves it
                        // unchanged.
                        CertBoxBackground = GetColor(importedTheme.CertBoxBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.CertBoxForeground))
                    {
                        CertBoxForeground = GetColor(importedTheme.CertBoxForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.CertBoxIconColor))
                    {
                        CertBoxIconColor = GetColor(importedTheme.CertBoxIconColor);
                    }

                    if (!string.IsNullOrEmpty(importedTheme.SelectedPageNumberBackground))
                    {
                        // Both page number colours are optional and independent of each other.
                        SelectedPageNumberBackground = GetColor(importedTheme.SelectedPageNumberBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.SelectedPageNumberForeground))
                    {
                        SelectedPageNumberForeground = GetColor(importedTheme.SelectedPageNumberForeground);
                    }

                    if (!string.IsNullOrEmpty(importedTheme.WarningBackground))
                    {
                        // Both warning colours are optional. A file may set only the background or
                        // only the foreground.
                        WarningBackground = GetColor(importedTheme.WarningBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.WarningForeground))
                    {
                        WarningForeground = GetColor(importedTheme.WarningForeground);
                    }

                    if (!string.IsNullOrEmpty(importedTheme.Forms_CentralPanelBackground))
                    {
                        // The Forms members in the file use the property names, underscores
                        // included, as written by HandleExportTheme.
                        Forms_CentralPanelBackground = GetColor(importedTheme.Forms_CentralPanelBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_DateForeground))
                    {
                        Forms_DateForeground = GetColor(importedTheme.Forms_DateForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_IconColor))
                    {
                        Forms_IconColor = GetColor(importedTheme.Forms_IconColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_LeftPanel_Background))
                    {
                        Forms_LeftPanel_Background = GetColor(importedTheme.Forms_LeftPanel_Background);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_LeftPanel_ButtonsBackground))
                    {
                        Forms_LeftPanel_ButtonsBackground = GetColor(importedTheme.Forms_LeftPanel_ButtonsBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_LeftPanel_ButtonsDisabledBackground))
                    {
                        Forms_LeftPanel_ButtonsDisabledBackground = GetColor(importedTheme.Forms_LeftPanel_ButtonsDisabledBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_LeftPanel_ButtonsForeground))
                    {
                        Forms_LeftPanel_ButtonsForeground = GetColor(importedTheme.Forms_LeftPanel_ButtonsForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_LinkColor))
                    {
                        Forms_LinkColor = GetColor(importedTheme.Forms_LinkColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_DisabledLinkColor))
                    {
                        Forms_DisabledLinkColor = GetColor(importedTheme.Forms_DisabledLinkColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_ModalBackground))
                    {
                        Forms_ModalBackground = GetColor(importedTheme.Forms_ModalBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_NameForeground))
                    {
                        Forms_NameForeground = GetColor(importedTheme.Forms_NameForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_TopPanel_Background))
                    {
                        // The top panel values are read in a different order from the export. That
                        // is harmless, because each member is looked up by name and assigned on
                        // its own.
                        Forms_TopPanel_Background = GetColor(importedTheme.Forms_TopPanel_Background);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_TopPanel_ButtonDisabledEndBackgroundColor))
                    {
                        Forms_TopPanel_ButtonDisabledEndBackgroundColor = GetColor(importedTheme.Forms_TopPanel_ButtonDisabledEndBackgroundColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_TopPanel_ButtonDisabledStartBackgroundColor))
                    {
                        Forms_TopPanel_ButtonDisabledStartBackgroundColor = GetColor(importedTheme.Forms_TopPanel_ButtonDisabledStartBackgroundColor);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_TopPanel_ButtonEndBackground))
                    {
                        Forms_TopPanel_ButtonEndBackground = GetColor(importedTheme.Forms_TopPanel_ButtonEndBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_TopPanel_ButtonForeground))
                    {
                        Forms_TopPanel_ButtonForeground = GetColor(importedTheme.Forms_TopPanel_ButtonForeground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_TopPanel_ButtonStartBackground))
                    {
                        Forms_TopPanel_ButtonStartBackground = GetColor(importedTheme.Forms_TopPanel_ButtonStartBackground);
                    }
                    if (!string.IsNullOrEmpty(importedTheme.Forms_ModalTitleBackground))
                    {
                        // The last assignment. The only code between it and the success message is
                        // the dialog call, so a failure here still leaves every earlier value
                        // applied.
                        Forms_ModalTitleBackground = GetColor(importedTheme.Forms_ModalTitleBackground);
                    }

                    // This is reached only if every required value parsed and every font name
                    // matched.
                    InfoDialog.Raise("Импорт выполнен");
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown. Values already assigned before the
                    // failure are not rolled back.
                    ErrorDialog.Raise(ex.Message);
                }
            }
        }

        #endregion
    }
}
