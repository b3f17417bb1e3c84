/*
 * Carries a visual theme for an export file as a flat set of public auto-properties, with font
 * families and colours as strings and font sizes as doubles. It has no logic, no validation and no
 * constructor, so each unset string stays null and each unset size stays 0, and whoever fills or
 * reads an instance has to handle those defaults. Properties are grouped by screen area, and most
 * groups mix a font family, a size and one or more colours.
 */
namespace LANBEREL.Infrastructure.Module.Views {
  /// <summary>
  /// Класс для передачи файла экспорта
  /// </summary>
  public class ThemeSettingsExport {
    /// <summary>
    /// The MainTabs group holds only a font family; no size or colour property carries the MainTabs
    /// prefix.
    /// </summary>
    public string MainTabsFontFamily { get; set; }

    /// <summary>
    /// Font sizes are double, not string, so they are the only values whose default is 0 rather
    /// than null, and nothing here rejects a zero or negative size.
    /// </summary>
    public double MainPagesFontSize { get; set; }
    public string MainPagesForeground { get; set; }
    public string MainPagesBackground { get; set; }

    /// <summary>
    /// Same split as the main group: a font family under the Tabs prefix, then size and colours
    /// under the Pages prefix, with one extra active-state foreground.
    /// </summary>
    public string AdditionalTabsFontFamily { get; set; }

    public double AdditionalPagesFontSize { get; set; }
    public string AdditionalPagesForeground { get; set; }
    public string AdditionalPagesActiveForeground { get; set; }
    public string AdditionalPagesBackground { get; set; }

    public string LeftMenuFontFamily { get; set; }
    public double LeftMenuFontSize { get; set; }
    public string LeftMenuForeground { get; set; }
    /// <summary>
    /// Start and End background are two independent strings, and the class does not require both to
    /// be set or keep them consistent, so a reader may get one without the other.
    /// </summary>
    public string LeftMenuStartBackground { get; set; }
    public string LeftMenuEndBackground { get; set; }
    public string LeftMenuIconColor { get; set; }

    public string LeftSubMenuFontFamily { get; set; }
    public double LeftSubMenuFontSize { get; set; }
    public string LeftSubMenuForeground { get; set; }

    public string TreeCaptionFontFamily { get; set; }
    public double TreeCaptionFontSize { get; set; }
    public string TreeCaptionForeground { get; set; }
    public string TreeCaptionBackground { get; set; }

    public string ModuleTreeHeaderFontFamily { get; set; }
    public double ModuleTreeHeaderFontSize { get; set; }
    public string ModuleTreeHeaderForeground { get; set; }

    public string TreeNodeHeaderFontFamily { get; set; }
    public double TreeNodeHeaderFontSize { get; set; }
    public string TreeNodeHeaderForeground { get; set; }
    public string TreeNodeBackground { get; set; }
    public string TreeMenuButtonColor { get; set; }

    /// <summary>
    /// The dirty tree node group repeats the tree node header's family, size and foreground but has
    /// no background of its own.
    /// </summary>
    public string DirtyTreeNodeHeaderFontFamily { get; set; }
    public double DirtyTreeNodeHeaderFontSize { get; set; }
    public string DirtyTreeNodeHeaderForeground { get; set; }

    public string HeadersFontFamily { get; set; }
    public double HeadersFontSize { get; set; }
    public string HeadersForeground { get; set; }
    public string SubHeadersForeground { get; set; }

    public string FieldsCaptionFontFamily { get; set; }
    public double FieldsCaptionFontSize { get; set; }
    public string FieldsCaptionForeground { get; set; }

    public string WatermarkFontFamily { get; set; }
    public double WatermarkFontSize { get; set; }
    public string WatermarkForeground { get; set; }

    public string FieldsTextFontFamily { get; set; }
    public double FieldsTextFontSize { get; set; }
    public string FieldsTextForeground { get; set; }

    public string TableCaptionFontFamily { get; set; }
    public double TableCaptionFontSize { get; set; }
    public string TableCaptionForeground { get; set; }
    public string TableCaptionBackground { get; set; }

    public string TableFontFamily { get; set; }
    public double TableFontSize { get; set; }
    public string TableForeground { get; set; }
    public string TableBackground { get; set; }

    /// <summary>
    /// These list and selection colours come without any font family or size property.
    /// </summary>
    public string ViewedDocInListForeground { get; set; }
    public string SelectedTableRowForeground { get; set; }
    public string NotViewedDocInListForeground { get; set; }
    public string SelectedTableRowBackground { get; set; }

    public string TableActiveIconColor { get; set; }
    public string TableInactiveIconColor { get; set; }
    public string TableLinkColor { get; set; }

