/*
 * Keeps the library's per-user appearance values in the .NET settings store: colours as hex
 * strings, font families, font sizes, an animation flag and two colour-scheme choices. Each
 * property reads and writes one entry of ApplicationSettingsBase under a key equal to its own
 * name. Code reaches them through the single shared Default instance. An entry with no stored
 * value yields its DefaultSettingValue text, converted to the property's declared type. Writes
 * change only the values held in memory and raise the base class's change notification, and they
 * reach the user's configuration file only when Save is called. The other part of this partial
 * class adds the upgrade and theme-restore flags to the same store.
 */
using System.Configuration;
using LANBEREL.Utility.Themes;

namespace LANBEREL.Utility.Properties
{
    /// <summary>
    /// Пользовательские настройки библиотеки: цветовая схема и параметры оформления, которые
    /// сохраняются в конфигурации пользователя (Save).
    /// </summary>
    public sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, when the type is first initialised, and shared by every caller.
        /// Synchronized marks the object so that the base class locks around reads and writes of
        /// its values, which lets the UI thread and worker threads use it together. The cast back
        /// to Settings works because Synchronized returns that same object rather than a new
        /// wrapper type.
        /// </summary>
        private static readonly Settings DefaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Always returns the instance above. Code that creates its own Settings gets a separate,
        /// unsynchronised object with its own cached values, and Default does not see that object's
        /// unsaved writes.
        /// </summary>
        public static Settings Default
        {
            get { return DefaultInstance; }
        }

        /// <summary>
        /// User-scoped means each user has a separate stored value that the running program may
        /// change. The DefaultSettingValue text is used only while the user's configuration holds
        /// no value under this name.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string ActiveIconColor
        {
            // The indexer key must match the property name exactly. The base class builds its list
            // of entries from these attributed declarations, so a misspelt key compiles but throws
            // SettingsPropertyNotFoundException when the property is first used.
            get { return (string)this["ActiveIconColor"]; }
            // Setting a value first raises SettingChanging, which a handler may cancel to leave
            // the old value in place. Otherwise the base class stores the value and raises
            // PropertyChanged with this name, so bindings to Settings.Default update without extra
            // code.
            set { this["ActiveIconColor"] = value; }
        }

        /// <summary>
        /// Colour strings are #AARRGGBB hex. In #FF000000 the alpha is FF, which is fully opaque,
        /// and red, green and blue are all 00, which gives black.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string AdditionalPagesActiveForeground
        {
            get { return (string)this["AdditionalPagesActiveForeground"]; }
            set { this["AdditionalPagesActiveForeground"] = value; }
        }

        /// <summary>
        /// In #FFFFFFFF every channel is FF, which gives opaque white. The property takes any
        /// string and keeps it as written, so a colour value is only parsed wherever the text is
        /// later used.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string AdditionalPagesBackground
        {
            get { return (string)this["AdditionalPagesBackground"]; }
            set { this["AdditionalPagesBackground"] = value; }
        }

