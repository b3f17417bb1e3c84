/*
 * Exposes each theme colour as a static property that has no storage of its own. The getter asks
 * ThemeResources for the value under a string key and converts it with ThemeResources.ParseColor.
 * The setter hands the Color to ThemeResources.Set under the same key. Each key is a literal
 * string equal to the property name, so the two are kept in step only by hand.
 */
using System.Windows.Media;
using LANBEREL.PresentationLibrary.Themes;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Colours of the current theme, written by ThemesManager and published as application resources
    /// under the member names.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Color is a struct, so the getter returns a copy. Changing channels on that copy leaves
        /// the theme unchanged; to change the theme, assign a whole new Color through the setter.
        /// </summary>
        public static Color ActiveIconColor { get { return ThemeResources.Get("ActiveIconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("ActiveIconColor", value); } }
        /// <summary>
        /// The active and inactive foregrounds for additional pages are two separate keys, set and
        /// read independently of the background key between them.
        /// </summary>
        public static Color AdditionalPagesActiveForeground { get { return ThemeResources.Get("AdditionalPagesActiveForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("AdditionalPagesActiveForeground", value); } }
        public static Color AdditionalPagesBackground { get { return ThemeResources.Get("AdditionalPagesBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("AdditionalPagesBackground", value); } }
        public static Color AdditionalPagesInactiveForeground { get { return ThemeResources.Get("AdditionalPagesInactiveForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("AdditionalPagesInactiveForeground", value); } }
        /// <summary>
        /// The disabled button colours come as an End and a Start key, each a separate resource.
        /// The key string is not derived from the property name, so renaming the property alone
        /// keeps the old key.
        /// </summary>
        public static Color ButtonDisabledEndBackgroundColor { get { return ThemeResources.Get("ButtonDisabledEndBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("ButtonDisabledEndBackgroundColor", value); } }
        public static Color ButtonDisabledStartBackgroundColor { get { return ThemeResources.Get("ButtonDisabledStartBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("ButtonDisabledStartBackgroundColor", value); } }
        /// <summary>
        /// The End and Start keys for the enabled button background are separate entries, like the
        /// disabled pair above. A theme that supplies only one of them leaves the other as it was
        /// before.
        /// </summary>
        public static Color ButtonEndBackgroundColor { get { return ThemeResources.Get("ButtonEndBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("ButtonEndBackgroundColor", value); } }
        public static Color ButtonForeground { get { return ThemeResources.Get("ButtonForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("ButtonForeground", value); } }
        public static Color ButtonStartBackgroundColor { get { return ThemeResources.Get("ButtonStartBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("ButtonStartBackgroundColor", value); } }
        /// <summary>
        /// The calendar keys are independent of the popup keys further down, so a calendar popup
        /// background set here does not follow PopupBackground.
        /// </summary>
        public static Color CalendarEventsBackground { get { return ThemeResources.Get("CalendarEventsBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("CalendarEventsBackground", value); } }
        public static Color CalendarForeground { get { return ThemeResources.Get("CalendarForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("CalendarForeground", value); } }
        public static Color CalendarGridColor { get { return ThemeResources.Get("CalendarGridColor", ThemeResources.ParseColor); } set { ThemeResources.Set("CalendarGridColor", value); } }
        public static Color CalendarPopupBackground { get { return ThemeResources.Get("CalendarPopupBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("CalendarPopupBackground", value); } }
        public static Color CentralBlockBackgroundColor { get { return ThemeResources.Get("CentralBlockBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("CentralBlockBackgroundColor", value); } }
        /// <summary>
        /// The three CertBox keys cover background, foreground and icon separately. A change to one
        /// does not carry over to the others.
        /// </summary>
        public static Color CertBoxBackground { get { return ThemeResources.Get("CertBoxBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("CertBoxBackground", value); } }
        public static Color CertBoxForeground { get { return ThemeResources.Get("CertBoxForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("CertBoxForeground", value); } }
        public static Color CertBoxIconColor { get { return ThemeResources.Get("CertBoxIconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("CertBoxIconColor", value); } }
        /// <summary>
        /// This key is distinct from TreeNodeHeaderForeground further down. The two properties must
        /// be set separately.
        /// </summary>
        public static Color DirtyTreeNodeHeaderForeground { get { return ThemeResources.Get("DirtyTreeNodeHeaderForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("DirtyTreeNodeHeaderForeground", value); } }
        public static Color DisabledLinksForeground { get { return ThemeResources.Get("DisabledLinksForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("DisabledLinksForeground", value); } }
        public static Color FieldsCaptionForeground { get { return ThemeResources.Get("FieldsCaptionForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("FieldsCaptionForeground", value); } }
        public static Color FieldsTextForeground { get { return ThemeResources.Get("FieldsTextForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("FieldsTextForeground", value); } }
        /// <summary>
        /// The Forms_ keys keep their underscores verbatim in the key string. A key spelled
        /// differently from its property would be read and written under that other spelling.
        /// </summary>
        public static Color Forms_CentralPanelBackground { get { return ThemeResources.Get("Forms_CentralPanelBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_CentralPanelBackground", value); } }
        public static Color Forms_DateForeground { get { return ThemeResources.Get("Forms_DateForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_DateForeground", value); } }
        public static Color Forms_DisabledLinkColor { get { return ThemeResources.Get("Forms_DisabledLinkColor", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_DisabledLinkColor", value); } }
        public static Color Forms_IconColor { get { return ThemeResources.Get("Forms_IconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_IconColor", value); } }
        /// <summary>
        /// The left-panel keys nest their names with underscores, for example
        /// Forms_LeftPanel_ButtonsForeground. The string is passed unchanged, so the whole name is
        /// the key.
        /// </summary>
        public static Color Forms_LeftPanel_Background { get { return ThemeResources.Get("Forms_LeftPanel_Background", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_LeftPanel_Background", value); } }
        public static Color Forms_LeftPanel_ButtonsBackground { get { return ThemeResources.Get("Forms_LeftPanel_ButtonsBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_LeftPanel_ButtonsBackground", value); } }
        public static Color Forms_LeftPanel_ButtonsDisabledBackground { get { return ThemeResources.Get("Forms_LeftPanel_ButtonsDisabledBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_LeftPanel_ButtonsDisabledBackground", value); } }
        public static Color Forms_LeftPanel_ButtonsForeground { get { return ThemeResources.Get("Forms_LeftPanel_ButtonsForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_LeftPanel_ButtonsForeground", value); } }
        /// <summary>
        /// Forms_LinkColor and Forms_DisabledLinkColor sit alongside the general LinksForeground
        /// and DisabledLinksForeground keys. Each of the four is stored and read on its own.
        /// </summary>
        public static Color Forms_LinkColor { get { return ThemeResources.Get("Forms_LinkColor", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_LinkColor", value); } }
        public static Color Forms_ModalBackground { get { return ThemeResources.Get("Forms_ModalBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_ModalBackground", value); } }
        public static Color Forms_ModalTitleBackground { get { return ThemeResources.Get("Forms_ModalTitleBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_ModalTitleBackground", value); } }
        public static Color Forms_NameForeground { get { return ThemeResources.Get("Forms_NameForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_NameForeground", value); } }
        public static Color Forms_TopPanel_Background { get { return ThemeResources.Get("Forms_TopPanel_Background", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_TopPanel_Background", value); } }
        /// <summary>
        /// The top-panel disabled button keys end in BackgroundColor, while the enabled pair below
        /// ends in Background. The key strings follow the property names exactly, suffix included.
        /// </summary>
        public static Color Forms_TopPanel_ButtonDisabledEndBackgroundColor { get { return ThemeResources.Get("Forms_TopPanel_ButtonDisabledEndBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_TopPanel_ButtonDisabledEndBackgroundColor", value); } }
        public static Color Forms_TopPanel_ButtonDisabledStartBackgroundColor { get { return ThemeResources.Get("Forms_TopPanel_ButtonDisabledStartBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_TopPanel_ButtonDisabledStartBackgroundColor", value); } }
        public static Color Forms_TopPanel_ButtonEndBackground { get { return ThemeResources.Get("Forms_TopPanel_ButtonEndBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_TopPanel_ButtonEndBackground", value); } }
        public static Color Forms_TopPanel_ButtonForeground { get { return ThemeResources.Get("Forms_TopPanel_ButtonForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_TopPanel_ButtonForeground", value); } }
        public static Color Forms_TopPanel_ButtonStartBackground { get { return ThemeResources.Get("Forms_TopPanel_ButtonStartBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("Forms_TopPanel_ButtonStartBackground", value); } }
        /// <summary>
        /// HeadersForeground and SubHeadersForeground further down are two separate keys.
        /// </summary>
        public static Color HeadersForeground { get { return ThemeResources.Get("HeadersForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("HeadersForeground", value); } }
        public static Color InactiveIconColor { get { return ThemeResources.Get("InactiveIconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("InactiveIconColor", value); } }
        /// <summary>
        /// The left, central and right block backgrounds are three separate keys, each with the
        /// Color suffix in its key string.
        /// </summary>
        public static Color LeftBlockBackgroundColor { get { return ThemeResources.Get("LeftBlockBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("LeftBlockBackgroundColor", value); } }
        /// <summary>
        /// The left menu also has an End and a Start key; the Start key comes after the foreground
        /// and icon keys here, and they are still separate entries.
        /// </summary>
        public static Color LeftMenuEndBackground { get { return ThemeResources.Get("LeftMenuEndBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("LeftMenuEndBackground", value); } }
        public static Color LeftMenuForeground { get { return ThemeResources.Get("LeftMenuForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("LeftMenuForeground", value); } }
        public static Color LeftMenuIconColor { get { return ThemeResources.Get("LeftMenuIconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("LeftMenuIconColor", value); } }
        public static Color LeftMenuStartBackground { get { return ThemeResources.Get("LeftMenuStartBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("LeftMenuStartBackground", value); } }
        public static Color LeftSubMenuForeground { get { return ThemeResources.Get("LeftSubMenuForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("LeftSubMenuForeground", value); } }
        public static Color LinksForeground { get { return ThemeResources.Get("LinksForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("LinksForeground", value); } }
        /// <summary>
        /// The main-page background and foreground are distinct from the additional-page keys at
        /// the top of the class.
        /// </summary>
        public static Color MainPagesBackground { get { return ThemeResources.Get("MainPagesBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("MainPagesBackground", value); } }
        public static Color MainPagesForeground { get { return ThemeResources.Get("MainPagesForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("MainPagesForeground", value); } }
        /// <summary>
        /// The main-title and modal-title colours each come as an End and Start pair. ModalTitle*
        /// here is a different key from Forms_ModalTitleBackground above.
        /// </summary>
        public static Color MainTitleEndBackgroundColor { get { return ThemeResources.Get("MainTitleEndBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("MainTitleEndBackgroundColor", value); } }
        public static Color MainTitleStartBackgroundColor { get { return ThemeResources.Get("MainTitleStartBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("MainTitleStartBackgroundColor", value); } }
        public static Color ModalTitleEndBackgroundColor { get { return ThemeResources.Get("ModalTitleEndBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("ModalTitleEndBackgroundColor", value); } }
        public static Color ModalTitleStartBackgroundColor { get { return ThemeResources.Get("ModalTitleStartBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("ModalTitleStartBackgroundColor", value); } }
        public static Color ModalWindowBackgroundColor { get { return ThemeResources.Get("ModalWindowBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("ModalWindowBackgroundColor", value); } }
        public static Color ModuleTreeHeaderForeground { get { return ThemeResources.Get("ModuleTreeHeaderForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("ModuleTreeHeaderForeground", value); } }
        /// <summary>
        /// The not-viewed and viewed colours for documents in a list are two keys,
        /// ViewedDocInListForeground being near the end of the class.
        /// </summary>
        public static Color NotViewedDocInListForeground { get { return ThemeResources.Get("NotViewedDocInListForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("NotViewedDocInListForeground", value); } }
        /// <summary>
        /// The four popup keys cover the normal and selected states. The selected pair does not
        /// fall back to the normal pair inside this class.
        /// </summary>
        public static Color PopupBackground { get { return ThemeResources.Get("PopupBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("PopupBackground", value); } }
        public static Color PopupForeground { get { return ThemeResources.Get("PopupForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("PopupForeground", value); } }
        public static Color PopupSelectedItemBackground { get { return ThemeResources.Get("PopupSelectedItemBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("PopupSelectedItemBackground", value); } }
        public static Color PopupSelectedItemForeground { get { return ThemeResources.Get("PopupSelectedItemForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("PopupSelectedItemForeground", value); } }
        /// <summary>
        /// The right-panel keys cover the panel, its items and the triangle. The triangle has
        /// normal and selected variants for both background and icon colour.
        /// </summary>
        public static Color RightBlockBackgroundColor { get { return ThemeResources.Get("RightBlockBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("RightBlockBackgroundColor", value); } }
        public static Color RightPanelForeground { get { return ThemeResources.Get("RightPanelForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("RightPanelForeground", value); } }
        public static Color RightPanelItemsBackgroundColor { get { return ThemeResources.Get("RightPanelItemsBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("RightPanelItemsBackgroundColor", value); } }
        public static Color RightPanelItemsForeground { get { return ThemeResources.Get("RightPanelItemsForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("RightPanelItemsForeground", value); } }
        public static Color RightPanelTriangleBackgroundColor { get { return ThemeResources.Get("RightPanelTriangleBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("RightPanelTriangleBackgroundColor", value); } }
        public static Color RightPanelTriangleIconColor { get { return ThemeResources.Get("RightPanelTriangleIconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("RightPanelTriangleIconColor", value); } }
        public static Color RightPanelTriangleSelectedBackgroundColor { get { return ThemeResources.Get("RightPanelTriangleSelectedBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("RightPanelTriangleSelectedBackgroundColor", value); } }
        public static Color RightPanelTriangleSelectedIconColor { get { return ThemeResources.Get("RightPanelTriangleSelectedIconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("RightPanelTriangleSelectedIconColor", value); } }
        /// <summary>
        /// The selected page-number background and foreground are separate keys.
        /// </summary>
        public static Color SelectedPageNumberBackground { get { return ThemeResources.Get("SelectedPageNumberBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("SelectedPageNumberBackground", value); } }
        public static Color SelectedPageNumberForeground { get { return ThemeResources.Get("SelectedPageNumberForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("SelectedPageNumberForeground", value); } }
        /// <summary>
        /// The selected table-row pair is separate from TableRowBackground and TableRowForeground
        /// further down. Setting one state leaves the other as it was.
        /// </summary>
        public static Color SelectedTableRowBackground { get { return ThemeResources.Get("SelectedTableRowBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("SelectedTableRowBackground", value); } }
        public static Color SelectedTableRowForeground { get { return ThemeResources.Get("SelectedTableRowForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("SelectedTableRowForeground", value); } }
        /// <summary>
        /// The splash keys include separate colours for active and inactive pictures, plus
        /// background, border and text.
        /// </summary>
        public static Color SplashBackgroundColor { get { return ThemeResources.Get("SplashBackgroundColor", ThemeResources.ParseColor); } set { ThemeResources.Set("SplashBackgroundColor", value); } }
        public static Color SplashBorderColor { get { return ThemeResources.Get("SplashBorderColor", ThemeResources.ParseColor); } set { ThemeResources.Set("SplashBorderColor", value); } }
        public static Color SplashInactivePicturesColor { get { return ThemeResources.Get("SplashInactivePicturesColor", ThemeResources.ParseColor); } set { ThemeResources.Set("SplashInactivePicturesColor", value); } }
        public static Color SplashPicturesColor { get { return ThemeResources.Get("SplashPicturesColor", ThemeResources.ParseColor); } set { ThemeResources.Set("SplashPicturesColor", value); } }
        public static Color SplashTextForeground { get { return ThemeResources.Get("SplashTextForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("SplashTextForeground", value); } }
        public static Color SubHeadersForeground { get { return ThemeResources.Get("SubHeadersForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("SubHeadersForeground", value); } }
        /// <summary>
        /// The table icon keys for active and inactive are distinct from the general
        /// ActiveIconColor and InactiveIconColor at the top.
        /// </summary>
        public static Color TableActiveIconColor { get { return ThemeResources.Get("TableActiveIconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("TableActiveIconColor", value); } }
        public static Color TableCaptionBackground { get { return ThemeResources.Get("TableCaptionBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("TableCaptionBackground", value); } }
        public static Color TableCaptionForeground { get { return ThemeResources.Get("TableCaptionForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("TableCaptionForeground", value); } }
        public static Color TableInactiveIconColor { get { return ThemeResources.Get("TableInactiveIconColor", ThemeResources.ParseColor); } set { ThemeResources.Set("TableInactiveIconColor", value); } }
        /// <summary>
        /// TableLinkColor is a key of its own, separate from LinksForeground and Forms_LinkColor.
        /// </summary>
        public static Color TableLinkColor { get { return ThemeResources.Get("TableLinkColor", ThemeResources.ParseColor); } set { ThemeResources.Set("TableLinkColor", value); } }
        public static Color TableRowBackground { get { return ThemeResources.Get("TableRowBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("TableRowBackground", value); } }
        public static Color TableRowForeground { get { return ThemeResources.Get("TableRowForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("TableRowForeground", value); } }
        /// <summary>
        /// The tree caption, menu button, node background and node header keys are independent of
        /// one another and of the table caption keys above.
        /// </summary>
        public static Color TreeCaptionBackground { get { return ThemeResources.Get("TreeCaptionBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("TreeCaptionBackground", value); } }
        public static Color TreeCaptionForeground { get { return ThemeResources.Get("TreeCaptionForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("TreeCaptionForeground", value); } }
        public static Color TreeMenuButtonColor { get { return ThemeResources.Get("TreeMenuButtonColor", ThemeResources.ParseColor); } set { ThemeResources.Set("TreeMenuButtonColor", value); } }
        public static Color TreeNodeBackground { get { return ThemeResources.Get("TreeNodeBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("TreeNodeBackground", value); } }
        public static Color TreeNodeHeaderForeground { get { return ThemeResources.Get("TreeNodeHeaderForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("TreeNodeHeaderForeground", value); } }
        public static Color ViewedDocInListForeground { get { return ThemeResources.Get("ViewedDocInListForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("ViewedDocInListForeground", value); } }
        /// <summary>
        /// The warning background and foreground are two keys, read and written like every other
        /// property here: through ThemeResources, with no value kept in this class.
        /// </summary>
        public static Color WarningBackground { get { return ThemeResources.Get("WarningBackground", ThemeResources.ParseColor); } set { ThemeResources.Set("WarningBackground", value); } }
        public static Color WarningForeground { get { return ThemeResources.Get("WarningForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("WarningForeground", value); } }
        /// <summary>
        /// The last key, like every key above, must match the name used for it elsewhere in the
        /// theme resources. Reading it goes through ParseColor on each access, since this class
        /// keeps no cached Color.
        /// </summary>
        public static Color WatermarkForeground { get { return ThemeResources.Get("WatermarkForeground", ThemeResources.ParseColor); } set { ThemeResources.Set("WatermarkForeground", value); } }
    }
}