    public string LinksFontFamily { get; set; }
    public double LinksFontSize { get; set; }
    public string LinksForeground { get; set; }
    public string DisabledLinksForeground { get; set; }

    /// <summary>
    /// Every property from here to the end is a string, so LinksFontSize above is the last double
    /// in the class.
    /// </summary>
    public string SplashBackgroundColor { get; set; }
    public string SplashBorderColor { get; set; }
    public string SplashPicturesColor { get; set; }
    public string SplashTextColor { get; set; }
    public string SplashInactiveColor { get; set; }

    public string LeftBlockBackgroundColor { get; set; }
    public string CentralBlockBackgroundColor { get; set; }
    public string RightBlockBackgroundColor { get; set; }

    public string RightPanelItemsBackgroundColor { get; set; }
    public string RightPanelTriangleBackgroundColor { get; set; }
    public string RightPanelTriangleIconColor { get; set; }
    public string RightPanelTriangleSelectedBackgroundColor { get; set; }
    public string RightPanelTriangleSelectedIconColor { get; set; }
    public string RightPanelForeground { get; set; }
    public string RightPanelItemsForeground { get; set; }

    public string ModalWindowBackgroundColor { get; set; }

    /// <summary>
    /// Title bars, like buttons and the left menu, store each background as a start and an end
    /// value rather than a single colour.
    /// </summary>
    public string MainTitleStartBackgroundColor { get; set; }
    public string MainTitleEndBackgroundColor { get; set; }

    public string ModalTitleStartBackgroundColor { get; set; }
    public string ModalTitleEndBackgroundColor { get; set; }

    public string ActiveIconColor { get; set; }
    public string InactiveIconColor { get; set; }

    public string ButtonStartBackgroundColor { get; set; }
    public string ButtonEndBackgroundColor { get; set; }
    public string ButtonForeground { get; set; }

    /// <summary>
    /// Disabled buttons get their own background pair but no disabled foreground, so
    /// ButtonForeground is the only button text colour in this class.
    /// </summary>
    public string ButtonDisabledStartBackgroundColor { get; set; }
    public string ButtonDisabledEndBackgroundColor { get; set; }

    public string CalendarEventsBackground { get; set; }
    public string CalendarForeground { get; set; }
    public string CalendarGridColor { get; set; }
    public string CalendarPopupBackground { get; set; }

    public string PopupBackground { get; set; }
    public string PopupForeground { get; set; }
    public string PopupSelectedItemForeground { get; set; }
    public string PopupSelectedItemBackground { get; set; }

    public string CertBoxBackground { get; set; }
    public string CertBoxForeground { get; set; }
    public string CertBoxIconColor { get; set; }

    public string SelectedPageNumberForeground { get; set; }
    public string SelectedPageNumberBackground { get; set; }

    public string WarningForeground { get; set; }
    public string WarningBackground { get; set; }

    /// <summary>
    /// Properties with the Forms_ prefix use underscores in their names, unlike the rest of the
    /// class, and some, such as the two disabled top-panel backgrounds, end in Color while their
    /// siblings do not.
    /// </summary>
    public string Forms_CentralPanelBackground { get; set; }
    public string Forms_LeftPanel_Background { get; set; }
    public string Forms_LeftPanel_ButtonsBackground { get; set; }
    public string Forms_LeftPanel_ButtonsDisabledBackground { get; set; }
    public string Forms_LeftPanel_ButtonsForeground { get; set; }

    /// <summary>
    /// The top panel's button background is a start and end pair for both the normal and the
    /// disabled state.
    /// </summary>
    public string Forms_TopPanel_Background { get; set; }
    public string Forms_TopPanel_ButtonStartBackground { get; set; }
    public string Forms_TopPanel_ButtonEndBackground { get; set; }
    public string Forms_TopPanel_ButtonForeground { get; set; }
    public string Forms_TopPanel_ButtonDisabledStartBackgroundColor { get; set; }
    public string Forms_TopPanel_ButtonDisabledEndBackgroundColor { get; set; }

    public string Forms_LinkColor { get; set; }
    public string Forms_DisabledLinkColor { get; set; }
    public string Forms_NameForeground { get; set; }
    public string Forms_DateForeground { get; set; }
    public string Forms_IconColor { get; set; }

    /// <summary>
    /// These two properties cover modal windows in the Forms area, separate from
    /// ModalWindowBackgroundColor and the ModalTitle pair defined earlier.
    /// </summary>
    public string Forms_ModalBackground { get; set; }
    public string Forms_ModalTitleBackground { get; set; }
  }
}