        /// <summary>
        /// Font sizes are doubles. When no value is stored, the default text "12" is converted to
        /// 12.0, and any double that is written is stored as given.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double AdditionalPagesFontSize
        {
            // Unboxing with (double) needs the object to be exactly a double. That holds because
            // the base class converts the stored text to the declared property type before the
            // indexer returns it.
            get { return (double)this["AdditionalPagesFontSize"]; }
            set { this["AdditionalPagesFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string AdditionalPagesInactiveForeground
        {
            get { return (string)this["AdditionalPagesInactiveForeground"]; }
            set { this["AdditionalPagesInactiveForeground"] = value; }
        }

        /// <summary>
        /// Font family strings follow the WPF location#name form. In "./#Segoe UI" the relative
        /// location comes before the '#' and the family name after it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string AdditionalTabsFontFamily
        {
            get { return (string)this["AdditionalTabsFontFamily"]; }
            set { this["AdditionalTabsFontFamily"] = value; }
        }

        /// <summary>
        /// Both disabled button colours have the same default as the enabled ones, so disabled and
        /// enabled backgrounds hold the same value until a scheme or the user writes one of them.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string ButtonDisabledEndBackgroundColor
        {
            get { return (string)this["ButtonDisabledEndBackgroundColor"]; }
            set { this["ButtonDisabledEndBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string ButtonDisabledStartBackgroundColor
        {
            get { return (string)this["ButtonDisabledStartBackgroundColor"]; }
            set { this["ButtonDisabledStartBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string ButtonEndBackgroundColor
        {
            get { return (string)this["ButtonEndBackgroundColor"]; }
            set { this["ButtonEndBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string ButtonForeground
        {
            get { return (string)this["ButtonForeground"]; }
            set { this["ButtonForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string ButtonStartBackgroundColor
        {
            get { return (string)this["ButtonStartBackgroundColor"]; }
            set { this["ButtonStartBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string CalendarEventsBackground
        {
            get { return (string)this["CalendarEventsBackground"]; }
            set { this["CalendarEventsBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string CalendarForeground
        {
            // The key is also the entry's name in the user's configuration. Renaming the property
            // together with its key therefore makes the new name start from its default, and the
            // value saved under the old name is no longer read.
            get { return (string)this["CalendarForeground"]; }
            set { this["CalendarForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string CalendarGridColor
        {
            get { return (string)this["CalendarGridColor"]; }
            set { this["CalendarGridColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string CalendarPopupBackground
        {
            get { return (string)this["CalendarPopupBackground"]; }
            set { this["CalendarPopupBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string CentralBlockBackgroundColor
        {
            get { return (string)this["CentralBlockBackgroundColor"]; }
            set { this["CentralBlockBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string CertBoxBackground
        {
            get { return (string)this["CertBoxBackground"]; }
            set { this["CertBoxBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string CertBoxForeground
        {
            get { return (string)this["CertBoxForeground"]; }
            set { this["CertBoxForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string CertBoxIconColor
        {
            get { return (string)this["CertBoxIconColor"]; }
            set { this["CertBoxIconColor"] = value; }
        }

        /// <summary>
        /// Family, size and foreground of one text style are three independent entries. Writing one
        /// leaves the other two unchanged, so code that changes a whole style must set each of
        /// them.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string DirtyTreeNodeHeaderFontFamily
        {
            get { return (string)this["DirtyTreeNodeHeaderFontFamily"]; }
            set { this["DirtyTreeNodeHeaderFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double DirtyTreeNodeHeaderFontSize
        {
            get { return (double)this["DirtyTreeNodeHeaderFontSize"]; }
            set { this["DirtyTreeNodeHeaderFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string DirtyTreeNodeHeaderForeground
        {
            get { return (string)this["DirtyTreeNodeHeaderForeground"]; }
            set { this["DirtyTreeNodeHeaderForeground"] = value; }
        }

        /// <summary>
        /// The default text "False" converts to false, so this flag stays unset until something
        /// writes true.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DisableAnimation
        {
            // A value written here lasts past a restart only if Save runs before the process
            // exits.
            get { return (bool)this["DisableAnimation"]; }
            set { this["DisableAnimation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string DisabledLinksForeground
        {
            get { return (string)this["DisabledLinksForeground"]; }
            set { this["DisabledLinksForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string FieldsCaptionFontFamily
        {
            get { return (string)this["FieldsCaptionFontFamily"]; }
            set { this["FieldsCaptionFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double FieldsCaptionFontSize
        {
            get { return (double)this["FieldsCaptionFontSize"]; }
            set { this["FieldsCaptionFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string FieldsCaptionForeground
        {
            get { return (string)this["FieldsCaptionForeground"]; }
            set { this["FieldsCaptionForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string FieldsTextFontFamily
        {
            get { return (string)this["FieldsTextFontFamily"]; }
            set { this["FieldsTextFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double FieldsTextFontSize
        {
            get { return (double)this["FieldsTextFontSize"]; }
            set { this["FieldsTextFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string FieldsTextForeground
        {
            get { return (string)this["FieldsTextForeground"]; }
            set { this["FieldsTextForeground"] = value; }
        }

        /// <summary>
        /// The underscores belong to the key, so the indexer string keeps them and the stored entry
        /// carries the same name.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_CentralPanelBackground
        {
            get { return (string)this["Forms_CentralPanelBackground"]; }
            set { this["Forms_CentralPanelBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string Forms_DateForeground
        {
            get { return (string)this["Forms_DateForeground"]; }
            set { this["Forms_DateForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string Forms_DisabledLinkColor
        {
            get { return (string)this["Forms_DisabledLinkColor"]; }
            set { this["Forms_DisabledLinkColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string Forms_IconColor
        {
            get { return (string)this["Forms_IconColor"]; }
            set { this["Forms_IconColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_LeftPanel_Background
        {
            get { return (string)this["Forms_LeftPanel_Background"]; }
            set { this["Forms_LeftPanel_Background"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_LeftPanel_ButtonsBackground
        {
            get { return (string)this["Forms_LeftPanel_ButtonsBackground"]; }
            set { this["Forms_LeftPanel_ButtonsBackground"] = value; }
        }

        /// <summary>
        /// This disabled button background defaults to the same white as the enabled buttons'
        /// background, in the same way as the top-level button pair above.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_LeftPanel_ButtonsDisabledBackground
        {
            get { return (string)this["Forms_LeftPanel_ButtonsDisabledBackground"]; }
            set { this["Forms_LeftPanel_ButtonsDisabledBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string Forms_LeftPanel_ButtonsForeground
        {
            get { return (string)this["Forms_LeftPanel_ButtonsForeground"]; }
            set { this["Forms_LeftPanel_ButtonsForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string Forms_LinkColor
        {
            get { return (string)this["Forms_LinkColor"]; }
            set { this["Forms_LinkColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_ModalBackground
        {
            get { return (string)this["Forms_ModalBackground"]; }
            set { this["Forms_ModalBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_ModalTitleBackground
        {
            get { return (string)this["Forms_ModalTitleBackground"]; }
            set { this["Forms_ModalTitleBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string Forms_NameForeground
        {
            get { return (string)this["Forms_NameForeground"]; }
            set { this["Forms_NameForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_TopPanel_Background
        {
            get { return (string)this["Forms_TopPanel_Background"]; }
            set { this["Forms_TopPanel_Background"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_TopPanel_ButtonDisabledEndBackgroundColor
        {
            get { return (string)this["Forms_TopPanel_ButtonDisabledEndBackgroundColor"]; }
            set { this["Forms_TopPanel_ButtonDisabledEndBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_TopPanel_ButtonDisabledStartBackgroundColor
        {
            get { return (string)this["Forms_TopPanel_ButtonDisabledStartBackgroundColor"]; }
            set { this["Forms_TopPanel_ButtonDisabledStartBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_TopPanel_ButtonEndBackground
        {
            get { return (string)this["Forms_TopPanel_ButtonEndBackground"]; }
            set { this["Forms_TopPanel_ButtonEndBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string Forms_TopPanel_ButtonForeground
        {
            get { return (string)this["Forms_TopPanel_ButtonForeground"]; }
            set { this["Forms_TopPanel_ButtonForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string Forms_TopPanel_ButtonStartBackground
        {
            get { return (string)this["Forms_TopPanel_ButtonStartBackground"]; }
            set { this["Forms_TopPanel_ButtonStartBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string HeadersFontFamily
        {
            get { return (string)this["HeadersFontFamily"]; }
            set { this["HeadersFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double HeadersFontSize
        {
            get { return (double)this["HeadersFontSize"]; }
            set { this["HeadersFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string HeadersForeground
        {
            get { return (string)this["HeadersForeground"]; }
            set { this["HeadersForeground"] = value; }
        }

        /// <summary>
        /// Active and inactive icon colours both default to opaque black, so the two states read
        /// alike until one of them is changed.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string InactiveIconColor
        {
            get { return (string)this["InactiveIconColor"]; }
            set { this["InactiveIconColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string LeftBlockBackgroundColor
        {
            get { return (string)this["LeftBlockBackgroundColor"]; }
            set { this["LeftBlockBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string LeftMenuEndBackground
        {
            get { return (string)this["LeftMenuEndBackground"]; }
            set { this["LeftMenuEndBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string LeftMenuFontFamily
        {
            get { return (string)this["LeftMenuFontFamily"]; }
            set { this["LeftMenuFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double LeftMenuFontSize
        {
            get { return (double)this["LeftMenuFontSize"]; }
            set { this["LeftMenuFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string LeftMenuForeground
        {
            get { return (string)this["LeftMenuForeground"]; }
            set { this["LeftMenuForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string LeftMenuIconColor
        {
            get { return (string)this["LeftMenuIconColor"]; }
            set { this["LeftMenuIconColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string LeftMenuStartBackground
        {
            get { return (string)this["LeftMenuStartBackground"]; }
            set { this["LeftMenuStartBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string LeftSubMenuFontFamily
        {
            get { return (string)this["LeftSubMenuFontFamily"]; }
            set { this["LeftSubMenuFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double LeftSubMenuFontSize
        {
            get { return (double)this["LeftSubMenuFontSize"]; }
            set { this["LeftSubMenuFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string LeftSubMenuForeground
        {
            get { return (string)this["LeftSubMenuForeground"]; }
            set { this["LeftSubMenuForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string LinksFontFamily
        {
            get { return (string)this["LinksFontFamily"]; }
            set { this["LinksFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double LinksFontSize
        {
            get { return (double)this["LinksFontSize"]; }
            set { this["LinksFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string LinksForeground
        {
            get { return (string)this["LinksForeground"]; }
            set { this["LinksForeground"] = value; }
        }

        /// <summary>
        /// Has the same default as AdditionalPagesBackground but is a separate entry, so writing
        /// one leaves the other unchanged.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string MainPagesBackground
        {
            get { return (string)this["MainPagesBackground"]; }
            set { this["MainPagesBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double MainPagesFontSize
        {
            get { return (double)this["MainPagesFontSize"]; }
            set { this["MainPagesFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string MainPagesForeground
        {
            get { return (string)this["MainPagesForeground"]; }
            set { this["MainPagesForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string MainTabsFontFamily
        {
            get { return (string)this["MainTabsFontFamily"]; }
            set { this["MainTabsFontFamily"] = value; }
        }

        /// <summary>
        /// The start and end entries of this pair have equal defaults, so together they hold a
        /// single colour until either one is changed.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string MainTitleEndBackgroundColor
        {
            get { return (string)this["MainTitleEndBackgroundColor"]; }
            set { this["MainTitleEndBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string MainTitleStartBackgroundColor
        {
            get { return (string)this["MainTitleStartBackgroundColor"]; }
            set { this["MainTitleStartBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string ModalTitleEndBackgroundColor
        {
            get { return (string)this["ModalTitleEndBackgroundColor"]; }
            set { this["ModalTitleEndBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string ModalTitleStartBackgroundColor
        {
            get { return (string)this["ModalTitleStartBackgroundColor"]; }
            set { this["ModalTitleStartBackgroundColor"] = value; }
        }

        /// <summary>
        /// Modal window colour is kept both here and in Forms_ModalBackground. The two are
        /// independent entries with the same white default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string ModalWindowBackgroundColor
        {
            get { return (string)this["ModalWindowBackgroundColor"]; }
            set { this["ModalWindowBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string ModuleTreeHeaderFontFamily
        {
            get { return (string)this["ModuleTreeHeaderFontFamily"]; }
            set { this["ModuleTreeHeaderFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double ModuleTreeHeaderFontSize
        {
            get { return (double)this["ModuleTreeHeaderFontSize"]; }
            set { this["ModuleTreeHeaderFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string ModuleTreeHeaderForeground
        {
            get { return (string)this["ModuleTreeHeaderForeground"]; }
            set { this["ModuleTreeHeaderForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string NotViewedDocInListForeground
        {
            get { return (string)this["NotViewedDocInListForeground"]; }
            set { this["NotViewedDocInListForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string PopupBackground
        {
            get { return (string)this["PopupBackground"]; }
            set { this["PopupBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string PopupForeground
        {
            get { return (string)this["PopupForeground"]; }
            set { this["PopupForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string PopupSelectedItemBackground
        {
            get { return (string)this["PopupSelectedItemBackground"]; }
            set { this["PopupSelectedItemBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string PopupSelectedItemForeground
        {
            get { return (string)this["PopupSelectedItemForeground"]; }
            set { this["PopupSelectedItemForeground"] = value; }
        }

        /// <summary>
        /// The default text "PublicDefault" must be the name of a ThemeType member, because the
        /// base class converts it to the enum by name. It is also the default of ThemeType below,
        /// so on a first run both entries hold the same scheme.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("PublicDefault")]
        public ThemeType PreviousTheme
        {
            // The stored enum comes back boxed as a ThemeType, so the unboxing cast matches the
            // declared type.
            get { return (ThemeType)this["PreviousTheme"]; }
            set { this["PreviousTheme"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string RightBlockBackgroundColor
        {
            get { return (string)this["RightBlockBackgroundColor"]; }
            set { this["RightBlockBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string RightPanelForeground
        {
            get { return (string)this["RightPanelForeground"]; }
            set { this["RightPanelForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string RightPanelItemsBackgroundColor
        {
            get { return (string)this["RightPanelItemsBackgroundColor"]; }
            set { this["RightPanelItemsBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string RightPanelItemsForeground
        {
            get { return (string)this["RightPanelItemsForeground"]; }
            set { this["RightPanelItemsForeground"] = value; }
        }

        /// <summary>
        /// Each triangle has separate background and icon entries; their defaults, white and black,
        /// are a contrasting pair.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string RightPanelTriangleBackgroundColor
        {
            get { return (string)this["RightPanelTriangleBackgroundColor"]; }
            set { this["RightPanelTriangleBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string RightPanelTriangleIconColor
        {
            get { return (string)this["RightPanelTriangleIconColor"]; }
            set { this["RightPanelTriangleIconColor"] = value; }
        }

        /// <summary>
        /// The selected triangle entries default to the same white background and black icon as the
        /// unselected ones, so selection looks no different until one of them is written.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string RightPanelTriangleSelectedBackgroundColor
        {
            get { return (string)this["RightPanelTriangleSelectedBackgroundColor"]; }
            set { this["RightPanelTriangleSelectedBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string RightPanelTriangleSelectedIconColor
        {
            get { return (string)this["RightPanelTriangleSelectedIconColor"]; }
            set { this["RightPanelTriangleSelectedIconColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string SelectedPageNumberBackground
        {
            get { return (string)this["SelectedPageNumberBackground"]; }
            set { this["SelectedPageNumberBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string SelectedPageNumberForeground
        {
            get { return (string)this["SelectedPageNumberForeground"]; }
            set { this["SelectedPageNumberForeground"] = value; }
        }

        /// <summary>
        /// Selected rows default to the same white background and black foreground as plain rows in
        /// TableRowBackground and TableRowForeground.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string SelectedTableRowBackground
        {
            get { return (string)this["SelectedTableRowBackground"]; }
            set { this["SelectedTableRowBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string SelectedTableRowForeground
        {
            get { return (string)this["SelectedTableRowForeground"]; }
            set { this["SelectedTableRowForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string SplashBackgroundColor
        {
            get { return (string)this["SplashBackgroundColor"]; }
            set { this["SplashBackgroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string SplashBorderColor
        {
            get { return (string)this["SplashBorderColor"]; }
            set { this["SplashBorderColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string SplashInactivePicturesColor
        {
            get { return (string)this["SplashInactivePicturesColor"]; }
            set { this["SplashInactivePicturesColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string SplashPicturesColor
        {
            get { return (string)this["SplashPicturesColor"]; }
            set { this["SplashPicturesColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string SplashTextForeground
        {
            get { return (string)this["SplashTextForeground"]; }
            set { this["SplashTextForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string SubHeadersForeground
        {
            get { return (string)this["SubHeadersForeground"]; }
            set { this["SubHeadersForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string TableActiveIconColor
        {
            get { return (string)this["TableActiveIconColor"]; }
            set { this["TableActiveIconColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string TableCaptionBackground
        {
            get { return (string)this["TableCaptionBackground"]; }
            set { this["TableCaptionBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string TableCaptionFontFamily
        {
            get { return (string)this["TableCaptionFontFamily"]; }
            set { this["TableCaptionFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double TableCaptionFontSize
        {
            get { return (double)this["TableCaptionFontSize"]; }
            set { this["TableCaptionFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string TableCaptionForeground
        {
            get { return (string)this["TableCaptionForeground"]; }
            set { this["TableCaptionForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string TableFontFamily
        {
            get { return (string)this["TableFontFamily"]; }
            set { this["TableFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double TableFontSize
        {
            get { return (double)this["TableFontSize"]; }
            set { this["TableFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string TableInactiveIconColor
        {
            get { return (string)this["TableInactiveIconColor"]; }
            set { this["TableInactiveIconColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string TableLinkColor
        {
            get { return (string)this["TableLinkColor"]; }
            set { this["TableLinkColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string TableRowBackground
        {
            get { return (string)this["TableRowBackground"]; }
            set { this["TableRowBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string TableRowForeground
        {
            get { return (string)this["TableRowForeground"]; }
            set { this["TableRowForeground"] = value; }
        }

        /// <summary>
        /// This entry and PreviousTheme are separate. Assigning here does not copy the old scheme
        /// into PreviousTheme, so any code that wants to keep the previous scheme must write it
        /// there itself.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("PublicDefault")]
        public ThemeType ThemeType
        {
            // In this cast, ThemeType names the enum from LANBEREL.Utility.Themes. A cast's type
            // position looks up only types, so the property of the same name does not get in the
            // way.
            get { return (ThemeType)this["ThemeType"]; }
            set { this["ThemeType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string TreeCaptionBackground
        {
            get { return (string)this["TreeCaptionBackground"]; }
            set { this["TreeCaptionBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string TreeCaptionFontFamily
        {
            get { return (string)this["TreeCaptionFontFamily"]; }
            set { this["TreeCaptionFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double TreeCaptionFontSize
        {
            get { return (double)this["TreeCaptionFontSize"]; }
            set { this["TreeCaptionFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string TreeCaptionForeground
        {
            get { return (string)this["TreeCaptionForeground"]; }
            set { this["TreeCaptionForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string TreeMenuButtonColor
        {
            get { return (string)this["TreeMenuButtonColor"]; }
            set { this["TreeMenuButtonColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string TreeNodeBackground
        {
            get { return (string)this["TreeNodeBackground"]; }
            set { this["TreeNodeBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string TreeNodeHeaderFontFamily
        {
            get { return (string)this["TreeNodeHeaderFontFamily"]; }
            set { this["TreeNodeHeaderFontFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double TreeNodeHeaderFontSize
        {
            get { return (double)this["TreeNodeHeaderFontSize"]; }
            set { this["TreeNodeHeaderFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string TreeNodeHeaderForeground
        {
            get { return (string)this["TreeNodeHeaderForeground"]; }
            set { this["TreeNodeHeaderForeground"] = value; }
        }

        /// <summary>
        /// Viewed and not-viewed documents both default to black text, so the list shows no
        /// difference between them until one of these entries is set.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string ViewedDocInListForeground
        {
            get { return (string)this["ViewedDocInListForeground"]; }
            set { this["ViewedDocInListForeground"] = value; }
        }

        /// <summary>
        /// Calling Reset on the instance puts this and every other entry back to its
        /// DefaultSettingValue.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#FFFFFFFF")]
        public string WarningBackground
        {
            get { return (string)this["WarningBackground"]; }
            set { this["WarningBackground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string WarningForeground
        {
            get { return (string)this["WarningForeground"]; }
            set { this["WarningForeground"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("./#Segoe UI")]
        public string WatermarkFontFamily
        {
            get { return (string)this["WatermarkFontFamily"]; }
            set { this["WatermarkFontFamily"] = value; }
        }

        /// <summary>
        /// Like every font size here, the default is 12.0, and Reset or the first run with no
        /// stored value brings it back to that.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public double WatermarkFontSize
        {
            get { return (double)this["WatermarkFontSize"]; }
            set { this["WatermarkFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("#FF000000")]
        public string WatermarkForeground
        {
            get { return (string)this["WatermarkForeground"]; }
            // As with every setter in this class, the change stays in memory until
            // Settings.Default.Save() writes the user's configuration.
            set { this["WatermarkForeground"] = value; }
        }
    }
}
