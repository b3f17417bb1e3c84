/*
 * Picks one color scheme, builds its fonts, sizes, colors and background image URIs as a
 * ThemeParameters object, and pushes those values into the static Colors, FontSizes, FontFamilies
 * and Images holders. GetCurrentTheme is the only public method. On its first call it upgrades
 * stored settings when flagged, may move a stored NewYears choice back to the previous theme,
 * picks a builder by the ThemeType setting, and hands the result to InitTheme. The result is
 * cached in a static field, so later calls never touch settings. Builders take values from the
 * holders' current state, from saved user settings, or from fixed ARGB strings and sizes.
 */
using System;
using System.Windows;
using System.Windows.Media;
using LANBEREL.Utility.Themes;

namespace LANBEREL.PresentationLibrary.Themes
{
    using Properties = LANBEREL.Utility.Properties;

    /// <summary>
    /// Every member is static, so the cached theme and the IsThemeAutoChanged flag are shared by
    /// every caller in the process. In the shown code, only the NewYears restore step in
    /// GetCurrentTheme writes IsThemeAutoChanged, and it only sets it to false. Any true value
    /// comes from a caller using the public setter.
    /// </summary>
    public class ThemesManager
    {
        #region Public Properties

        /// <summary>
        /// Наличие авто-смены цветовой схемы
        /// </summary>
        public static bool IsThemeAutoChanged { get; set; }

        #endregion
        #region Private Fields
        /// <summary>
        /// Holds the theme chosen on the first GetCurrentTheme call. Only GetCurrentTheme assigns
        /// it, and only while it is null. Once it has a value it is never rebuilt, so a later
        /// change to the ThemeType setting does not change what GetCurrentTheme returns in this
        /// process.
        /// </summary>
        private static ThemeParameters _currentTheme;
        #endregion
        #region Public Methods

        /// <summary>
        /// Получение текущего цвета
        /// </summary>
        /// <returns></returns>
        public static ThemeParameters GetCurrentTheme()
        {
            // The whole block runs only while the cache is empty: the settings upgrade, the
            // NewYears restore, the builder call and InitTheme. Once a theme has been assigned,
            // the method just returns the field, and settings are not read again in this process.
            if (_currentTheme == null)
            {
                // The upgrade check comes before any theme setting is read. That way ThemeType,
                // PreviousTheme and IsThemeRestored below are read only after Upgrade has had its
                // chance to change them.
                if (Properties.Settings.Default.NeedUpgrade)
                {
                    // Any exception from Upgrade, from the flag assignment or from Save is caught
                    // and discarded. Theme selection then carries on with whatever values the
                    // settings object holds at that moment.
                    try
                    {
                        // Upgrade runs first. If it throws, the next two lines are skipped and
                        // NeedUpgrade stays true, both in memory and in storage. Because the cache
                        // is filled later in this call whatever happens here, the next attempt
                        // comes only on the first GetCurrentTheme call of a later process.
                        Properties.Settings.Default.Upgrade();
                        // The flag is cleared only after Upgrade has returned normally, so a
                        // failed upgrade is tried again later. Until the Save on the next line
                        // runs, the cleared value exists only in memory.
                        Properties.Settings.Default.NeedUpgrade = false;
                        // Persists the upgraded values and the cleared flag together. If Save
                        // throws, the flag is already false in memory, so nothing else in this
                        // process repeats the upgrade. The stored flag stays true, so the upgrade
                        // runs again at the next start.
                        Properties.Settings.Default.Save();
                    }
                    catch
                    {
                    }
                }

                // Runs only when both conditions hold. Example: IsThemeRestored = true, ThemeType
                // = NewYears and PreviousTheme = Mint. The block sets ThemeType = Mint,
                // PreviousTheme = March8 and IsThemeRestored = false, saves them, and the switch
                // below builds the Mint theme. If IsThemeRestored = true but ThemeType = Lime,
                // nothing changes and IsThemeRestored stays true for later runs.
                if (Properties.Settings.Default.IsThemeRestored && Properties.Settings.Default.ThemeType == ThemeType.NewYears)
                {
                    // Cleared as the first step of the restore. It is therefore already false even
                    // if the Save at the end of this block throws.
                    IsThemeAutoChanged = false;
                    // The swap happens before the switch reads ThemeType, so the switch builds the
                    // previous theme rather than NewYears. If PreviousTheme holds a value the
                    // switch does not list, the default branch throws, but only after this change
                    // has been saved.
                    Properties.Settings.Default.ThemeType = Properties.Settings.Default.PreviousTheme;
                    // PreviousTheme becomes March8 whatever it held before. Suppose a later run
                    // again finds ThemeType = NewYears with IsThemeRestored set to true. That
                    // restore would switch to March8.
                    Properties.Settings.Default.PreviousTheme = ThemeType.March8;
                    // Clearing the flag makes the restore a one-time step. A later run that finds
                    // ThemeType = NewYears keeps NewYears unless IsThemeRestored has been set to
                    // true again.
                    Properties.Settings.Default.IsThemeRestored = false;
                    // Persists all three changes at once. No try/catch surrounds this Save, so an
                    // exception here leaves GetCurrentTheme with the cache still null. The
                    // in-memory ThemeType has already changed, so the next call skips this block
                    // and builds the restored theme.
                    Properties.Settings.Default.Save();
                }

                // Maps each of the eight listed ThemeType values to exactly one builder. Every
                // builder returns a newly created ThemeParameters, and none returns null. A value
                // not listed goes to the default branch, which throws.
                switch (Properties.Settings.Default.ThemeType)
                {
                    // PublicDefault adds no new values. GetDefaultTheme reads the current contents
                    // of the static holders, so this theme looks like whatever the holders
                    // contained before this first call, plus the Empty.png images.
                    case ThemeType.PublicDefault:
                        {
                            // Through this path InitTheme gives each holder member back the value
                            // that GetDefaultTheme just read from it.
                            _currentTheme = GetDefaultTheme();
                            break;
                        }
                    // ThemeType.New selects the theme assembled from one saved setting per
                    // element. A malformed color string in those settings makes GetColor throw
                    // inside GetCustomTheme. The cache then stays null, and the next call runs the
                    // whole sequence again.
                    case ThemeType.New:
                        {
                            _currentTheme = GetCustomTheme();
                            break;
                        }
                    // Glamorous, Contrast, Lime, NewYears, March8 and Mint come from builders that
                    // use only literals. No further settings are read for these cases.
                    case ThemeType.Glamorous:
                        {
                            _currentTheme = GetGlamorousTheme();
                            break;
                        }
                    // Contrast's builder relies mainly on two strings, "#FF000000" and
                    // "#FFFFFFFF", with a few grey-range strings for disabled and inactive parts.
                    case ThemeType.Contrast:
                        {
                            _currentTheme = GetContrastTheme();
                            break;
                        }
                    // Lime and March8 share nearly all of their strings. The differences are
                    // listed at GetLimeTheme.
                    case ThemeType.Lime:
                        {
                            _currentTheme = GetLimeTheme();
                            break;
                        }
                    // Reaching this case means the restore above did not fire, or that it copied
                    // NewYears back in from PreviousTheme.
                    case ThemeType.NewYears:
                        {
                            _currentTheme = GetNewYearTheme();
                            break;
                        }
                    // March8's builder finishes by replacing both image URIs with
                    // SpringBackground.jpg. In structure it is otherwise Lime's
                    // statement-by-statement twin.
                    case ThemeType.March8:
                        {
                            _currentTheme = GetMarch8Theme();
                            break;
                        }
                    // Mint's builder mixes six-digit and eight-digit color strings. ColorConverter
                    // treats the six-digit form as fully opaque, so every Mint color ends up
                    // opaque.
                    case ThemeType.Mint:
                        {
                            _currentTheme = GetMintTheme();
                            break;
                        }
                    // An unknown value throws before anything is cached or applied, so the field
                    // stays null. Each later call repeats the whole sequence, upgrade check
                    // included, and throws again as long as the setting is unchanged.
                    default:
                        // string.Format puts the enum value into the message. An enum member
                        // prints as its name, and a number without a name prints as the number.
                        throw new Exception(string.Format("Неизвестная цветовая схема {0}", Properties.Settings.Default.ThemeType));
                }

                // The builder's result is stored in the field before InitTheme runs. If InitTheme
                // throws part way through, the field is already set. The next call then returns
                // this theme without applying it again, and the holders keep only the assignments
                // made before the failure.
                InitTheme(_currentTheme);
            }
            // Every call after the first returns this same instance. ThemeParameters members are
            // settable, so a caller that changes one changes what all later callers receive.
            // Nothing here runs InitTheme again for such changes.
            return _currentTheme;
        }

        /// <summary>
        /// Проинициализировать динамические ресурсы введенными параммертами
        /// </summary>
        /// <param name="theme"></param>
        private static void InitTheme(ThemeParameters theme)
        {
            // главные вкладки
            FontFamilies.MainTabsFontFamily = theme.MainTabsParams.FontFamily;
            // Copies each section of the theme into the static holders, one assignment per target
            // member, reading only from theme. The argument and each nested parameter object it
            // uses must be non-null, because every line dereferences them directly. The only
            // caller passes a builder result, and every builder starts from a new ThemeParameters.
            // Whatever the holders' setters do happens here, in the order written.
            FontSizes.MainPagesFontSize = theme.MainTabsParams.FontSize;
            // The main tabs use one foreground and one background. TextColor becomes
            // MainPagesForeground, the same member that GetDefaultTheme reads back for both
            // main-tab text colors.
            Colors.MainPagesForeground = theme.MainTabsParams.TextColor;
            // A single background color, with no start and end pair, unlike the left menu and
            // title sections further down.
            Colors.MainPagesBackground = theme.MainTabsParams.Background;

            // дополнительные вкладки
            FontFamilies.AdditionalTabsFontFamily = theme.AdditionalTabsParams.FontFamily;
            // Additional tabs have two text colors. ActiveTextColor goes to
            // AdditionalPagesActiveForeground and TextColor to AdditionalPagesInactiveForeground.
            // GetDefaultTheme and GetCustomTheme use the same pairing in reverse.
            FontSizes.AdditionalPagesFontSize = theme.AdditionalTabsParams.FontSize;
            Colors.AdditionalPagesActiveForeground = theme.AdditionalTabsParams.ActiveTextColor;
            Colors.AdditionalPagesInactiveForeground = theme.AdditionalTabsParams.TextColor;
            // The additional tabs have their own background member, separate from
            // MainPagesBackground. A theme can therefore give the two tab rows different
            // backgrounds, as NewYears does.
            Colors.AdditionalPagesBackground = theme.AdditionalTabsParams.Background;

            // левое меню
            FontFamilies.LeftMenuFontFamily = theme.LeftMenuButtonsParams.FontFamily;
            // The left menu takes a family, a size and one text color. Its background comes as the
            // start and end pair on the next lines.
            FontSizes.LeftMenuFontSize = theme.LeftMenuButtonsParams.FontSize;
            Colors.LeftMenuForeground = theme.LeftMenuButtonsParams.TextColor;
            // The start and end backgrounds are separate holder members. Glamorous, Lime and
            // March8 give them the same string. Contrast, NewYears and Mint give them different
            // ones.
            Colors.LeftMenuStartBackground = theme.LeftMenuButtonsParams.StartBackgroundColor;
            Colors.LeftMenuEndBackground = theme.LeftMenuButtonsParams.EndBackgroundColor;

            //подменю левого меню
            FontFamilies.LeftSubMenuFontFamily = theme.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontFamily;
            // The sub-menu family, size and text color come from LeftSubMenuButtonsParams, which
            // sits inside LeftMenuButtonsParams. The left menu object must therefore hold a
            // non-null sub-object.
            FontSizes.LeftSubMenuFontSize = theme.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontSize;
            Colors.LeftSubMenuForeground = theme.LeftMenuButtonsParams.LeftSubMenuButtonsParams.TextColor;
            // The menu icon color is read from LeftMenuButtonsParams itself, not from the nested
            // sub-menu parameters, even though the line sits in the sub-menu block.
            // GetDefaultTheme and GetCustomTheme write it back to the same place.
            Colors.LeftMenuIconColor = theme.LeftMenuButtonsParams.IconColor;

            // деревья
            // кап
            FontFamilies.TreeCaptionFontFamily = theme.TreesParams.TreeCaptionParams.FontFamily;
            // Tree captions carry a background color as well as family, size and text color. The
            // module, node and dirty-node headers below carry only the three text values.
            FontSizes.TreeCaptionFontSize = theme.TreesParams.TreeCaptionParams.FontSize;
            Colors.TreeCaptionForeground = theme.TreesParams.TreeCaptionParams.TextColor;
            Colors.TreeCaptionBackground = theme.TreesParams.TreeCaptionParams.BackgroundColor;

            // HeadersParams hangs directly off ThemeParameters, not off TreesParams. It only sits
            // among the tree sections in the order of the text. Its SubHeadersForeground is a
            // fourth value beside family, size and text color.
            FontFamilies.HeadersFontFamily = theme.HeadersParams.FontFamily;
            FontSizes.HeadersFontSize = theme.HeadersParams.FontSize;
            Colors.HeadersForeground = theme.HeadersParams.TextColor;
            // SubHeadersForeground has no family or size of its own here. Only its color is
            // separate from the main header color.
            Colors.SubHeadersForeground = theme.HeadersParams.SubHeadersForeground;

            // заголовок модуля
            FontFamilies.ModuleTreeHeaderFontFamily = theme.TreesParams.ModuleTreeHeaderParams.FontFamily;
            // The module, node and dirty-node headers each copy the same three values from their
            // own object under TreesParams. Every literal builder gives all three the same family,
            // size 14 and one shared text string per theme.
            FontSizes.ModuleTreeHeaderFontSize = theme.TreesParams.ModuleTreeHeaderParams.FontSize;
            Colors.ModuleTreeHeaderForeground = theme.TreesParams.ModuleTreeHeaderParams.TextColor;

            // заголовок узла дерева
            FontFamilies.TreeNodeHeaderFontFamily = theme.TreesParams.TreeNodeHeaderParams.FontFamily;
            // Ordinary tree node headers. Their target members are the TreeNodeHeader group of the
            // holders.
            FontSizes.TreeNodeHeaderFontSize = theme.TreesParams.TreeNodeHeaderParams.FontSize;
            Colors.TreeNodeHeaderForeground = theme.TreesParams.TreeNodeHeaderParams.TextColor;

            //заголовок редактируемого узла дерева
            FontFamilies.DirtyTreeNodeHeaderFontFamily = theme.TreesParams.DirtyTreeNodeHeaderParams.FontFamily;
            // The dirty-node header is the third of the identical header groups. In the literal
            // themes it matches the node header, so only a custom or default theme can set it
            // apart.
            FontSizes.DirtyTreeNodeHeaderFontSize = theme.TreesParams.DirtyTreeNodeHeaderParams.FontSize;
            Colors.DirtyTreeNodeHeaderForeground = theme.TreesParams.DirtyTreeNodeHeaderParams.TextColor;

            // фон упда
            Colors.TreeNodeBackground = theme.TreesParams.NodeBackground;

            // кнопки меню упда
            Colors.TreeMenuButtonColor = theme.TreesParams.MenuButtonColor;

            // поля
            //название поля
            FontFamilies.FieldsCaptionFontFamily = theme.FieldsParameters.FieldsCaptionParams.FontFamily;
            // Field captions, watermarks and field text each map a family, a size and a text
            // color. None of the three field objects supplies a background in this method.
            FontSizes.FieldsCaptionFontSize = theme.FieldsParameters.FieldsCaptionParams.FontSize;
            Colors.FieldsCaptionForeground = theme.FieldsParameters.FieldsCaptionParams.TextColor;

            // описание в поле
            FontFamilies.WatermarkFontFamily = theme.FieldsParameters.WatermarkParams.FontFamily;
            // Watermark values go to their own Watermark holder members. In every literal theme
            // the watermark text string differs from the field text string.
            FontSizes.WatermarkFontSize = theme.FieldsParameters.WatermarkParams.FontSize;
            Colors.WatermarkForeground = theme.FieldsParameters.WatermarkParams.TextColor;

            //текст в поле
            FontFamilies.FieldsTextFontFamily = theme.FieldsParameters.FieldsTextParams.FontFamily;
            // Field text is the third field group. In the literal themes it uses DefaultFontFamily
            // at size 14, like the caption and watermark.
            FontSizes.FieldsTextFontSize = theme.FieldsParameters.FieldsTextParams.FontSize;
            Colors.FieldsTextForeground = theme.FieldsParameters.FieldsTextParams.TextColor;

            // табличные представления
            // кап
            FontFamilies.TableCaptionFontFamily = theme.TableParams.CaptionParameters.FontFamily;
            // The table caption has both a foreground and a background. Row values come straight
            // from TableParams rather than from a nested object.
            FontSizes.TableCaptionFontSize = theme.TableParams.CaptionParameters.FontSize;
            Colors.TableCaptionForeground = theme.TableParams.CaptionParameters.TextColor;
            Colors.TableCaptionBackground = theme.TableParams.CaptionParameters.BackgroundColor;

            //строчки
            FontFamilies.TableFontFamily = theme.TableParams.FontFamily;
            // Row family, size, foreground and background are read from the top level of
            // TableParams, next to its CaptionParameters sub-object.
            FontSizes.TableFontSize = theme.TableParams.FontSize;
            Colors.TableRowForeground = theme.TableParams.TextColor;
            Colors.TableRowBackground = theme.TableParams.BackgroundColor;
            // Two extra row text colors distinguish not-viewed and viewed documents. They go to
            // their own holder members and do not replace TableRowForeground.
            Colors.NotViewedDocInListForeground = theme.TableParams.NotViewedDocTextColor;
            Colors.ViewedDocInListForeground = theme.TableParams.ViewedDocTextColor;

            // выделенная строчка
            Colors.SelectedTableRowForeground = theme.TableParams.SelectedTextColor;
            // The selected row has its own foreground and background pair, set after the normal
            // row pair. The two pairs are independent holder members.
            Colors.SelectedTableRowBackground = theme.TableParams.SelectedBackground;

            // выделенная иконка
            Colors.TableActiveIconColor = theme.TableParams.ActiveIconColor;
            // Table icons use TableActiveIconColor and TableInactiveIconColor. These are separate
            // from the window-wide ActiveIconColor and InactiveIconColor set further down.
            Colors.TableInactiveIconColor = theme.TableParams.InactiveIconColor;

            // цвет текста ссылки
            Colors.TableLinkColor = theme.TableParams.LinkColor;

            // ссылки
            FontFamilies.LinksFontFamily = theme.LinksParams.FontFamily;
            // Links carry their own family and size as well as two colors. They do not share the
            // field or table families.
            FontSizes.LinksFontSize = theme.LinksParams.FontSize;
            Colors.LinksForeground = theme.LinksParams.TextColor;
            // DisabledLinksForeground is a separate member. Glamorous, Contrast, Lime and March8
            // give it the same string as the enabled link color, while NewYears and Mint give it a
            // different one.
            Colors.DisabledLinksForeground = theme.LinksParams.DisabledLinkColor;

            // задний фон левой панели
            Colors.LeftBlockBackgroundColor = theme.LeftBlockBackgroundColor;

            // задний фон центральной панели
            Colors.CentralBlockBackgroundColor = theme.CentralBlockBackgroundColor;
            // The pack URI names a resource inside the LANBEREL.Resources assembly, and a new
            // ImageSourceConverter turns it into an image. If the converter returns something that
            // is not an ImageSource, the as cast stores null. Every color assignment above has
            // already run by this point.
            Images.CENTRAL_BACKGROUND = new ImageSourceConverter().ConvertFromString(theme.CentralBlockBackgroundImage) as ImageSource;

            //задний фон модального окна
            Colors.ModalWindowBackgroundColor = theme.ModalWindowBackgroundColor;

            // боковые панели
            // бэкграунд элементов
            Colors.RightPanelItemsBackgroundColor = theme.RightPanelParameters.ItemsBackgroundColor;
            // бэкграунд
            Colors.RightBlockBackgroundColor = theme.RightPanelParameters.BackgroundColor;
            // бэкграунд треугольника
            Colors.RightPanelTriangleBackgroundColor = theme.RightPanelParameters.TriangleBackgroundColor;
            // бэкграунд иконки
            Colors.RightPanelTriangleIconColor = theme.RightPanelParameters.TriangleIconColor;
            // бэкграунд нажатого треугольника
            Colors.RightPanelTriangleSelectedBackgroundColor = theme.RightPanelParameters.TriangleSelectedBackgroundColor;
            // бэкграунд нажатой иконки
            Colors.RightPanelTriangleSelectedIconColor = theme.RightPanelParameters.TriangleSelectedIconColor;
            // цвет текста
            Colors.RightPanelForeground = theme.RightPanelParameters.Foreground;
            // цвет элементов
            Colors.RightPanelItemsForeground = theme.RightPanelParameters.ItemsForeground;

            // заголовок главного окна
            Colors.MainTitleStartBackgroundColor = theme.MainTitleBackground.StartColor;
            // The main window title takes a start color and an end color as two members. Several
            // literal themes use one string for both.
            Colors.MainTitleEndBackgroundColor = theme.MainTitleBackground.EndColor;

            // заголовок модального окна
            Colors.ModalTitleStartBackgroundColor = theme.ModalTitleBackground.StartColor;
            // The modal title uses the same start and end scheme as the main title but reads its
            // own ModalTitleBackground object. The two titles can therefore differ.
            Colors.ModalTitleEndBackgroundColor = theme.ModalTitleBackground.EndColor;
           
            // задний фон экрана загрузки
            Colors.SplashBackgroundColor = theme.SplashParameters.Background;
            // The splash colors are assigned before the splash image is converted a few lines
            // below. If that conversion throws, these colors and everything before them are
            // already in place.
            Colors.SplashBorderColor = theme.SplashParameters.BorderColor;
            Colors.SplashPicturesColor = theme.SplashParameters.PicturesColor;
            Colors.SplashInactivePicturesColor = theme.SplashParameters.InactivePicturesColor;
            Colors.SplashTextForeground = theme.SplashParameters.TextForeground;
            // Same conversion as for the central background, using the splash's own URI. In the
            // March8 theme this URI is the one set at the very end of GetMarch8Theme, not the
            // Empty.png value set earlier in that method.
            Images.SPLASH_BACKGROUND =
                new ImageSourceConverter().ConvertFromString(theme.SplashParameters.BackgroundImage) as ImageSource;

            // иконки
            Colors.ActiveIconColor = theme.ActiveIconColor;
            // Window-wide icon colors, separate from the table and left-menu icon colors assigned
            // above.
            Colors.InactiveIconColor = theme.InactiveIconColor;

            // параметры кнопок
            Colors.ButtonStartBackgroundColor = theme.ButtonsParameters.StartBackgroundColor;
            // Enabled buttons take start, end and foreground colors.
            Colors.ButtonEndBackgroundColor = theme.ButtonsParameters.EndBackgroundColor;
            Colors.ButtonForeground = theme.ButtonsParameters.ForegroundColor;
            Colors.ButtonDisabledStartBackgroundColor = theme.ButtonsParameters.DisabledStartBackgroundColor;
            // Disabled buttons take only a start and an end color. No disabled foreground is
            // copied.
            Colors.ButtonDisabledEndBackgroundColor = theme.ButtonsParameters.DisabledEndBackgroundColor;

            // параметры календаря
            Colors.CalendarEventsBackground = theme.CalendarParameters.EventsBackground;
            // The calendar takes four separate colors, including one for its popup. That popup
            // color is independent of the general PopupBackground set next.
            Colors.CalendarForeground = theme.CalendarParameters.Foreground;
            Colors.CalendarGridColor = theme.CalendarParameters.GridColor;
            Colors.CalendarPopupBackground = theme.CalendarParameters.PopupBackground;
            
            // параметры всплывающих списков
            Colors.PopupBackground = theme.PopupParameters.Background;
            // The drop-down lists take a normal foreground and background plus a selected pair.
            Colors.PopupForeground = theme.PopupParameters.Foreground;
            Colors.PopupSelectedItemBackground = theme.PopupParameters.SelectedBackground;
            // The selected pair is read from SelectedBackground and SelectedForeground.
            // GetDefaultTheme reads the same two holder members back in the opposite direction.
            Colors.PopupSelectedItemForeground = theme.PopupParameters.SelectedForeground;

            // параметры панели сертификата
            Colors.CertBoxBackground = theme.CertBoxParameters.Background;
            // The certificate panel takes a background, a foreground and an icon color. This icon
            // color is independent of ActiveIconColor.
            Colors.CertBoxForeground = theme.CertBoxParameters.Foreground;
            Colors.CertBoxIconColor = theme.CertBoxParameters.IconColor;

            // параметры выбранного страничного номера
            Colors.SelectedPageNumberBackground = theme.SelectedPageNumberBackground;
            // The selected page number uses two top-level members of ThemeParameters, not a nested
            // object.
            Colors.SelectedPageNumberForeground = theme.SelectedPageNumberForeground;

            // параметры предупреждений
            Colors.WarningBackground = theme.WarningParameters.Background;
            // Warnings take a foreground and a background from WarningParameters.
            Colors.WarningForeground = theme.WarningParameters.Foreground;

            //Форм. 19
            Colors.Forms_CentralPanelBackground = theme.FormsParameters.CentralPanelBackground;
            // The Forms_ members are copied one to one from FormsParameters, eighteen assignments
            // in all. They include separate top-panel button start, end and disabled colors. Each
            // target name matches its source member with the Forms_ prefix added.
            Colors.Forms_DateForeground = theme.FormsParameters.DateForeground;
            Colors.Forms_IconColor = theme.FormsParameters.IconColor;
            Colors.Forms_LeftPanel_Background = theme.FormsParameters.LeftPanel_Background;
            Colors.Forms_LeftPanel_ButtonsBackground = theme.FormsParameters.LeftPanel_ButtonsBackground;
            Colors.Forms_LeftPanel_ButtonsDisabledBackground = theme.FormsParameters.LeftPanel_ButtonsDisabledBackground;
            Colors.Forms_LeftPanel_ButtonsForeground = theme.FormsParameters.LeftPanel_ButtonsForeground;
            Colors.Forms_LinkColor = theme.FormsParameters.LinkColor;
            Colors.Forms_DisabledLinkColor = theme.FormsParameters.DisabledLinkColor;
            Colors.Forms_ModalBackground = theme.FormsParameters.ModalBackground;
            Colors.Forms_NameForeground = theme.FormsParameters.NameForeground;
            Colors.Forms_TopPanel_Background = theme.FormsParameters.TopPanel_Background;
            Colors.Forms_TopPanel_ButtonDisabledEndBackgroundColor = theme.FormsParameters.TopPanel_ButtonDisabledEndBackgroundColor;
            Colors.Forms_TopPanel_ButtonDisabledStartBackgroundColor = theme.FormsParameters.TopPanel_ButtonDisabledStartBackgroundColor;
            Colors.Forms_TopPanel_ButtonEndBackground = theme.FormsParameters.TopPanel_ButtonEndBackground;
            Colors.Forms_TopPanel_ButtonForeground = theme.FormsParameters.TopPanel_ButtonForeground;
            Colors.Forms_TopPanel_ButtonStartBackground = theme.FormsParameters.TopPanel_ButtonStartBackground;
            // Forms_ModalTitleBackground is a single color, unlike the start and end pair used for
            // ModalTitleBackground above.
            Colors.Forms_ModalTitleBackground = theme.FormsParameters.ModalTitleBackground;
        }

        /// <summary>
        /// Получить параметры темы по умолчанию
        /// </summary>
        /// <returns></returns>
        private static ThemeParameters GetDefaultTheme()
        {
            // Builds a ThemeParameters from the static holders as they stand, reading each member
            // that InitTheme later writes. When the result goes through InitTheme, each font, size
            // and color member gets back the value just read from it. The two image URIs cannot be
            // read back, because the holders keep images rather than strings, so they are fixed to
            // Empty.png.
            var themeParameters = new ThemeParameters();

            // главные вкладки
            themeParameters.MainTabsParams.FontFamily = FontFamilies.MainTabsFontFamily;
            // Sizes are read back as stored. Whatever the holders contain before the first call,
            // including any zero or unset value, passes through unchanged.
            themeParameters.MainTabsParams.FontSize = FontSizes.MainPagesFontSize;
            // Active and inactive main-tab text both come from MainPagesForeground. InitTheme
            // writes only that one main-tab foreground, so there is no separate active value to
            // read.
            themeParameters.MainTabsParams.ActiveTextColor = Colors.MainPagesForeground;
            themeParameters.MainTabsParams.TextColor = Colors.MainPagesForeground;
            themeParameters.MainTabsParams.Background = Colors.MainPagesBackground;

            // дополнительные вкладки
            themeParameters.AdditionalTabsParams.FontFamily = FontFamilies.AdditionalTabsFontFamily;
            // Additional tabs, unlike main tabs, read distinct active and inactive foregrounds, so
            // both values come back unchanged.
            themeParameters.AdditionalTabsParams.FontSize = FontSizes.AdditionalPagesFontSize;
            themeParameters.AdditionalTabsParams.ActiveTextColor = Colors.AdditionalPagesActiveForeground;
            themeParameters.AdditionalTabsParams.TextColor = Colors.AdditionalPagesInactiveForeground;
            themeParameters.AdditionalTabsParams.Background = Colors.AdditionalPagesBackground;

            // левое меню
            themeParameters.LeftMenuButtonsParams.FontFamily = FontFamilies.LeftMenuFontFamily;
            // The left menu reads its family, size, text color and the start and end background
            // pair from five separate holder members.
            themeParameters.LeftMenuButtonsParams.FontSize = FontSizes.LeftMenuFontSize;
            themeParameters.LeftMenuButtonsParams.TextColor = Colors.LeftMenuForeground;
            themeParameters.LeftMenuButtonsParams.StartBackgroundColor = Colors.LeftMenuStartBackground;
            themeParameters.LeftMenuButtonsParams.EndBackgroundColor = Colors.LeftMenuEndBackground;

            //подменю левого меню
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontFamily = FontFamilies.LeftSubMenuFontFamily;
            // The sub-menu values go into the nested LeftSubMenuButtonsParams, matching the object
            // InitTheme reads them from.
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontSize = FontSizes.LeftSubMenuFontSize;
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.TextColor = Colors.LeftSubMenuForeground;
            // IconColor is stored on LeftMenuButtonsParams, not on the nested sub-menu object,
            // matching where InitTheme reads it.
            themeParameters.LeftMenuButtonsParams.IconColor = Colors.LeftMenuIconColor;

            // деревья
            // кап
            themeParameters.TreesParams.TreeCaptionParams.FontFamily = FontFamilies.TreeCaptionFontFamily;
            themeParameters.TreesParams.TreeCaptionParams.FontSize = FontSizes.TreeCaptionFontSize;
            themeParameters.TreesParams.TreeCaptionParams.TextColor = Colors.TreeCaptionForeground;
            themeParameters.TreesParams.TreeCaptionParams.BackgroundColor = Colors.TreeCaptionBackground;

            // Header values fill the top-level HeadersParams, including SubHeadersForeground, even
            // though they appear between tree sections.
            themeParameters.HeadersParams.FontFamily = FontFamilies.HeadersFontFamily;
            themeParameters.HeadersParams.FontSize = FontSizes.HeadersFontSize;
            themeParameters.HeadersParams.TextColor = Colors.HeadersForeground;
            themeParameters.HeadersParams.SubHeadersForeground = Colors.SubHeadersForeground;

            // заголовок модуля
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontFamily = FontFamilies.ModuleTreeHeaderFontFamily;
            // The module header reads its three values from the ModuleTreeHeader holder members.
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontSize = FontSizes.ModuleTreeHeaderFontSize;
            themeParameters.TreesParams.ModuleTreeHeaderParams.TextColor = Colors.ModuleTreeHeaderForeground;

            // заголовок узла дерева
            themeParameters.TreesParams.TreeNodeHeaderParams.FontFamily = FontFamilies.TreeNodeHeaderFontFamily;
            themeParameters.TreesParams.TreeNodeHeaderParams.FontSize = FontSizes.TreeNodeHeaderFontSize;
            themeParameters.TreesParams.TreeNodeHeaderParams.TextColor = Colors.TreeNodeHeaderForeground;

            //заголовок редактируемого узла дерева
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontFamily = FontFamilies.DirtyTreeNodeHeaderFontFamily;
            // Dirty-node header values are read from their own holder members, so PublicDefault
            // keeps any difference from ordinary node headers that the holders already have.
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontSize = FontSizes.DirtyTreeNodeHeaderFontSize;
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.TextColor = Colors.DirtyTreeNodeHeaderForeground;

            // фон упда
            themeParameters.TreesParams.NodeBackground = Colors.TreeNodeBackground;

            // кнопки меню упда
            themeParameters.TreesParams.MenuButtonColor = Colors.TreeMenuButtonColor;

            // поля
            //название поля
            themeParameters.FieldsParameters.FieldsCaptionParams.FontFamily = FontFamilies.FieldsCaptionFontFamily;
            // Field caption, watermark and field text each read back a family, a size and a color.
            themeParameters.FieldsParameters.FieldsCaptionParams.FontSize = FontSizes.FieldsCaptionFontSize;
            themeParameters.FieldsParameters.FieldsCaptionParams.TextColor = Colors.FieldsCaptionForeground;

            // описание в поле
            themeParameters.FieldsParameters.WatermarkParams.FontFamily = FontFamilies.WatermarkFontFamily;
            themeParameters.FieldsParameters.WatermarkParams.FontSize = FontSizes.WatermarkFontSize;
            themeParameters.FieldsParameters.WatermarkParams.TextColor = Colors.WatermarkForeground;

            //текст в поле
            themeParameters.FieldsParameters.FieldsTextParams.FontFamily = FontFamilies.FieldsTextFontFamily;
            themeParameters.FieldsParameters.FieldsTextParams.FontSize = FontSizes.FieldsTextFontSize;
            themeParameters.FieldsParameters.FieldsTextParams.TextColor = Colors.FieldsTextForeground;

            // табличные представления
            // кап
            themeParameters.TableParams.CaptionParameters.FontFamily = FontFamilies.TableCaptionFontFamily;
            // The table caption gets a background from TableCaptionBackground as well as its text
            // values.
            themeParameters.TableParams.CaptionParameters.FontSize = FontSizes.TableCaptionFontSize;
            themeParameters.TableParams.CaptionParameters.TextColor = Colors.TableCaptionForeground;
            themeParameters.TableParams.CaptionParameters.BackgroundColor = Colors.TableCaptionBackground;

            //строчки
            themeParameters.TableParams.FontFamily = FontFamilies.TableFontFamily;
            themeParameters.TableParams.FontSize = FontSizes.TableFontSize;
            themeParameters.TableParams.TextColor = Colors.TableRowForeground;
            themeParameters.TableParams.BackgroundColor = Colors.TableRowBackground;
            // The viewed-state colors come back from NotViewedDocInListForeground and
            // ViewedDocInListForeground.
            themeParameters.TableParams.NotViewedDocTextColor = Colors.NotViewedDocInListForeground;
            themeParameters.TableParams.ViewedDocTextColor = Colors.ViewedDocInListForeground;

            // выделенная строчка
            themeParameters.TableParams.SelectedTextColor = Colors.SelectedTableRowForeground;
            themeParameters.TableParams.SelectedBackground = Colors.SelectedTableRowBackground;

            // выделенная иконка
            themeParameters.TableParams.ActiveIconColor = Colors.TableActiveIconColor;
            themeParameters.TableParams.InactiveIconColor = Colors.TableInactiveIconColor;

            // цвет текста ссылки
            themeParameters.TableParams.LinkColor = Colors.TableLinkColor;

            // ссылки
            themeParameters.LinksParams.FontFamily = FontFamilies.LinksFontFamily;
            themeParameters.LinksParams.FontSize = FontSizes.LinksFontSize;
            themeParameters.LinksParams.TextColor = Colors.LinksForeground;
            themeParameters.LinksParams.DisabledLinkColor = Colors.DisabledLinksForeground;

            // задний фон левой панели
            themeParameters.LeftBlockBackgroundColor = Colors.LeftBlockBackgroundColor;

            // задний фон центральной панели
            themeParameters.CentralBlockBackgroundColor = Colors.CentralBlockBackgroundColor;
            // This pack URI names the Empty.png resource in LANBEREL.Resources. InitTheme converts
            // it into Images.CENTRAL_BACKGROUND, so applying PublicDefault replaces any central
            // image with this one.
            themeParameters.CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            //задний фон модального окна
            themeParameters.ModalWindowBackgroundColor = Colors.ModalWindowBackgroundColor;

            // боковые панели
            // бэкграунд элементов
            themeParameters.RightPanelParameters.ItemsBackgroundColor = Colors.RightPanelItemsBackgroundColor;
            // бэкграунд
            themeParameters.RightPanelParameters.BackgroundColor = Colors.RightBlockBackgroundColor;
            // бэкграунд треугольника
            themeParameters.RightPanelParameters.TriangleBackgroundColor = Colors.RightPanelTriangleBackgroundColor;
            // бэкграунд иконки
            themeParameters.RightPanelParameters.TriangleIconColor = Colors.RightPanelTriangleIconColor;
            // бэкграунд нажатого треугольника
            themeParameters.RightPanelParameters.TriangleSelectedBackgroundColor = Colors.RightPanelTriangleSelectedBackgroundColor;
            // бэкграунд нажатой иконки
            themeParameters.RightPanelParameters.TriangleSelectedIconColor = Colors.RightPanelTriangleSelectedIconColor;
            // цвет текста
            themeParameters.RightPanelParameters.Foreground = Colors.RightPanelForeground;
            // цвет элементов
            themeParameters.RightPanelParameters.ItemsForeground = Colors.RightPanelItemsForeground;

            // заголовок главного окна
            themeParameters.MainTitleBackground.StartColor = Colors.MainTitleStartBackgroundColor;
            // The main title start and end colors are read from two holder members, so an existing
            // pair is kept as is.
            themeParameters.MainTitleBackground.EndColor = Colors.MainTitleEndBackgroundColor;

            // заголовок модального окна
            themeParameters.ModalTitleBackground.StartColor = Colors.ModalTitleStartBackgroundColor;
            themeParameters.ModalTitleBackground.EndColor = Colors.ModalTitleEndBackgroundColor;

            // задний фон экрана загрузки
            themeParameters.SplashParameters.Background = Colors.SplashBackgroundColor;
            themeParameters.SplashParameters.BorderColor = Colors.SplashBorderColor;
            themeParameters.SplashParameters.PicturesColor = Colors.SplashPicturesColor;
            themeParameters.SplashParameters.InactivePicturesColor = Colors.SplashInactivePicturesColor;
            themeParameters.SplashParameters.TextForeground = Colors.SplashTextForeground;
            // The splash image is fixed to the same Empty.png URI as the central area, since there
            // is nothing to read back.
            themeParameters.SplashParameters.BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            // иконки
            themeParameters.ActiveIconColor = Colors.ActiveIconColor;
            themeParameters.InactiveIconColor = Colors.InactiveIconColor;

            // параметры кнопок
            themeParameters.ButtonsParameters.StartBackgroundColor = Colors.ButtonStartBackgroundColor;
            // Enabled and disabled button colors are read from five members. InitTheme copies them
            // back one to one.
            themeParameters.ButtonsParameters.EndBackgroundColor = Colors.ButtonEndBackgroundColor;
            themeParameters.ButtonsParameters.ForegroundColor = Colors.ButtonForeground;
            themeParameters.ButtonsParameters.DisabledStartBackgroundColor = Colors.ButtonDisabledStartBackgroundColor;
            themeParameters.ButtonsParameters.DisabledEndBackgroundColor = Colors.ButtonDisabledEndBackgroundColor;

            // параметры календаря
            themeParameters.CalendarParameters.EventsBackground = Colors.CalendarEventsBackground;
            themeParameters.CalendarParameters.Foreground = Colors.CalendarForeground;
            themeParameters.CalendarParameters.GridColor = Colors.CalendarGridColor;
            themeParameters.CalendarParameters.PopupBackground = Colors.CalendarPopupBackground;

            // параметры всплывающих списков
            themeParameters.PopupParameters.Foreground = Colors.PopupForeground;
            // Popup foreground and background are read in the opposite order to InitTheme's
            // writes. The order does not matter, because each statement sets a different member.
            themeParameters.PopupParameters.Background = Colors.PopupBackground;
            themeParameters.PopupParameters.SelectedForeground = Colors.PopupSelectedItemForeground;
            themeParameters.PopupParameters.SelectedBackground = Colors.PopupSelectedItemBackground;

            // параметры панели сертификата
            themeParameters.CertBoxParameters.Background = Colors.CertBoxBackground;
            themeParameters.CertBoxParameters.Foreground = Colors.CertBoxForeground;
            themeParameters.CertBoxParameters.IconColor = Colors.CertBoxIconColor;

            // параметры выбранного страничного номера
            themeParameters.SelectedPageNumberBackground = Colors.SelectedPageNumberBackground;
            themeParameters.SelectedPageNumberForeground = Colors.SelectedPageNumberForeground;

            // параметры предупреждений
            themeParameters.WarningParameters.Foreground = Colors.WarningForeground;
            // Warning foreground and background are read back from their two holder members.
            themeParameters.WarningParameters.Background = Colors.WarningBackground;
            
            //Форм. 19
            themeParameters.FormsParameters.CentralPanelBackground = Colors.Forms_CentralPanelBackground;
            // The eighteen Forms_ members are read back under the same names without the prefix,
            // the exact reverse of the block at the end of InitTheme.
            themeParameters.FormsParameters.DateForeground = Colors.Forms_DateForeground;
            themeParameters.FormsParameters.IconColor = Colors.Forms_IconColor;
            themeParameters.FormsParameters.LeftPanel_Background = Colors.Forms_LeftPanel_Background;
            themeParameters.FormsParameters.LeftPanel_ButtonsBackground = Colors.Forms_LeftPanel_ButtonsBackground;
            themeParameters.FormsParameters.LeftPanel_ButtonsDisabledBackground = Colors.Forms_LeftPanel_ButtonsDisabledBackground;
            themeParameters.FormsParameters.LeftPanel_ButtonsForeground = Colors.Forms_LeftPanel_ButtonsForeground;
            themeParameters.FormsParameters.LinkColor = Colors.Forms_LinkColor;
            themeParameters.FormsParameters.DisabledLinkColor = Colors.Forms_DisabledLinkColor;
            themeParameters.FormsParameters.ModalBackground = Colors.Forms_ModalBackground;
            themeParameters.FormsParameters.NameForeground = Colors.Forms_NameForeground;
            themeParameters.FormsParameters.TopPanel_Background = Colors.Forms_TopPanel_Background;
            themeParameters.FormsParameters.TopPanel_ButtonDisabledEndBackgroundColor = Colors.Forms_TopPanel_ButtonDisabledEndBackgroundColor;
            themeParameters.FormsParameters.TopPanel_ButtonDisabledStartBackgroundColor = Colors.Forms_TopPanel_ButtonDisabledStartBackgroundColor;
            themeParameters.FormsParameters.TopPanel_ButtonEndBackground = Colors.Forms_TopPanel_ButtonEndBackground;
            themeParameters.FormsParameters.TopPanel_ButtonForeground = Colors.Forms_TopPanel_ButtonForeground;
            themeParameters.FormsParameters.TopPanel_ButtonStartBackground = Colors.Forms_TopPanel_ButtonStartBackground;
            themeParameters.FormsParameters.ModalTitleBackground = Colors.Forms_ModalTitleBackground;

            // Returned to the switch in GetCurrentTheme, which caches it before InitTheme copies
            // its values back into the holders.
            return themeParameters;
        }

        /// <summary>
        /// Получить параметры пользовательской темы
        /// </summary>
        /// <returns></returns>
        private static ThemeParameters GetCustomTheme()
        {
            // Builds the theme from one saved user setting per element. Color strings go through
            // GetColor, family names go through GetFontFamily, and sizes are assigned as stored.
            // The calls run in the order written, so the first color string the converter rejects
            // stops the build with an exception and nothing is cached. Images do not come from
            // settings; both URIs are fixed to Empty.png.
            var themeParameters = new ThemeParameters();

            // главные вкладки
            themeParameters.MainTabsParams.FontFamily = GetFontFamily(Properties.Settings.Default.MainTabsFontFamily);
            // Sizes pass through without conversion or checks. Whatever number the setting holds,
            // zero included, is what InitTheme later assigns to FontSizes.MainPagesFontSize.
            themeParameters.MainTabsParams.FontSize = Properties.Settings.Default.MainPagesFontSize;
            // Active and inactive main-tab text both parse the same MainPagesForeground setting,
            // as GetDefaultTheme does with the holder member. The string is parsed twice,
            // producing two equal Color values.
            themeParameters.MainTabsParams.ActiveTextColor = GetColor(Properties.Settings.Default.MainPagesForeground);
            themeParameters.MainTabsParams.TextColor = GetColor(Properties.Settings.Default.MainPagesForeground);
            themeParameters.MainTabsParams.Background = GetColor(Properties.Settings.Default.MainPagesBackground);

            // дополнительные вкладки
            themeParameters.AdditionalTabsParams.FontFamily = GetFontFamily(Properties.Settings.Default.AdditionalTabsFontFamily);
            // Additional tabs read separate active and inactive foreground settings, so a user can
            // save different values for them.
            themeParameters.AdditionalTabsParams.FontSize = Properties.Settings.Default.AdditionalPagesFontSize;
            themeParameters.AdditionalTabsParams.ActiveTextColor = GetColor(Properties.Settings.Default.AdditionalPagesActiveForeground);
            themeParameters.AdditionalTabsParams.TextColor = GetColor(Properties.Settings.Default.AdditionalPagesInactiveForeground);
            themeParameters.AdditionalTabsParams.Background = GetColor(Properties.Settings.Default.AdditionalPagesBackground);

            // левое меню
            themeParameters.LeftMenuButtonsParams.FontFamily = GetFontFamily(Properties.Settings.Default.LeftMenuFontFamily);
            // Most setting names match the holder member that InitTheme later writes. Here,
            // LeftMenuForeground ends up in Colors.LeftMenuForeground, which makes it easy to
            // trace a saved value to its target.
            themeParameters.LeftMenuButtonsParams.FontSize = Properties.Settings.Default.LeftMenuFontSize;
            themeParameters.LeftMenuButtonsParams.TextColor = GetColor(Properties.Settings.Default.LeftMenuForeground);
            // The start and end menu backgrounds are two settings. Saving the same string in both
            // gives equal ends; different strings give two colors.
            themeParameters.LeftMenuButtonsParams.StartBackgroundColor = GetColor(Properties.Settings.Default.LeftMenuStartBackground);
            themeParameters.LeftMenuButtonsParams.EndBackgroundColor = GetColor(Properties.Settings.Default.LeftMenuEndBackground);

            //подменю левого меню
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontFamily =
                GetFontFamily(Properties.Settings.Default.LeftSubMenuFontFamily);
            // The sub-menu family and text color still come from their own settings,
            // LeftSubMenuFontFamily and LeftSubMenuForeground. Their statements are only wrapped
            // over two lines.
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontSize = Properties.Settings.Default.LeftSubMenuFontSize;
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.TextColor =
                GetColor(Properties.Settings.Default.LeftSubMenuForeground);
            // The LeftMenuIconColor setting goes to LeftMenuButtonsParams.IconColor, which is the
            // member InitTheme copies to Colors.LeftMenuIconColor.
            themeParameters.LeftMenuButtonsParams.IconColor = GetColor(Properties.Settings.Default.LeftMenuIconColor);

            // деревья
            // кап
            themeParameters.TreesParams.TreeCaptionParams.FontFamily = GetFontFamily(Properties.Settings.Default.TreeCaptionFontFamily);
            themeParameters.TreesParams.TreeCaptionParams.FontSize = Properties.Settings.Default.TreeCaptionFontSize;
            // Example of the parsing: a stored "#FF336699" gives a Color with A 255, R 0x33 = 51,
            // G 0x66 = 102 and B 0x99 = 153. A stored value the converter rejects throws here, and
            // the rest of this method does not run.
            themeParameters.TreesParams.TreeCaptionParams.TextColor = GetColor(Properties.Settings.Default.TreeCaptionForeground);
            themeParameters.TreesParams.TreeCaptionParams.BackgroundColor = GetColor(Properties.Settings.Default.TreeCaptionBackground);

            // Header settings fill the top-level HeadersParams, including the separate
            // SubHeadersForeground setting.
            themeParameters.HeadersParams.FontFamily = GetFontFamily(Properties.Settings.Default.HeadersFontFamily);
            themeParameters.HeadersParams.FontSize = Properties.Settings.Default.HeadersFontSize;
            themeParameters.HeadersParams.TextColor = GetColor(Properties.Settings.Default.HeadersForeground);
            themeParameters.HeadersParams.SubHeadersForeground = GetColor(Properties.Settings.Default.SubHeadersForeground);
            

            // заголовок модуля
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontFamily = GetFontFamily(Properties.Settings.Default.ModuleTreeHeaderFontFamily);
            // Module, node and dirty-node headers each read three settings of their own. Unlike in
            // the literal themes, they need not share values.
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontSize = Properties.Settings.Default.ModuleTreeHeaderFontSize;
            themeParameters.TreesParams.ModuleTreeHeaderParams.TextColor = GetColor(Properties.Settings.Default.ModuleTreeHeaderForeground);

            // заголовок узла дерева
            themeParameters.TreesParams.TreeNodeHeaderParams.FontFamily = GetFontFamily(Properties.Settings.Default.TreeNodeHeaderFontFamily);
            themeParameters.TreesParams.TreeNodeHeaderParams.FontSize = Properties.Settings.Default.TreeNodeHeaderFontSize;
            themeParameters.TreesParams.TreeNodeHeaderParams.TextColor = GetColor(Properties.Settings.Default.TreeNodeHeaderForeground);

            //заголовок редактируемого узла дерева
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontFamily = GetFontFamily(Properties.Settings.Default.DirtyTreeNodeHeaderFontFamily);
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontSize = Properties.Settings.Default.DirtyTreeNodeHeaderFontSize;
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.TextColor = GetColor(Properties.Settings.Default.DirtyTreeNodeHeaderForeground);

            // фон упда
            themeParameters.TreesParams.NodeBackground = GetColor(Properties.Settings.Default.TreeNodeBackground);

            // кнопки меню упда
            themeParameters.TreesParams.MenuButtonColor = GetColor(Properties.Settings.Default.TreeMenuButtonColor);

            // поля
            //название поля
            themeParameters.FieldsParameters.FieldsCaptionParams.FontFamily = GetFontFamily(Properties.Settings.Default.FieldsCaptionFontFamily);
            // Each field group reads its family through GetFontFamily, which resolves names
            // against the Fonts folder of LANBEREL.Resources.
            themeParameters.FieldsParameters.FieldsCaptionParams.FontSize = Properties.Settings.Default.FieldsCaptionFontSize;
            themeParameters.FieldsParameters.FieldsCaptionParams.TextColor = GetColor(Properties.Settings.Default.FieldsCaptionForeground);

            // описание в поле
            themeParameters.FieldsParameters.WatermarkParams.FontFamily = GetFontFamily(Properties.Settings.Default.WatermarkFontFamily);
            themeParameters.FieldsParameters.WatermarkParams.FontSize = Properties.Settings.Default.WatermarkFontSize;
            themeParameters.FieldsParameters.WatermarkParams.TextColor = GetColor(Properties.Settings.Default.WatermarkForeground);

            //текст в поле
            themeParameters.FieldsParameters.FieldsTextParams.FontFamily = GetFontFamily(Properties.Settings.Default.FieldsTextFontFamily);
            themeParameters.FieldsParameters.FieldsTextParams.FontSize = Properties.Settings.Default.FieldsTextFontSize;
            themeParameters.FieldsParameters.FieldsTextParams.TextColor = GetColor(Properties.Settings.Default.FieldsTextForeground);

            // табличные представления
            // кап
            themeParameters.TableParams.CaptionParameters.FontFamily = GetFontFamily(Properties.Settings.Default.TableCaptionFontFamily);
            // The table caption reads four settings, including its own background.
            themeParameters.TableParams.CaptionParameters.FontSize = Properties.Settings.Default.TableCaptionFontSize;
            themeParameters.TableParams.CaptionParameters.TextColor = GetColor(Properties.Settings.Default.TableCaptionForeground);
            themeParameters.TableParams.CaptionParameters.BackgroundColor = GetColor(Properties.Settings.Default.TableCaptionBackground);

            //строчки
            themeParameters.TableParams.FontFamily = GetFontFamily(Properties.Settings.Default.TableFontFamily);
            themeParameters.TableParams.FontSize = Properties.Settings.Default.TableFontSize;
            themeParameters.TableParams.TextColor = GetColor(Properties.Settings.Default.TableRowForeground);
            themeParameters.TableParams.BackgroundColor = GetColor(Properties.Settings.Default.TableRowBackground);
            // The viewed-state row colors come from the settings NotViewedDocInListForeground and
            // ViewedDocInListForeground.
            themeParameters.TableParams.NotViewedDocTextColor = GetColor(Properties.Settings.Default.NotViewedDocInListForeground);
            themeParameters.TableParams.ViewedDocTextColor = GetColor(Properties.Settings.Default.ViewedDocInListForeground);

            // выделенная строчка
            themeParameters.TableParams.SelectedTextColor = GetColor(Properties.Settings.Default.SelectedTableRowForeground);
            // The selected row foreground and background settings are parsed separately from the
            // normal row settings.
            themeParameters.TableParams.SelectedBackground = GetColor(Properties.Settings.Default.SelectedTableRowBackground);

            // выделенная иконка
            themeParameters.TableParams.ActiveIconColor = GetColor(Properties.Settings.Default.TableActiveIconColor);
            themeParameters.TableParams.InactiveIconColor = GetColor(Properties.Settings.Default.TableInactiveIconColor);

            // цвет текста ссылки
            themeParameters.TableParams.LinkColor = GetColor(Properties.Settings.Default.TableLinkColor);

            // ссылки
            themeParameters.LinksParams.FontFamily = GetFontFamily(Properties.Settings.Default.LinksFontFamily);
            // Links read a family, a size and two color settings. The disabled color has its own
            // setting, DisabledLinksForeground.
            themeParameters.LinksParams.FontSize = Properties.Settings.Default.LinksFontSize;
            themeParameters.LinksParams.TextColor = GetColor(Properties.Settings.Default.LinksForeground);
            themeParameters.LinksParams.DisabledLinkColor = GetColor(Properties.Settings.Default.DisabledLinksForeground);

            // задний фон левой панели
            themeParameters.LeftBlockBackgroundColor = GetColor(Properties.Settings.Default.LeftBlockBackgroundColor);

            // задний фон центральной панели
            themeParameters.CentralBlockBackgroundColor = GetColor(Properties.Settings.Default.CentralBlockBackgroundColor);
            // No setting holds a background image. The custom theme therefore always uses the
            // Empty.png resource for the central area, and the splash below does the same.
            themeParameters.CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            //задний фон модального окна
            themeParameters.ModalWindowBackgroundColor = GetColor(Properties.Settings.Default.ModalWindowBackgroundColor);

            // боковые панели
            // бэкграунд элементов
            themeParameters.RightPanelParameters.ItemsBackgroundColor = GetColor(Properties.Settings.Default.RightPanelItemsBackgroundColor);
            // бэкграунд
            themeParameters.RightPanelParameters.BackgroundColor = GetColor(Properties.Settings.Default.RightBlockBackgroundColor);
            // бэкграунд треугольника
            themeParameters.RightPanelParameters.TriangleBackgroundColor = GetColor(Properties.Settings.Default.RightPanelTriangleBackgroundColor);
            // бэкграунд иконки
            themeParameters.RightPanelParameters.TriangleIconColor = GetColor(Properties.Settings.Default.RightPanelTriangleIconColor);
            // бэкграунд нажатого треугольника
            themeParameters.RightPanelParameters.TriangleSelectedBackgroundColor = GetColor(Properties.Settings.Default.RightPanelTriangleSelectedBackgroundColor);
            // бэкграунд нажатой иконки
            themeParameters.RightPanelParameters.TriangleSelectedIconColor = GetColor(Properties.Settings.Default.RightPanelTriangleSelectedIconColor);
            // цвет текста
            themeParameters.RightPanelParameters.Foreground = GetColor(Properties.Settings.Default.RightPanelForeground);
            // цвет элементов
            themeParameters.RightPanelParameters.ItemsForeground = GetColor(Properties.Settings.Default.RightPanelItemsForeground);

            // заголовок главного окна
            themeParameters.MainTitleBackground.StartColor = GetColor(Properties.Settings.Default.MainTitleStartBackgroundColor);
            // Start and end title colors come from separate settings, so a saved pair can hold two
            // different colors or the same string twice.
            themeParameters.MainTitleBackground.EndColor = GetColor(Properties.Settings.Default.MainTitleEndBackgroundColor);

            // заголовок модального окна
            themeParameters.ModalTitleBackground.StartColor = GetColor(Properties.Settings.Default.ModalTitleStartBackgroundColor);
            themeParameters.ModalTitleBackground.EndColor = GetColor(Properties.Settings.Default.ModalTitleEndBackgroundColor);

            // задний фон экрана загрузки
            themeParameters.SplashParameters.Background = GetColor(Properties.Settings.Default.SplashBackgroundColor);
            // The splash colors come from five settings. The splash image URI two lines below is
            // fixed rather than read.
            themeParameters.SplashParameters.BorderColor = GetColor(Properties.Settings.Default.SplashBorderColor);
            themeParameters.SplashParameters.PicturesColor = GetColor(Properties.Settings.Default.SplashPicturesColor);
            themeParameters.SplashParameters.InactivePicturesColor = GetColor(Properties.Settings.Default.SplashInactivePicturesColor);
            themeParameters.SplashParameters.TextForeground = GetColor(Properties.Settings.Default.SplashTextForeground);
            // This fixed Empty.png URI becomes Images.SPLASH_BACKGROUND when InitTheme runs.
            themeParameters.SplashParameters.BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            // иконки
            themeParameters.ActiveIconColor = GetColor(Properties.Settings.Default.ActiveIconColor);
            themeParameters.InactiveIconColor = GetColor(Properties.Settings.Default.InactiveIconColor);

            // параметры кнопок
            themeParameters.ButtonsParameters.StartBackgroundColor = GetColor(Properties.Settings.Default.ButtonStartBackgroundColor);
            // Button colors come from five settings covering the enabled start, end and foreground
            // and the disabled start and end.
            themeParameters.ButtonsParameters.EndBackgroundColor = GetColor(Properties.Settings.Default.ButtonEndBackgroundColor);
            themeParameters.ButtonsParameters.ForegroundColor = GetColor(Properties.Settings.Default.ButtonForeground);
            themeParameters.ButtonsParameters.DisabledStartBackgroundColor = GetColor(Properties.Settings.Default.ButtonDisabledStartBackgroundColor);
            themeParameters.ButtonsParameters.DisabledEndBackgroundColor = GetColor(Properties.Settings.Default.ButtonDisabledEndBackgroundColor);

            // параметры календаря
            themeParameters.CalendarParameters.EventsBackground = GetColor(Properties.Settings.Default.CalendarEventsBackground);
            themeParameters.CalendarParameters.Foreground = GetColor(Properties.Settings.Default.CalendarForeground);
            themeParameters.CalendarParameters.GridColor = GetColor(Properties.Settings.Default.CalendarGridColor);
            themeParameters.CalendarParameters.PopupBackground = GetColor(Properties.Settings.Default.CalendarPopupBackground);

            // параметры всплывающих списков
            themeParameters.PopupParameters.Foreground = GetColor(Properties.Settings.Default.PopupForeground);
            // Popup colors come from four settings, including a selected foreground and
            // background.
            themeParameters.PopupParameters.Background = GetColor(Properties.Settings.Default.PopupBackground);
            themeParameters.PopupParameters.SelectedBackground = GetColor(Properties.Settings.Default.PopupSelectedItemBackground);
            themeParameters.PopupParameters.SelectedForeground = GetColor(Properties.Settings.Default.PopupSelectedItemForeground);

            // параметры панели сертификата
            themeParameters.CertBoxParameters.Background = GetColor(Properties.Settings.Default.CertBoxBackground);
            themeParameters.CertBoxParameters.Foreground = GetColor(Properties.Settings.Default.CertBoxForeground);
            themeParameters.CertBoxParameters.IconColor = GetColor(Properties.Settings.Default.CertBoxIconColor);

            // параметры выбранного страничного номера
            themeParameters.SelectedPageNumberBackground = GetColor(Properties.Settings.Default.SelectedPageNumberBackground);
            themeParameters.SelectedPageNumberForeground = GetColor(Properties.Settings.Default.SelectedPageNumberForeground);

            // параметры предупреждений
            themeParameters.WarningParameters.Foreground = GetColor(Properties.Settings.Default.WarningForeground);
            themeParameters.WarningParameters.Background = GetColor(Properties.Settings.Default.WarningBackground);
            
            //Форм. 19
            themeParameters.FormsParameters.CentralPanelBackground = GetColor(Properties.Settings.Default.Forms_CentralPanelBackground);
            // The eighteen Forms_ settings feed FormsParameters one to one, under the same names
            // as the holder members they finally reach.
            themeParameters.FormsParameters.DateForeground = GetColor(Properties.Settings.Default.Forms_DateForeground);
            themeParameters.FormsParameters.IconColor = GetColor(Properties.Settings.Default.Forms_IconColor);
            themeParameters.FormsParameters.LeftPanel_Background = GetColor(Properties.Settings.Default.Forms_LeftPanel_Background);
            themeParameters.FormsParameters.LeftPanel_ButtonsBackground = GetColor(Properties.Settings.Default.Forms_LeftPanel_ButtonsBackground);
            themeParameters.FormsParameters.LeftPanel_ButtonsDisabledBackground = GetColor(Properties.Settings.Default.Forms_LeftPanel_ButtonsDisabledBackground);
            themeParameters.FormsParameters.LeftPanel_ButtonsForeground = GetColor(Properties.Settings.Default.Forms_LeftPanel_ButtonsForeground);
            themeParameters.FormsParameters.LinkColor = GetColor(Properties.Settings.Default.Forms_LinkColor);
            themeParameters.FormsParameters.DisabledLinkColor = GetColor(Properties.Settings.Default.Forms_DisabledLinkColor);
            themeParameters.FormsParameters.ModalBackground = GetColor(Properties.Settings.Default.Forms_ModalBackground);
            themeParameters.FormsParameters.NameForeground = GetColor(Properties.Settings.Default.Forms_NameForeground);
            themeParameters.FormsParameters.TopPanel_Background = GetColor(Properties.Settings.Default.Forms_TopPanel_Background);
            themeParameters.FormsParameters.TopPanel_ButtonDisabledEndBackgroundColor = GetColor(Properties.Settings.Default.Forms_TopPanel_ButtonDisabledEndBackgroundColor);
            themeParameters.FormsParameters.TopPanel_ButtonDisabledStartBackgroundColor = GetColor(Properties.Settings.Default.Forms_TopPanel_ButtonDisabledStartBackgroundColor);
            themeParameters.FormsParameters.TopPanel_ButtonEndBackground = GetColor(Properties.Settings.Default.Forms_TopPanel_ButtonEndBackground);
            themeParameters.FormsParameters.TopPanel_ButtonForeground = GetColor(Properties.Settings.Default.Forms_TopPanel_ButtonForeground);
            themeParameters.FormsParameters.TopPanel_ButtonStartBackground = GetColor(Properties.Settings.Default.Forms_TopPanel_ButtonStartBackground);
            themeParameters.FormsParameters.ModalTitleBackground = GetColor(Properties.Settings.Default.Forms_ModalTitleBackground);
            // Returned without being applied. GetCurrentTheme stores it and then InitTheme pushes
            // it into the holders.
            return themeParameters;
        }

        /// <summary>
        /// Получить параметры глэмарной темы
        /// </summary>
        /// <returns></returns>
        private static ThemeParameters GetGlamorousTheme()
        {
            // Builds a theme entirely from literals. DesignFontFamily covers tabs, menus, tree
            // headers and headers, DefaultFontFamily covers fields, tables and links, and every
            // color is an eight-digit ARGB string parsed by GetColor. Each string starts with FF,
            // so each color is fully opaque. Nothing here reads settings or holders, so every call
            // gives equal values.
            var themeParameters = new ThemeParameters();

            // главные вкладки
            themeParameters.MainTabsParams.FontFamily = FontFamilies.DesignFontFamily;
            // 20d is a double literal. The same family and size for each element appear in every
            // literal builder, so those themes differ from one another only in colors and images.
            themeParameters.MainTabsParams.FontSize = 20d;
            themeParameters.MainTabsParams.ActiveTextColor = GetColor("#FFFF69B4");
            themeParameters.MainTabsParams.TextColor = GetColor("#FFFF69B4");
            themeParameters.MainTabsParams.Background = GetColor("#FFFFE4E1");

            // дополнительные вкладки
            themeParameters.AdditionalTabsParams.FontFamily = FontFamilies.DesignFontFamily;
            // 16.5d for additional tabs is the same size every literal builder uses.
            themeParameters.AdditionalTabsParams.FontSize = 16.5d;
            themeParameters.AdditionalTabsParams.ActiveTextColor = GetColor("#FFFF69B4");
            themeParameters.AdditionalTabsParams.TextColor = GetColor("#FF808080");
            themeParameters.AdditionalTabsParams.Background = GetColor("#FFFFE4E1");

            // левое меню
            themeParameters.LeftMenuButtonsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.LeftMenuButtonsParams.FontSize = 20d;
            themeParameters.LeftMenuButtonsParams.TextColor = GetColor("#FFFFFFFF");
            themeParameters.LeftMenuButtonsParams.StartBackgroundColor = GetColor("#FFFF69B4");
            themeParameters.LeftMenuButtonsParams.EndBackgroundColor = GetColor("#FFFF69B4");

            //подменю левого меню
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontFamily = FontFamilies.DesignFontFamily;
            // 14.5 has no d suffix, but in C# a literal with a decimal point and no suffix is
            // already a double, so it equals 14.5d.
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontSize = 14.5;
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.TextColor = GetColor("#FFFFFFFF");
            themeParameters.LeftMenuButtonsParams.IconColor = GetColor("#FFFFFFFF");

            // деревья
            // кап
            themeParameters.TreesParams.TreeCaptionParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.TreeCaptionParams.FontSize = 14d;
            themeParameters.TreesParams.TreeCaptionParams.TextColor = GetColor("#FFFFFFFF");
            themeParameters.TreesParams.TreeCaptionParams.BackgroundColor = GetColor("#FFFF69B4");

            // Headers get size 18, the only size of 18 in each literal builder.
            themeParameters.HeadersParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.HeadersParams.FontSize = 18d;
            themeParameters.HeadersParams.TextColor = GetColor("#FFFF69B4");
            themeParameters.HeadersParams.SubHeadersForeground = GetColor("#FF483D8B");

            // заголовок модуля
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            // Module, node and dirty-node headers all receive one text string at size 14 here, so
            // they look the same in this theme.
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.ModuleTreeHeaderParams.TextColor = GetColor("#FF483D8B");

            // заголовок узла дерева
            themeParameters.TreesParams.TreeNodeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.TreeNodeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.TreeNodeHeaderParams.TextColor = GetColor("#FF483D8B");

            //заголовок редактируемого узла дерева
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.TextColor = GetColor("#FF483D8B");

            // фон упда
            themeParameters.TreesParams.NodeBackground = GetColor("#FFFFE4E1");

            // кнопки меню упда
            themeParameters.TreesParams.MenuButtonColor = GetColor("#FFFF69B4");

            // поля
            //название поля
            themeParameters.FieldsParameters.FieldsCaptionParams.FontFamily = FontFamilies.DefaultFontFamily;
            // From the field sections on, the builder switches from DesignFontFamily to
            // DefaultFontFamily. The same split holds in every literal theme.
            themeParameters.FieldsParameters.FieldsCaptionParams.FontSize = 14d;
            themeParameters.FieldsParameters.FieldsCaptionParams.TextColor = GetColor("#FF483D8B");

            // описание в поле
            themeParameters.FieldsParameters.WatermarkParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.FieldsParameters.WatermarkParams.FontSize = 14d;
            themeParameters.FieldsParameters.WatermarkParams.TextColor = GetColor("#FF808080");

            //текст в поле
            themeParameters.FieldsParameters.FieldsTextParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.FieldsParameters.FieldsTextParams.FontSize = 14d;
            themeParameters.FieldsParameters.FieldsTextParams.TextColor = GetColor("#FF483D8B");

            // табличные представления
            // кап
            themeParameters.TableParams.CaptionParameters.FontFamily = FontFamilies.DefaultFontFamily;
            // The caption background is a separate string from the row background set a few lines
            // below.
            themeParameters.TableParams.CaptionParameters.FontSize = 14d;
            themeParameters.TableParams.CaptionParameters.TextColor = GetColor("#FF483D8B");
            themeParameters.TableParams.CaptionParameters.BackgroundColor = GetColor("#FFFF69B4");

            //строчки
            themeParameters.TableParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.TableParams.FontSize = 14d;
            themeParameters.TableParams.TextColor = GetColor("#FF483D8B");
            themeParameters.TableParams.BackgroundColor = GetColor("#FFFFE4E1");
            // The two viewed-state strings differ, so viewed and not-viewed rows can be told
            // apart.
            themeParameters.TableParams.NotViewedDocTextColor = GetColor("#FF202020");
            themeParameters.TableParams.ViewedDocTextColor = GetColor("#FF808080");

            // выделенная строчка
            themeParameters.TableParams.SelectedTextColor = GetColor("#FFFFE4E1");
            themeParameters.TableParams.SelectedBackground = GetColor("#FFFF69B4");

            // выделенная иконка
            themeParameters.TableParams.ActiveIconColor = GetColor("#FFFF69B4");
            themeParameters.TableParams.InactiveIconColor = GetColor("#FFADADAD");

            // цвет текста ссылки
            themeParameters.TableParams.LinkColor = GetColor("#FFC71585");

            // ссылки
            themeParameters.LinksParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.LinksParams.FontSize = 14d;
            themeParameters.LinksParams.TextColor = GetColor("#FFC71585");
            // Enabled and disabled links get the same string in this theme.
            themeParameters.LinksParams.DisabledLinkColor = GetColor("#FFC71585");

            // задний фон левой панели
            themeParameters.LeftBlockBackgroundColor = GetColor("#FFFFE4E1");

            // задний фон центральной панели
            themeParameters.CentralBlockBackgroundColor = GetColor("#FFFFE4E1");
            // Glamorous keeps the Empty.png resource for both background images.
            themeParameters.CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            //задний фон модального окна
            themeParameters.ModalWindowBackgroundColor = GetColor("#FFFFE4E1");

            // боковые панели
            // бэкграунд элементов
            themeParameters.RightPanelParameters.ItemsBackgroundColor = GetColor("#FFFFE4E1");
            // бэкграунд
            themeParameters.RightPanelParameters.BackgroundColor = GetColor("#FFFFE4E1");
            // бэкграунд треугольника
            themeParameters.RightPanelParameters.TriangleBackgroundColor = GetColor("#FFFFE4E1");
            // бэкграунд иконки
            themeParameters.RightPanelParameters.TriangleIconColor = GetColor("#FFFF69B4");
            // бэкграунд нажатого треугольника
            themeParameters.RightPanelParameters.TriangleSelectedBackgroundColor = GetColor("#FFFF69B4");
            // бэкграунд нажатой иконки
            themeParameters.RightPanelParameters.TriangleSelectedIconColor = GetColor("#FFC71585");
            // цвет текста
            themeParameters.RightPanelParameters.Foreground = GetColor("#FF483D8B");
            // цвет элементов
            themeParameters.RightPanelParameters.ItemsForeground = GetColor("#FF483D8B");

            // заголовок главного окна
            themeParameters.MainTitleBackground.StartColor = GetColor("#FFFF69B4");
            // The start and end title colors use the same string, so both ends are equal in this
            // theme.
            themeParameters.MainTitleBackground.EndColor = GetColor("#FFFF69B4");

            // заголовок модального окна
            themeParameters.ModalTitleBackground.StartColor = GetColor("#FFFF69B4");
            themeParameters.ModalTitleBackground.EndColor = GetColor("#FFFF69B4");

            // задний фон экрана загрузки
            themeParameters.SplashParameters.Background = GetColor("#FFFFE4E1");
            themeParameters.SplashParameters.BorderColor = GetColor("#FFFF69B4");
            themeParameters.SplashParameters.PicturesColor = GetColor("#FFFF69B4");
            themeParameters.SplashParameters.InactivePicturesColor = GetColor("#FFBFBFBF");
            themeParameters.SplashParameters.TextForeground = GetColor("#FFFF69B4");
            themeParameters.SplashParameters.BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            // иконки
            themeParameters.ActiveIconColor = GetColor("#FFFF69B4");
            themeParameters.InactiveIconColor = GetColor("#FFADADAD");

            // параметры кнопок
            themeParameters.ButtonsParameters.StartBackgroundColor = GetColor("#FFFF69B4");
            themeParameters.ButtonsParameters.EndBackgroundColor = GetColor("#FFFF69B4");
            themeParameters.ButtonsParameters.ForegroundColor = GetColor("#FFFFFFFF");
            // Disabled buttons get their own pair of strings, neither of which is an enabled
            // button string.
            themeParameters.ButtonsParameters.DisabledStartBackgroundColor = GetColor("#FFB5B5B5");
            themeParameters.ButtonsParameters.DisabledEndBackgroundColor = GetColor("#FFA9A9A9");

            // параметры календаря
            themeParameters.CalendarParameters.EventsBackground = GetColor("#FFFF69B4");
            themeParameters.CalendarParameters.Foreground = GetColor("#FF483D8B");
            themeParameters.CalendarParameters.GridColor = GetColor("#FFFF69B4");
            themeParameters.CalendarParameters.PopupBackground = GetColor("#FFFFE4E1");

            // параметры всплывающих списков
            themeParameters.PopupParameters.Foreground = GetColor("#FFFF69B4");
            themeParameters.PopupParameters.Background = GetColor("#FFFFE4E1");
            themeParameters.PopupParameters.SelectedBackground = GetColor("#FFFF69B4");
            // "#FFF0FFFF" for the selected popup text appears only in the popup sections of
            // Glamorous, Lime and March8.
            themeParameters.PopupParameters.SelectedForeground = GetColor("#FFF0FFFF");

            // параметры панели сертификата
            themeParameters.CertBoxParameters.Background = GetColor("#FFFFFFFF");
            themeParameters.CertBoxParameters.Foreground = GetColor("#FF202020");
            themeParameters.CertBoxParameters.IconColor = GetColor("#FFFF69B4");

            // параметры выбранного страничного номера
            themeParameters.SelectedPageNumberBackground = GetColor("#FFFF69B4");
            themeParameters.SelectedPageNumberForeground = GetColor("#FFFFFFFF");

            // параметры предупреждений
            themeParameters.WarningParameters.Foreground = GetColor("#FFC71585");
            themeParameters.WarningParameters.Background = GetColor("#FFC71585");
            
            //Форм. 19
            themeParameters.FormsParameters.CentralPanelBackground = GetColor("#FFFFE4E1");
            themeParameters.FormsParameters.DateForeground = GetColor("#FF202020");
            themeParameters.FormsParameters.IconColor = GetColor("#FFFF69B4");
            themeParameters.FormsParameters.LeftPanel_Background = GetColor("#FFFFE4E1");
            themeParameters.FormsParameters.LeftPanel_ButtonsBackground = GetColor("#FFFF69B4");
            themeParameters.FormsParameters.LeftPanel_ButtonsDisabledBackground = GetColor("#FFC4C4C4");
            themeParameters.FormsParameters.LeftPanel_ButtonsForeground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.LinkColor = GetColor("#FFFF69B4");
            themeParameters.FormsParameters.DisabledLinkColor = GetColor("#FF202020");
            themeParameters.FormsParameters.ModalBackground = GetColor("#FFFFE4E1");
            themeParameters.FormsParameters.NameForeground = GetColor("#FFFF69B4");
            themeParameters.FormsParameters.TopPanel_Background = GetColor("#FFFFE4E1");
            themeParameters.FormsParameters.TopPanel_ButtonDisabledEndBackgroundColor = GetColor("#FFC4C4C4");
            themeParameters.FormsParameters.TopPanel_ButtonDisabledStartBackgroundColor = GetColor("#FFB5B5B5");
            themeParameters.FormsParameters.TopPanel_ButtonEndBackground = GetColor("#FFFF69B4");
            themeParameters.FormsParameters.TopPanel_ButtonForeground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.TopPanel_ButtonStartBackground = GetColor("#FFFF69B4");
            themeParameters.FormsParameters.ModalTitleBackground = GetColor("#FFFF69B4");

            // A new object on every call, so changing the cached theme later cannot affect a
            // future build.
            return themeParameters;
        }

        /// <summary>
        /// Получить параметры контрастной темы
        /// </summary>
        /// <returns></returns>
        private static ThemeParameters GetContrastTheme()
        {
            // Builds a literal theme chiefly from the strings "#FF000000" and "#FFFFFFFF", with a
            // few other strings for table captions, disabled parts, the calendar and warnings.
            // Fonts and sizes match the other literal builders. Every string starts with FF and is
            // therefore fully opaque.
            var themeParameters = new ThemeParameters();

            // главные вкладки
            themeParameters.MainTabsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.MainTabsParams.FontSize = 20d;
            themeParameters.MainTabsParams.ActiveTextColor = GetColor("#FF000000");
            themeParameters.MainTabsParams.TextColor = GetColor("#FF000000");
            themeParameters.MainTabsParams.Background = GetColor("#FFFFFFFF");

            // дополнительные вкладки
            themeParameters.AdditionalTabsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.AdditionalTabsParams.FontSize = 16.5d;
            themeParameters.AdditionalTabsParams.ActiveTextColor = GetColor("#FF000000");
            themeParameters.AdditionalTabsParams.TextColor = GetColor("#FF000000");
            themeParameters.AdditionalTabsParams.Background = GetColor("#FFFFFFFF");

            // левое меню
            themeParameters.LeftMenuButtonsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.LeftMenuButtonsParams.FontSize = 20d;
            themeParameters.LeftMenuButtonsParams.TextColor = GetColor("#FF000000");
            // Unlike Glamorous, Lime and March8, the left menu start and end backgrounds differ
            // here, as they also do in NewYears and Mint.
            themeParameters.LeftMenuButtonsParams.StartBackgroundColor = GetColor("#FF808080");
            themeParameters.LeftMenuButtonsParams.EndBackgroundColor = GetColor("#FFFFFFFF");

            //подменю левого меню
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontSize = 14.5;
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.TextColor = GetColor("#FF000000");
            themeParameters.LeftMenuButtonsParams.IconColor = GetColor("#FF000000");

            // деревья
            // кап
            themeParameters.TreesParams.TreeCaptionParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.TreeCaptionParams.FontSize = 14d;
            themeParameters.TreesParams.TreeCaptionParams.TextColor = GetColor("#FF000000");
            themeParameters.TreesParams.TreeCaptionParams.BackgroundColor = GetColor("#FFFFFFFF");

            themeParameters.HeadersParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.HeadersParams.FontSize = 18d;
            // Headers and the three tree header groups all get "#FFFFFFFF" here, while tab and
            // left-menu text get "#FF000000". Each member is set on its own, so such choices apply
            // per element.
            themeParameters.HeadersParams.TextColor = GetColor("#FFFFFFFF");
            themeParameters.HeadersParams.SubHeadersForeground = GetColor("#FFFFFFFF");

            // заголовок модуля
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.ModuleTreeHeaderParams.TextColor = GetColor("#FFFFFFFF");

            // заголовок узла дерева
            themeParameters.TreesParams.TreeNodeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.TreeNodeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.TreeNodeHeaderParams.TextColor = GetColor("#FFFFFFFF");

            //заголовок редактируемого узла дерева
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.TextColor = GetColor("#FFFFFFFF");

            // фон упда
            themeParameters.TreesParams.NodeBackground = GetColor("#FFFFFFFF");

            // кнопки меню упда
            themeParameters.TreesParams.MenuButtonColor = GetColor("#FFFFFFFF");

            // поля
            //название поля
            themeParameters.FieldsParameters.FieldsCaptionParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.FieldsParameters.FieldsCaptionParams.FontSize = 14d;
            themeParameters.FieldsParameters.FieldsCaptionParams.TextColor = GetColor("#FFFFFFFF");

            // описание в поле
            themeParameters.FieldsParameters.WatermarkParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.FieldsParameters.WatermarkParams.FontSize = 14d;
            themeParameters.FieldsParameters.WatermarkParams.TextColor = GetColor("#FF808080");

            //текст в поле
            themeParameters.FieldsParameters.FieldsTextParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.FieldsParameters.FieldsTextParams.FontSize = 14d;
            themeParameters.FieldsParameters.FieldsTextParams.TextColor = GetColor("#FF000000");

            // табличные представления
            // кап
            themeParameters.TableParams.CaptionParameters.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.TableParams.CaptionParameters.FontSize = 14d;
            themeParameters.TableParams.CaptionParameters.TextColor = GetColor("#FFFFFFFF");
            // "#FF696969" for the table caption background is one of the few strings in this
            // builder besides the two main ones.
            themeParameters.TableParams.CaptionParameters.BackgroundColor = GetColor("#FF696969");

            //строчки
            themeParameters.TableParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.TableParams.FontSize = 14d;
            themeParameters.TableParams.TextColor = GetColor("#FF202020");
            themeParameters.TableParams.BackgroundColor = GetColor("#FFFFFFFF");
            themeParameters.TableParams.NotViewedDocTextColor = GetColor("#FF202020");
            themeParameters.TableParams.ViewedDocTextColor = GetColor("#FF808080");

            // выделенная строчка
            themeParameters.TableParams.SelectedTextColor = GetColor("#FFFFFFFF");
            // The selected row reverses the normal row pairing: "#FFFFFFFF" text on "#FF000000",
            // against "#FF202020" text on "#FFFFFFFF" for normal rows.
            themeParameters.TableParams.SelectedBackground = GetColor("#FF000000");

            // выделенная иконка
            themeParameters.TableParams.ActiveIconColor = GetColor("#FF000000");
            themeParameters.TableParams.InactiveIconColor = GetColor("#FF808080");

            // цвет текста ссылки
            themeParameters.TableParams.LinkColor = GetColor("#FF000000");

            // ссылки
            themeParameters.LinksParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.LinksParams.FontSize = 14d;
            themeParameters.LinksParams.TextColor = GetColor("#FFFFFFFF");
            themeParameters.LinksParams.DisabledLinkColor = GetColor("#FFFFFFFF");

            // задний фон левой панели
            themeParameters.LeftBlockBackgroundColor = GetColor("#FF000000");

            // задний фон центральной панели
            themeParameters.CentralBlockBackgroundColor = GetColor("#FF000000");
            // Contrast keeps the Empty.png resource for the central background, as it does for the
            // splash.
            themeParameters.CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            //задний фон модального окна
            themeParameters.ModalWindowBackgroundColor = GetColor("#FF000000");

            // боковые панели
            // бэкграунд элементов
            themeParameters.RightPanelParameters.ItemsBackgroundColor = GetColor("#FFFFFFFF");
            // бэкграунд
            themeParameters.RightPanelParameters.BackgroundColor = GetColor("#FF000000");
            // бэкграунд треугольника
            themeParameters.RightPanelParameters.TriangleBackgroundColor = GetColor("#FFFFFFFF");
            // бэкграунд иконки
            themeParameters.RightPanelParameters.TriangleIconColor = GetColor("#FF000000");
            // бэкграунд нажатого треугольника
            themeParameters.RightPanelParameters.TriangleSelectedBackgroundColor = GetColor("#FF000000");
            // бэкграунд нажатой иконки
            themeParameters.RightPanelParameters.TriangleSelectedIconColor = GetColor("#FFFFFFFF");
            // цвет текста
            themeParameters.RightPanelParameters.Foreground = GetColor("#FFFFFFFF");
            // цвет элементов
            themeParameters.RightPanelParameters.ItemsForeground = GetColor("#FF000000");

            // заголовок главного окна
            themeParameters.MainTitleBackground.StartColor = GetColor("#FF000000");
            themeParameters.MainTitleBackground.EndColor = GetColor("#FF000000");

            // заголовок модального окна
            themeParameters.ModalTitleBackground.StartColor = GetColor("#FF000000");
            themeParameters.ModalTitleBackground.EndColor = GetColor("#FF000000");

            // задний фон экрана загрузки
            themeParameters.SplashParameters.Background = GetColor("#FF000000");
            themeParameters.SplashParameters.BorderColor = GetColor("#FFFFFFFF");
            themeParameters.SplashParameters.PicturesColor = GetColor("#FFFFFFFF");
            themeParameters.SplashParameters.InactivePicturesColor = GetColor("#FFBFBFBF");
            themeParameters.SplashParameters.TextForeground = GetColor("#FFFFFFFF");
            themeParameters.SplashParameters.BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            // иконки
            themeParameters.ActiveIconColor = GetColor("#FFFFFFFF");
            themeParameters.InactiveIconColor = GetColor("#FFD3D3D3");

            // параметры кнопок
            themeParameters.ButtonsParameters.StartBackgroundColor = GetColor("#FFFFFFFF");
            themeParameters.ButtonsParameters.EndBackgroundColor = GetColor("#FFFFFFFF");
            themeParameters.ButtonsParameters.ForegroundColor = GetColor("#FF000000");
            themeParameters.ButtonsParameters.DisabledStartBackgroundColor = GetColor("#FFB5B5B5");
            // The disabled end color repeats the enabled button string "#FFFFFFFF". Only the
            // disabled start string differs from the enabled pair.
            themeParameters.ButtonsParameters.DisabledEndBackgroundColor = GetColor("#FFFFFFFF");

            // параметры календаря
            themeParameters.CalendarParameters.EventsBackground = GetColor("#FFBFBFBF");
            themeParameters.CalendarParameters.Foreground = GetColor("#FFFFFFFF");
            themeParameters.CalendarParameters.GridColor = GetColor("#FFA9A9A9");
            themeParameters.CalendarParameters.PopupBackground = GetColor("#FF000000");

            // параметры всплывающих списков
            themeParameters.PopupParameters.Foreground = GetColor("#FF000000");
            themeParameters.PopupParameters.Background = GetColor("#FFFFFFFF");
            themeParameters.PopupParameters.SelectedBackground = GetColor("#FF000000");
            themeParameters.PopupParameters.SelectedForeground = GetColor("#FFFFFFFF");

            // параметры панели сертификата
            themeParameters.CertBoxParameters.Background = GetColor("#FFFFFFFF");
            themeParameters.CertBoxParameters.Foreground = GetColor("#FF000000");
            themeParameters.CertBoxParameters.IconColor = GetColor("#FF000000");

            // параметры выбранного страничного номера
            themeParameters.SelectedPageNumberBackground = GetColor("#FF808080");
            themeParameters.SelectedPageNumberForeground = GetColor("#FFFFFFFF");

            // параметры предупреждений
            themeParameters.WarningParameters.Foreground = GetColor("#FFBDB76B");
            // "#FFBDB76B" appears only in this builder's warning section.
            themeParameters.WarningParameters.Background = GetColor("#FFBDB76B");

            //Форм. 19
            themeParameters.FormsParameters.CentralPanelBackground = GetColor("#FF000000");
            themeParameters.FormsParameters.DateForeground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.IconColor = GetColor("#FF000000");
            themeParameters.FormsParameters.LeftPanel_Background = GetColor("#FF000000");
            themeParameters.FormsParameters.LeftPanel_ButtonsBackground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.LeftPanel_ButtonsDisabledBackground = GetColor("#FFC4C4C4");
            themeParameters.FormsParameters.LeftPanel_ButtonsForeground = GetColor("#FF000000");
            themeParameters.FormsParameters.LinkColor = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.DisabledLinkColor = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.ModalBackground = GetColor("#FF000000");
            themeParameters.FormsParameters.NameForeground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.TopPanel_Background = GetColor("#FF000000");
            themeParameters.FormsParameters.TopPanel_ButtonDisabledEndBackgroundColor = GetColor("#FFC4C4C4");
            themeParameters.FormsParameters.TopPanel_ButtonDisabledStartBackgroundColor = GetColor("#FFB5B5B5");
            themeParameters.FormsParameters.TopPanel_ButtonEndBackground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.TopPanel_ButtonForeground = GetColor("#FF000000");
            themeParameters.FormsParameters.TopPanel_ButtonStartBackground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.ModalTitleBackground = GetColor("#FF000000");

            // Returned to GetCurrentTheme for caching and InitTheme.
            return themeParameters;
        }

        /// <summary>
        /// Получить параметры салатной темы
        /// </summary>
        /// <returns></returns>
        private static ThemeParameters GetLimeTheme()
        {
            // Written as one object initializer rather than statement by statement. Nested
            // initializers such as MainTabsParams = { ... } have no new, so under C# rules they
            // set members on the objects ThemeParameters already holds, and those getters must
            // return non-null objects. Values match GetMarch8Theme, except that Lime uses
            // "#FF32CD32" where March8 uses "#FF03CD03" for tab, header, tree-header, field and
            // table text. Lime also keeps Empty.png for both images.
            var themeParameters = new ThemeParameters
            {
                MainTabsParams =
                {
                    FontFamily = FontFamilies.DesignFontFamily,
                    FontSize = 20d,
                    ActiveTextColor = GetColor("#FF32CD32"),
                    TextColor = GetColor("#FF32CD32"),
                    Background = GetColor("#FFFAFAD2")
                },
                AdditionalTabsParams =
                {
                    FontFamily = FontFamilies.DesignFontFamily,
                    FontSize = 16.5d,
                    ActiveTextColor = GetColor("#FF32CD32"),
                    TextColor = GetColor("#FF808080"),
                    Background = GetColor("#FFFAFAD2")
                },
                LeftMenuButtonsParams =
                {
                    FontFamily = FontFamilies.DesignFontFamily,
                    FontSize = 20d,
                    TextColor = GetColor("#FFFFFFFF"),
                    StartBackgroundColor = GetColor("#FF32CD32"),
                    EndBackgroundColor = GetColor("#FF32CD32"),
                    LeftSubMenuButtonsParams =
                    {
                        FontFamily = FontFamilies.DesignFontFamily,
                        FontSize = 14.5,
                        TextColor = GetColor("#FFFFFFFF")
                    },
                    IconColor = GetColor("#FFFFFFFF")
                },
                TreesParams =
                {
                    TreeCaptionParams =
                    {
                        FontFamily = FontFamilies.DesignFontFamily,
                        FontSize = 14d,
                        TextColor = GetColor("#FFFFFFFF"),
                        BackgroundColor = GetColor("#FF32CD32")
                    },
                    ModuleTreeHeaderParams =
                    {
                        FontFamily = FontFamilies.DesignFontFamily,
                        FontSize = 14d,
                        TextColor = GetColor("#FF32CD32")
                    },
                    TreeNodeHeaderParams =
                    {
                        FontFamily = FontFamilies.DesignFontFamily,
                        FontSize = 14d,
                        TextColor = GetColor("#FF32CD32")
                    },
                    DirtyTreeNodeHeaderParams =
                    {
                        FontFamily = FontFamilies.DesignFontFamily,
                        FontSize = 14d,
                        TextColor = GetColor("#FF32CD32")
                    },
                    NodeBackground = GetColor("#FFFAFAD2"),
                    MenuButtonColor = GetColor("#FF32CD32")
                },
                HeadersParams =
                {
                    FontFamily = FontFamilies.DesignFontFamily,
                    FontSize = 18d,
                    TextColor = GetColor("#FF32CD32"),
                    SubHeadersForeground = GetColor("#FF32CD32")
                },
                FieldsParameters =
                {
                    FieldsCaptionParams =
                    {
                        FontFamily = FontFamilies.DefaultFontFamily,
                        FontSize = 14d,
                        TextColor = GetColor("#FF32CD32")
                    },
                    WatermarkParams =
                    {
                        FontFamily = FontFamilies.DefaultFontFamily,
                        FontSize = 14d,
                        TextColor = GetColor("#FF808080")
                    },
                    FieldsTextParams =
                    {
                        FontFamily = FontFamilies.DefaultFontFamily,
                        FontSize = 14d,
                        TextColor = GetColor("#FF32CD32")
                    }
                },
                TableParams =
                {
                    CaptionParameters =
                    {
                        FontFamily = FontFamilies.DefaultFontFamily,
                        FontSize = 14d,
                        TextColor = GetColor("#FFFFFFFF"),
                        BackgroundColor = GetColor("#FF32CD32")
                    },
                    FontFamily = FontFamilies.DefaultFontFamily,
                    FontSize = 14d,
                    TextColor = GetColor("#FF32CD32"),
                    BackgroundColor = GetColor("#FFFAFAD2"),
                    NotViewedDocTextColor = GetColor("#FF202020"),
                    ViewedDocTextColor = GetColor("#FF808080"),
                    SelectedTextColor = GetColor("#FFFAFAD2"),
                    SelectedBackground = GetColor("#FF32CD32"),
                    ActiveIconColor = GetColor("#FF32CD32"),
                    InactiveIconColor = GetColor("#FFADADAD"),
                    LinkColor = GetColor("#FFFF4500")
                },
                LinksParams =
                {
                    FontFamily = FontFamilies.DefaultFontFamily,
                    FontSize = 14d,
                    TextColor = GetColor("#FFFF4500"),
                    DisabledLinkColor = GetColor("#FFFF4500")
                },
                LeftBlockBackgroundColor = GetColor("#FFFAFAD2"),
                CentralBlockBackgroundColor = GetColor("#FFFAFAD2"),
                CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png",
                ModalWindowBackgroundColor = GetColor("#FFFAFAD2"),
                RightPanelParameters =
                {
                    BackgroundColor = GetColor("#FFFAFAD2"),
                    ItemsBackgroundColor = GetColor("#FFFAFAD2"),
                    TriangleBackgroundColor = GetColor("#FFFAFAD2"),
                    TriangleIconColor = GetColor("#FF32CD32"),
                    TriangleSelectedBackgroundColor = GetColor("#FF32CD32"),
                    TriangleSelectedIconColor = GetColor("#FFFF4500"),
                    Foreground = GetColor("#FF32CD32"),
                    ItemsForeground = GetColor("#FF32CD32")
                },
                MainTitleBackground =
                {
                    StartColor = GetColor("#FF32CD32"),
                    EndColor = GetColor("#FF32CD32")
                },
                ModalTitleBackground =
                {
                    StartColor = GetColor("#FF32CD32"),
                    EndColor = GetColor("#FF32CD32")
                },
                SplashParameters =
                {
                    Background = GetColor("#FFFAFAD2"),
                    BorderColor = GetColor("#FF32CD32"),
                    PicturesColor = GetColor("#FF32CD32"),
                    InactivePicturesColor = GetColor("#FFBFBFBF"),
                    TextForeground = GetColor("#FF32CD32"),
                    BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png"
                },
                ActiveIconColor = GetColor("#FF32CD32"),
                InactiveIconColor = GetColor("#FFADADAD"),
                ButtonsParameters =
                {
                    StartBackgroundColor = GetColor("#FF32CD32"),
                    EndBackgroundColor = GetColor("#FF32CD32"),
                    ForegroundColor = GetColor("#FFFFFFFF"),
                    DisabledStartBackgroundColor = GetColor("#FFB5B5B5"),
                    DisabledEndBackgroundColor = GetColor("#FFA9A9A9")
                },
                CalendarParameters =
                {
                    EventsBackground = GetColor("#FF32CD32"),
                    Foreground = GetColor("#FFFF4500"),
                    GridColor = GetColor("#FF32CD32"),
                    PopupBackground = GetColor("#FFFAFAD2")
                },
                PopupParameters =
                {
                    Foreground = GetColor("#FF32CD32"),
                    Background = GetColor("#FFFAFAD2"),
                    SelectedBackground = GetColor("#FF32CD32"),
                    SelectedForeground = GetColor("#FFF0FFFF")
                },
                CertBoxParameters =
                {
                    Background = GetColor("#FFFFFFFF"),
                    Foreground = GetColor("#FF202020"),
                    IconColor = GetColor("#FF32CD32")
                },
                SelectedPageNumberBackground = GetColor("#FF32CD32"),
                SelectedPageNumberForeground = GetColor("#FFFFFFFF"),
                WarningParameters =
                {
                    Foreground = GetColor("#FFFF4500"),
                    Background = GetColor("#FFFF4500")
                },
                FormsParameters =
                {
                    CentralPanelBackground = GetColor("#FFFAFAD2"),
                    LeftPanel_Background = GetColor("#FFFAFAD2"),
                    LeftPanel_ButtonsBackground = GetColor("#FF32CD32"),
                    LeftPanel_ButtonsDisabledBackground = GetColor("#FFC4C4C4"),
                    LeftPanel_ButtonsForeground = GetColor("#FFFFFFFF"),
                    TopPanel_Background = GetColor("#FFFAFAD2"),
                    TopPanel_ButtonStartBackground = GetColor("#FF32CD32"),
                    TopPanel_ButtonEndBackground = GetColor("#FF32CD32"),
                    TopPanel_ButtonForeground = GetColor("#FFFFFFFF"),
                    TopPanel_ButtonDisabledStartBackgroundColor = GetColor("#FFB5B5B5"),
                    TopPanel_ButtonDisabledEndBackgroundColor = GetColor("#FFC4C4C4"),
                    LinkColor = GetColor("#FF32CD32"),
                    DisabledLinkColor = GetColor("#FF202020"),
                    NameForeground = GetColor("#FF32CD32"),
                    DateForeground = GetColor("#FF202020"),
                    IconColor = GetColor("#FF32CD32"),
                    ModalBackground = GetColor("#FFFAFAD2"),
                    ModalTitleBackground = GetColor("#FF32CD32")
                }
            };

            // Returned through a local rather than directly, unlike the NewYears and Mint
            // builders; the result is the same.
            return themeParameters;
        }

        /// <summary>
        /// Получить параметры темы 8 Марта
        /// </summary>
        /// <returns></returns>
        private static ThemeParameters GetMarch8Theme()
        {
            // Statement-by-statement builder whose strings match GetLimeTheme, except that some
            // text roles use "#FF03CD03". The last two assignments replace both image URIs, so the
            // Empty.png values set midway do not survive.
            var themeParameters = new ThemeParameters();

            // главные вкладки
            themeParameters.MainTabsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.MainTabsParams.FontSize = 20d;
            // "#FF03CD03" is used for main and additional tab text, headers, tree headers, field
            // captions and text, and table rows. Backgrounds, buttons and menus keep "#FF32CD32".
            themeParameters.MainTabsParams.ActiveTextColor = GetColor("#FF03CD03");
            themeParameters.MainTabsParams.TextColor = GetColor("#FF03CD03");
            themeParameters.MainTabsParams.Background = GetColor("#FFFAFAD2");

            // дополнительные вкладки
            themeParameters.AdditionalTabsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.AdditionalTabsParams.FontSize = 16.5d;
            themeParameters.AdditionalTabsParams.ActiveTextColor = GetColor("#FF03CD03");
            themeParameters.AdditionalTabsParams.TextColor = GetColor("#FF808080");
            themeParameters.AdditionalTabsParams.Background = GetColor("#FFFAFAD2");
            
            // левое меню
            themeParameters.LeftMenuButtonsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.LeftMenuButtonsParams.FontSize = 20d;
            themeParameters.LeftMenuButtonsParams.TextColor = GetColor("#FFFFFFFF");
            // The left menu start and end use the same string, as in Lime.
            themeParameters.LeftMenuButtonsParams.StartBackgroundColor = GetColor("#FF32CD32");
            themeParameters.LeftMenuButtonsParams.EndBackgroundColor = GetColor("#FF32CD32");

            //подменю левого меню
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.FontSize = 14.5;
            themeParameters.LeftMenuButtonsParams.LeftSubMenuButtonsParams.TextColor = GetColor("#FFFFFFFF");
            themeParameters.LeftMenuButtonsParams.IconColor = GetColor("#FFFFFFFF");

            // деревья
            // кап
            themeParameters.TreesParams.TreeCaptionParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.TreeCaptionParams.FontSize = 14d;
            themeParameters.TreesParams.TreeCaptionParams.TextColor = GetColor("#FFFFFFFF");
            themeParameters.TreesParams.TreeCaptionParams.BackgroundColor = GetColor("#FF32CD32");

            // заголовок модуля
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.ModuleTreeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.ModuleTreeHeaderParams.TextColor = GetColor("#FF03CD03");

            // заголовок узла дерева
            themeParameters.TreesParams.TreeNodeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.TreeNodeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.TreeNodeHeaderParams.TextColor = GetColor("#FF03CD03");

            //заголовок редактируемого узла дерева
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.FontSize = 14d;
            themeParameters.TreesParams.DirtyTreeNodeHeaderParams.TextColor = GetColor("#FF03CD03");

            // фон упда
            themeParameters.TreesParams.NodeBackground = GetColor("#FFFAFAD2");

            // кнопки меню упда
            themeParameters.TreesParams.MenuButtonColor = GetColor("#FF32CD32");

            // Headers are set here after the tree section, whereas Glamorous and Contrast set them
            // between the tree caption and the module header. The finished object is the same,
            // because each statement writes a different member.
            themeParameters.HeadersParams.FontFamily = FontFamilies.DesignFontFamily;
            themeParameters.HeadersParams.FontSize = 18d;
            themeParameters.HeadersParams.TextColor = GetColor("#FF03CD03");
            themeParameters.HeadersParams.SubHeadersForeground = GetColor("#FF03CD03");

            // поля
            //название поля
            themeParameters.FieldsParameters.FieldsCaptionParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.FieldsParameters.FieldsCaptionParams.FontSize = 14d;
            themeParameters.FieldsParameters.FieldsCaptionParams.TextColor = GetColor("#FF03CD03");

            // описание в поле
            themeParameters.FieldsParameters.WatermarkParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.FieldsParameters.WatermarkParams.FontSize = 14d;
            themeParameters.FieldsParameters.WatermarkParams.TextColor = GetColor("#FF808080");

            //текст в поле
            themeParameters.FieldsParameters.FieldsTextParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.FieldsParameters.FieldsTextParams.FontSize = 14d;
            themeParameters.FieldsParameters.FieldsTextParams.TextColor = GetColor("#FF03CD03");

            // табличные представления
            // кап
            themeParameters.TableParams.CaptionParameters.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.TableParams.CaptionParameters.FontSize = 14d;
            themeParameters.TableParams.CaptionParameters.TextColor = GetColor("#FFFFFFFF");
            themeParameters.TableParams.CaptionParameters.BackgroundColor = GetColor("#FF32CD32");

            //строчки
            themeParameters.TableParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.TableParams.FontSize = 14d;
            themeParameters.TableParams.TextColor = GetColor("#FF03CD03");
            themeParameters.TableParams.BackgroundColor = GetColor("#FFFAFAD2");
            themeParameters.TableParams.NotViewedDocTextColor = GetColor("#FF202020");
            themeParameters.TableParams.ViewedDocTextColor = GetColor("#FF808080");

            // выделенная строчка
            themeParameters.TableParams.SelectedTextColor = GetColor("#FFFAFAD2");
            themeParameters.TableParams.SelectedBackground = GetColor("#FF32CD32");

            // выделенная иконка
            themeParameters.TableParams.ActiveIconColor = GetColor("#FF32CD32");
            themeParameters.TableParams.InactiveIconColor = GetColor("#FFADADAD");

            // цвет текста ссылки
            themeParameters.TableParams.LinkColor = GetColor("#FFFF4500");

            // ссылки
            themeParameters.LinksParams.FontFamily = FontFamilies.DefaultFontFamily;
            themeParameters.LinksParams.FontSize = 14d;
            themeParameters.LinksParams.TextColor = GetColor("#FFFF4500");
            themeParameters.LinksParams.DisabledLinkColor = GetColor("#FFFF4500");

            // задний фон левой панели
            themeParameters.LeftBlockBackgroundColor = GetColor("#FFFAFAD2");

            // задний фон центральной панели
            themeParameters.CentralBlockBackgroundColor = GetColor("#FFFAFAD2");
            // Set to Empty.png here, then overwritten by the SpringBackground.jpg assignment at
            // the end of this method.
            themeParameters.CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            //задний фон модального окна
            themeParameters.ModalWindowBackgroundColor = GetColor("#FFFAFAD2");

            // боковые панели
            // бэкграунд
            themeParameters.RightPanelParameters.BackgroundColor = GetColor("#FFFAFAD2");
            // бэкграунд элементов
            themeParameters.RightPanelParameters.ItemsBackgroundColor = GetColor("#FFFAFAD2");
            // бэкграунд треугольника
            themeParameters.RightPanelParameters.TriangleBackgroundColor = GetColor("#FFFAFAD2");
            // бэкграунд иконки
            themeParameters.RightPanelParameters.TriangleIconColor = GetColor("#FF32CD32");
            // бэкграунд нажатого треугольника
            themeParameters.RightPanelParameters.TriangleSelectedBackgroundColor = GetColor("#FF32CD32");
            // бэкграунд нажатой иконки
            themeParameters.RightPanelParameters.TriangleSelectedIconColor = GetColor("#FFFF4500");
            // цвет текста
            themeParameters.RightPanelParameters.Foreground = GetColor("#FF32CD32");
            // цвет элементов
            themeParameters.RightPanelParameters.ItemsForeground = GetColor("#FF32CD32");

            // заголовок главного окна
            themeParameters.MainTitleBackground.StartColor = GetColor("#FF32CD32");
            themeParameters.MainTitleBackground.EndColor = GetColor("#FF32CD32");

            // заголовок модального окна
            themeParameters.ModalTitleBackground.StartColor = GetColor("#FF32CD32");
            themeParameters.ModalTitleBackground.EndColor = GetColor("#FF32CD32");

            // задний фон экрана загрузки
            themeParameters.SplashParameters.Background = GetColor("#FFFAFAD2");
            themeParameters.SplashParameters.BorderColor = GetColor("#FF32CD32");
            themeParameters.SplashParameters.PicturesColor = GetColor("#FF32CD32");
            themeParameters.SplashParameters.InactivePicturesColor = GetColor("#FFBFBFBF");
            themeParameters.SplashParameters.TextForeground = GetColor("#FF32CD32");
            // Same as the central image: this Empty.png URI is replaced a few lines below.
            themeParameters.SplashParameters.BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

            // иконки
            themeParameters.ActiveIconColor = GetColor("#FF32CD32");
            themeParameters.InactiveIconColor = GetColor("#FFADADAD");

            // параметры кнопок
            themeParameters.ButtonsParameters.StartBackgroundColor = GetColor("#FF32CD32");
            themeParameters.ButtonsParameters.EndBackgroundColor = GetColor("#FF32CD32");
            themeParameters.ButtonsParameters.ForegroundColor = GetColor("#FFFFFFFF");
            themeParameters.ButtonsParameters.DisabledStartBackgroundColor = GetColor("#FFB5B5B5");
            themeParameters.ButtonsParameters.DisabledEndBackgroundColor = GetColor("#FFA9A9A9");

            // параметры календаря
            themeParameters.CalendarParameters.EventsBackground = GetColor("#FF32CD32");
            themeParameters.CalendarParameters.Foreground = GetColor("#FFFF4500");
            themeParameters.CalendarParameters.GridColor = GetColor("#FF32CD32");
            themeParameters.CalendarParameters.PopupBackground = GetColor("#FFFAFAD2");

            // параметры всплывающих списков
            themeParameters.PopupParameters.Foreground = GetColor("#FF32CD32");
            themeParameters.PopupParameters.Background = GetColor("#FFFAFAD2");
            themeParameters.PopupParameters.SelectedBackground = GetColor("#FF32CD32");
            themeParameters.PopupParameters.SelectedForeground = GetColor("#FFF0FFFF");

            // параметры панели сертификата
            themeParameters.CertBoxParameters.Background = GetColor("#FFFFFFFF");
            themeParameters.CertBoxParameters.Foreground = GetColor("#FF202020");
            themeParameters.CertBoxParameters.IconColor = GetColor("#FF32CD32");

            // параметры выбранного страничного номера
            themeParameters.SelectedPageNumberBackground = GetColor("#FF32CD32");
            themeParameters.SelectedPageNumberForeground = GetColor("#FFFFFFFF");

            // параметры предупреждений
            themeParameters.WarningParameters.Foreground = GetColor("#FFFF4500");
            themeParameters.WarningParameters.Background = GetColor("#FFFF4500");

            //Форм. 19
            themeParameters.FormsParameters.CentralPanelBackground = GetColor("#FFFAFAD2");
            themeParameters.FormsParameters.LeftPanel_Background = GetColor("#FFFAFAD2");
            themeParameters.FormsParameters.LeftPanel_ButtonsBackground = GetColor("#FF32CD32");
            themeParameters.FormsParameters.LeftPanel_ButtonsDisabledBackground = GetColor("#FFC4C4C4");
            themeParameters.FormsParameters.LeftPanel_ButtonsForeground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.TopPanel_Background = GetColor("#FFFAFAD2");
            themeParameters.FormsParameters.TopPanel_ButtonStartBackground = GetColor("#FF32CD32");
            themeParameters.FormsParameters.TopPanel_ButtonEndBackground = GetColor("#FF32CD32");
            themeParameters.FormsParameters.TopPanel_ButtonForeground = GetColor("#FFFFFFFF");
            themeParameters.FormsParameters.TopPanel_ButtonDisabledStartBackgroundColor = GetColor("#FFB5B5B5");
            themeParameters.FormsParameters.TopPanel_ButtonDisabledEndBackgroundColor = GetColor("#FFC4C4C4");
            themeParameters.FormsParameters.LinkColor = GetColor("#FF32CD32");
            themeParameters.FormsParameters.DisabledLinkColor = GetColor("#FF202020");
            themeParameters.FormsParameters.NameForeground = GetColor("#FF32CD32");
            themeParameters.FormsParameters.DateForeground = GetColor("#FF202020");
            themeParameters.FormsParameters.IconColor = GetColor("#FF32CD32");
            themeParameters.FormsParameters.ModalBackground = GetColor("#FFFAFAD2");
            themeParameters.FormsParameters.ModalTitleBackground = GetColor("#FF32CD32");

            // The final value of the splash image. This later assignment replaces the Empty.png
            // URI above, so InitTheme converts SpringBackground.jpg into Images.SPLASH_BACKGROUND.
            themeParameters.SplashParameters.BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/SpringBackground.jpg";
            // The final value of the central image. It uses the same SpringBackground.jpg resource
            // as the splash, so March8 shows one picture in both places.
            themeParameters.CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/SpringBackground.jpg";
            // Returned with both image URIs pointing at SpringBackground.jpg and every color taken
            // from the literals above.
            return themeParameters;
        }
        
        /// <summary>
        /// Получить параметры новогодней темы
        /// </summary>
        /// <returns></returns>
        private static ThemeParameters GetNewYearTheme()
        {
            // Returns a literal theme built in one object initializer. As in GetLimeTheme, the
            // nested blocks fill objects that ThemeParameters already holds. It is the only
            // builder whose splash and central images are two different files,
            // NewYearSplashBackground.png and NewYearCentralBackground.jpg. It is also the theme
            // that GetCurrentTheme's restore step switches away from when IsThemeRestored is set.
            return new ThemeParameters()
            {
                    MainTabsParams =
                        {
                            FontFamily = FontFamilies.DesignFontFamily, 
                            FontSize = 20d, 
                            ActiveTextColor = GetColor("#FFAFEEEE"), 
                            TextColor = GetColor("#FFAFEEEE"), 
                            Background = GetColor("#FF4169E1")
                        },
                    
                    AdditionalTabsParams =
                        {
                            FontFamily = FontFamilies.DesignFontFamily, 
                            FontSize = 16.5d, 
                            ActiveTextColor = GetColor("#FF00008B"), 
                            TextColor = GetColor("#FF00008B"), 
                            Background = GetColor("#FFE0FFFF")
                        },
                    
                    LeftMenuButtonsParams =
                        {
                            FontFamily = FontFamilies.DesignFontFamily,
                            FontSize = 20d,
                            TextColor = GetColor("#FFE0FFFF"),
                            StartBackgroundColor = GetColor("#FF4169E1"),
                            EndBackgroundColor = GetColor("#FF6495ED"),
                            LeftSubMenuButtonsParams =
                                {
                                    FontFamily = FontFamilies.DesignFontFamily, 
                                    FontSize = 14.5, 
                                    TextColor = GetColor("#FFFFFFFF")
                                },
                            IconColor = GetColor("#FFE0FFFF")
                        },
                    
                    TreesParams =
                        {
                            TreeCaptionParams =
                                {
                                    FontFamily = FontFamilies.DesignFontFamily,
                                    FontSize = 14d,
                                    TextColor = GetColor("#FFB0E0E6"),
                                    BackgroundColor = GetColor("#FF4169E1")
                                },
                            ModuleTreeHeaderParams =
                                {
                                    FontFamily = FontFamilies.DesignFontFamily,
                                    FontSize = 14d,
                                    TextColor = GetColor("#FF00008B")
                                },
                            TreeNodeHeaderParams =
                                {
                                    FontFamily = FontFamilies.DesignFontFamily,
                                    FontSize = 14d,
                                    TextColor = GetColor("#FF00008B")
                                },
                            DirtyTreeNodeHeaderParams =
                                {
                                    FontFamily = FontFamilies.DesignFontFamily,
                                    FontSize = 14d,
                                    TextColor = GetColor("#FF00008B")
                                },
                            NodeBackground = GetColor("#FFE0FFFF"),
                            MenuButtonColor = GetColor("#FF4169E1")
                        },
                    
                    HeadersParams =
                        {
                            FontFamily = FontFamilies.DesignFontFamily,
                            FontSize = 18d,
                            TextColor = GetColor("#FF00008B"),
                            SubHeadersForeground = GetColor("#FF00008B")
                        },
                    
                    FieldsParameters =
                        {
                            FieldsCaptionParams =
                                {
                                    FontFamily = FontFamilies.DefaultFontFamily,
                                    FontSize = 14d,
                                    TextColor = GetColor("#FF00008B")
                                },
                            WatermarkParams =
                                {
                                    FontFamily = FontFamilies.DefaultFontFamily,
                                    FontSize = 14d,
                                    TextColor = GetColor("#FFB0E0E6")
                                },
                            FieldsTextParams =
                                {
                                    FontFamily = FontFamilies.DefaultFontFamily,
                                    FontSize = 14d,
                                    TextColor = GetColor("#FF00008B")
                                }
                        },
                    
                    TableParams =
                        {
                            CaptionParameters =
                                {
                                    FontFamily = FontFamilies.DefaultFontFamily,
                                    FontSize = 14d,
                                    TextColor = GetColor("#FF00008B"),
                                    BackgroundColor = GetColor("#FFE0FFFF")
                                },
                            FontFamily = FontFamilies.DefaultFontFamily,
                            FontSize = 14d,
                            TextColor = GetColor("#FF00008B"),
                            BackgroundColor = GetColor("#FFE0FFFF"),
                            NotViewedDocTextColor = GetColor("#FF191970"),
                            ViewedDocTextColor = GetColor("#FF808080"),
                            SelectedTextColor = GetColor("#FFB0E0E6"),
                            SelectedBackground = GetColor("#FF4169E1"),
                            ActiveIconColor = GetColor("#FFFF4500"),
                            InactiveIconColor = GetColor("#FFADADAD"),
                            LinkColor = GetColor("#FFFF4500")
                        },
                    
                    LinksParams =
                        {
                            FontFamily = FontFamilies.DefaultFontFamily,
                            FontSize = 14d,
                            TextColor = GetColor("#FFFF4500"),
                            DisabledLinkColor = GetColor("#FFE9967A")
                        },
                    
                    SplashParameters =
                        {
                            Background = GetColor("#FFE0FFFF"),
                            BorderColor = GetColor("#FFFFFFFF"),
                            PicturesColor = GetColor("#FF4169E1"),
                            TextForeground = GetColor("#FF4169E1"),
                            InactivePicturesColor = GetColor("#FFFF7F50"),
                            BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/NewYearSplashBackground.png"
                        },

                    LeftBlockBackgroundColor = GetColor("#FFE0FFFF"),
                    CentralBlockBackgroundColor = GetColor("#FFE0FFFF"),
                    CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/NewYearCentralBackground.jpg",
                    
                    RightPanelParameters =
                        {
                            BackgroundColor = GetColor("#FFB0E0E6"),
                            ItemsBackgroundColor = GetColor("#FFB0E0E6"),
                            TriangleBackgroundColor = GetColor("#FFB0E0E6"),
                            TriangleIconColor = GetColor("#FFFF4500"),
                            TriangleSelectedBackgroundColor = GetColor("#FFFF4500"),
                            TriangleSelectedIconColor = GetColor("#FF228B22"),
                            Foreground = GetColor("#FF00008B"),
                            ItemsForeground = GetColor("#FF00008B")
                        },

                    ModalWindowBackgroundColor = GetColor("#FFE0FFFF"),

                    MainTitleBackground =
                        {
                            StartColor = GetColor("#FF4169E1"),
                            EndColor = GetColor("#FF4169E1")
                        },
                    ModalTitleBackground =
                        {
                            StartColor = GetColor("#FF4169E1"),
                            EndColor = GetColor("#FF4169E1")
                        },

                    ActiveIconColor = GetColor("#FF4169E1"),
                    InactiveIconColor = GetColor("#FFB0C4DE"),
                    
                    ButtonsParameters =
                        {
                            StartBackgroundColor = GetColor("#FFAFEEEE"),
                            EndBackgroundColor = GetColor("#FFAFEEEE"),
                            ForegroundColor = GetColor("#FF00008B"),
                            DisabledStartBackgroundColor = GetColor("#FFB0C4DE"),
                            DisabledEndBackgroundColor = GetColor("#FFB0C4DE")
                        },
                    
                    CalendarParameters =
                        {
                            EventsBackground = GetColor("#FF49A649"),
                            Foreground = GetColor("#FF4169E1"),
                            GridColor = GetColor("#FF4169E1"),
                            PopupBackground = GetColor("#FFE0FFFF")
                        },
                    PopupParameters =
                        {
                            Background = GetColor("#FFE0FFFF"),
                            Foreground = GetColor("#FF4169E1"),
                            SelectedForeground = GetColor("#FFE0FFFF"),
                            SelectedBackground = GetColor("#FF4169E1")
                        },
                    CertBoxParameters =
                        {
                            Background = GetColor("#FFE0FFFF"),
                            Foreground = GetColor("#FF4169E1"),
                            IconColor = GetColor("#FF6495ED")
                        },

                    SelectedPageNumberForeground = GetColor("#FFE0FFFF"),
                    SelectedPageNumberBackground = GetColor("#FF4169E1"),
                    
                    WarningParameters =
                        {
                            Foreground = GetColor("#FFFF4500"),
                            Background = GetColor("#FFFF4500")
                        },
                    FormsParameters =
                        {
                            CentralPanelBackground = GetColor("#FFE0FFFF"),
                            LeftPanel_Background = GetColor("#FFE0FFFF"),
                            LeftPanel_ButtonsBackground = GetColor("#FF4169E1"),
                            LeftPanel_ButtonsDisabledBackground = GetColor("#FFB0E0E6"),
                            LeftPanel_ButtonsForeground = GetColor("#FFE0FFFF"),
                            TopPanel_Background = GetColor("#FFE0FFFF"),
                            TopPanel_ButtonStartBackground = GetColor("#FF4169E1"),
                            TopPanel_ButtonEndBackground = GetColor("#FF6495ED"),
                            TopPanel_ButtonForeground = GetColor("#FFE0FFFF"),
                            TopPanel_ButtonDisabledStartBackgroundColor = GetColor("#FFE0FFFF"),
                            TopPanel_ButtonDisabledEndBackgroundColor = GetColor("#FFC0C0C0"),
                            LinkColor = GetColor("#FF4169E1"),
                            DisabledLinkColor = GetColor("#FF202020"),
                            NameForeground = GetColor("#FF4169E1"),
                            DateForeground = GetColor("#FF4169E1"),
                            IconColor = GetColor("#FF4169E1"),
                            ModalBackground = GetColor("#FFE0FFFF"),
                            ModalTitleBackground = GetColor("#FF4169E1")
                        }
                };
        }

        /// <summary>
        /// Builds the Mint theme from literals in the object-initializer form. It is the only
        /// builder that contains a six-digit color string, used for main-tab text. The trailing
        /// commas after ItemsForeground and after the FormsParameters block are allowed by C#
        /// initializer syntax and change nothing.
        /// </summary>
        private static ThemeParameters GetMintTheme()
        {
            // ColorConverter reads GetColor("#737574") as RGB with alpha 255, the same as
            // "#FF737574". That matches the opacity of every eight-digit string here, all of which
            // start with FF.
            return new ThemeParameters()
                       {
                           MainTabsParams =
                               {
                                   FontFamily = FontFamilies.DesignFontFamily,
                                   FontSize = 20d,
                                   ActiveTextColor = GetColor("#737574"),
                                   TextColor = GetColor("#737574"),
                                   Background = GetColor("#FFFFFFFF")
                               },
                           AdditionalTabsParams =
                               {
                                   FontFamily = FontFamilies.DesignFontFamily,
                                   FontSize = 16.5d,
                                   ActiveTextColor = GetColor("#FF00A39C"),
                                   TextColor = GetColor("#FF808080"),
                                   Background = GetColor("#FFFFFFFF")
                               },
                           LeftMenuButtonsParams =
                               {
                                   FontFamily = FontFamilies.DesignFontFamily,
                                   FontSize = 20d,
                                   TextColor = GetColor("#FFFFFFFF"),
                                   StartBackgroundColor = GetColor("#FF118F88"),
                                   EndBackgroundColor = GetColor("#FFA7D4D2"),
                                   LeftSubMenuButtonsParams =
                                       {
                                           FontFamily = FontFamilies.DesignFontFamily,
                                           FontSize = 14.5,
                                           TextColor = GetColor("#FFFFFFFF")
                                       },
                                   IconColor = GetColor("#FFFFFFFF")
                               },
                           TreesParams =
                               {
                                   TreeCaptionParams =
                                       {
                                           FontFamily = FontFamilies.DesignFontFamily,
                                           FontSize = 14d,
                                           TextColor = GetColor("#FFFFFFFF"),
                                           BackgroundColor = GetColor("#FF118F88")
                                       },
                                   ModuleTreeHeaderParams =
                                       {
                                           FontFamily = FontFamilies.DesignFontFamily,
                                           FontSize = 14d,
                                           TextColor = GetColor("#FF000000")
                                       },
                                   TreeNodeHeaderParams =
                                       {
                                           FontFamily = FontFamilies.DesignFontFamily,
                                           FontSize = 14d,
                                           TextColor = GetColor("#FF000000")
                                       },
                                   DirtyTreeNodeHeaderParams =
                                       {
                                           FontFamily = FontFamilies.DesignFontFamily,
                                           FontSize = 14d,
                                           TextColor = GetColor("#FF000000")
                                       },
                                   NodeBackground = GetColor("#FF91B4B2"),
                                   MenuButtonColor = GetColor("#FF202020")
                               },
                           HeadersParams =
                               {
                                   FontFamily = FontFamilies.DesignFontFamily,
                                   FontSize = 18d,
                                   TextColor = GetColor("#FF118F88"),
                                   SubHeadersForeground = GetColor("#FF202020")
                               },
                           FieldsParameters =
                               {
                                   FieldsCaptionParams =
                                       {
                                           FontFamily = FontFamilies.DefaultFontFamily,
                                           FontSize = 14d,
                                           TextColor = GetColor("#FF202020")
                                       },
                                   WatermarkParams =
                                       {
                                           FontFamily = FontFamilies.DefaultFontFamily,
                                           FontSize = 14d,
                                           TextColor = GetColor("#FF808080")
                                       },
                                   FieldsTextParams =
                                       {
                                           FontFamily = FontFamilies.DefaultFontFamily,
                                           FontSize = 14d,
                                           TextColor = GetColor("#FF202020")
                                       }
                               },
                           TableParams =
                               {
                                   CaptionParameters =
                                       {
                                           FontFamily = FontFamilies.DefaultFontFamily,
                                           FontSize = 14d,
                                           TextColor = GetColor("#FF202020"),
                                           BackgroundColor = GetColor("#FFB7D1D0")
                                       },
                                   FontFamily = FontFamilies.DefaultFontFamily,
                                   FontSize = 14d,
                                   TextColor = GetColor("#FF202020"),
                                   BackgroundColor = GetColor("#FFFFFFFF"),
                                   NotViewedDocTextColor = GetColor("#FF202020"),
                                   ViewedDocTextColor = GetColor("#FF808080"),
                                   SelectedTextColor = GetColor("#FFFFFFFF"),
                                   SelectedBackground = GetColor("#FF5DADAA"),
                                   ActiveIconColor = GetColor("#FF5DADAA"),
                                   InactiveIconColor = GetColor("#FFADADAD"),
                                   LinkColor = GetColor("#FF5DADAA")
                               },
                           LinksParams =
                               {
                                   FontFamily = FontFamilies.DefaultFontFamily,
                                   FontSize = 14d,
                                   TextColor = GetColor("#FF5DADAA"),
                                   DisabledLinkColor = GetColor("#FF202020")
                               },
                           LeftBlockBackgroundColor = GetColor("#FFF5F5F5"),
                           CentralBlockBackgroundColor = GetColor("#FFDFF0EE"),
                           CentralBlockBackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png",
                           ModalWindowBackgroundColor = GetColor("#FFF2F2F2"),
                           RightPanelParameters =
                               {
                                   BackgroundColor = GetColor("#FFF2F2F2"),
                                   ItemsBackgroundColor = GetColor("#FFFFFFFF"),
                                   TriangleBackgroundColor = GetColor("#FF91B4B2"),
                                   TriangleIconColor = GetColor("#FF3B8C88"),
                                   TriangleSelectedBackgroundColor = GetColor("#FFD4145A"),
                                   TriangleSelectedIconColor = GetColor("#FFFFFFFF"),
                                   Foreground = GetColor("#FF202020"),
                                   ItemsForeground = GetColor("#FF202020"),
                                   
                               },
                           MainTitleBackground =
                               {
                                   StartColor = GetColor("#FF509E99"),
                                   EndColor = GetColor("#FF367A75")
                               },
                           ModalTitleBackground =
                               {
                                   StartColor = GetColor("#FF509E99"),
                                   EndColor = GetColor("#FF367A75")
                               },
                           SplashParameters =
                               {
                                   Background = GetColor("#FFF2F2F2"),
                                   BorderColor = GetColor("#FF5DADAA"),
                                   PicturesColor = GetColor("#FF118F88"),
                                   InactivePicturesColor = GetColor("#FFBFBFBF"),
                                   TextForeground = GetColor("#FF202020"),
                                   BackgroundImage = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png"
                               },
                           ActiveIconColor = GetColor("#FF118F88"),
                           InactiveIconColor = GetColor("#FFADADAD"),
                           ButtonsParameters =
                               {
                                   StartBackgroundColor = GetColor("#FF118F88"),
                                   EndBackgroundColor = GetColor("#FFA7D4D2"),
                                   ForegroundColor = GetColor("#FFFFFFFF"),
                                   DisabledStartBackgroundColor = GetColor("#FFB5B5B5"),
                                   DisabledEndBackgroundColor = GetColor("#FFC4C4C4")
                               },
                           CalendarParameters =
                               {
                                   EventsBackground = GetColor("#FF91B4B2"),
                                   Foreground = GetColor("#FF000000"),
                                   GridColor = GetColor("#FF91B4B2"),
                                   PopupBackground = GetColor("#FFCCE3E2")
                               },
                           PopupParameters =
                               {
                                   Foreground = GetColor("#FF00A39C"),
                                   Background = GetColor("#FFFFFFFF"),
                                   SelectedBackground = GetColor("#FF00A39C"),
                                   SelectedForeground = GetColor("#FFFFFFFF")
                               },
                           CertBoxParameters =
                               {
                                   Background = GetColor("#FFFFFFFF"),
                                   Foreground = GetColor("#FF202020"),
                                   IconColor = GetColor("#FF00A39C")
                               },
                           SelectedPageNumberBackground = GetColor("#FFFFFFFF"),
                           SelectedPageNumberForeground = GetColor("#FF418A82"),
                           WarningParameters =
                               {
                                   Foreground = GetColor("#FFBF1740"),
                                   Background = GetColor("#FFBF1740")
                               },
                           FormsParameters =
                               {
                                   CentralPanelBackground = GetColor("#FFF2F2F2"),
                                   LeftPanel_Background = GetColor("#FFF2F2F2"),
                                   LeftPanel_ButtonsBackground = GetColor("#FF3B8C88"),
                                   LeftPanel_ButtonsDisabledBackground = GetColor("#FFC4C4C4"),
                                   LeftPanel_ButtonsForeground = GetColor("#FFFFFFFF"),
                                   TopPanel_Background = GetColor("#FFF2F2F2"),
                                   TopPanel_ButtonStartBackground = GetColor("#FF2A736F"),
                                   TopPanel_ButtonEndBackground = GetColor("#FF34BDB9"),
                                   TopPanel_ButtonForeground = GetColor("#FFFFFFFF"),
                                   TopPanel_ButtonDisabledStartBackgroundColor = GetColor("#FFB5B5B5"),
                                   TopPanel_ButtonDisabledEndBackgroundColor = GetColor("#FFC4C4C4"),
                                   LinkColor = GetColor("#FF1D6E6A"),
                                   DisabledLinkColor = GetColor("#FF202020"),
                                   NameForeground = GetColor("#FF3B8C88"),
                                   DateForeground = GetColor("#FF202020"),
                                   IconColor = GetColor("#FF296E69"),
                                   ModalBackground = GetColor("#FFF2F2F2"),
                                   ModalTitleBackground = GetColor("#FF299490")
                               },

                           
                       };
        }

        /// <summary>
        /// Получить параметры семейства шрифтов по имени
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static FontFamily GetFontFamily(string name)
        {
            // Every saved family name is resolved with the Fonts folder of the LANBEREL.Resources
            // assembly as base URI. A name carrying a relative location such as "./#Name"
            // therefore finds a font packaged in that folder. Each call creates a new FontFamily,
            // so two fields with the same saved name get separate objects.
            return new FontFamily(new Uri("pack://application:,,,/LANBEREL.Resources;component/Common/Fonts/", UriKind.Absolute), name);
        }

        /// <summary>
        /// Получить параметры цвета по HEX
        /// </summary>
        /// <param name="hexValue"></param>
        /// <returns></returns>
        private static Color GetColor(string hexValue)
        {
            // Parses the text with the WPF ColorConverter and unboxes the result to Color. Eight
            // hex digits are read as alpha, red, green, blue, so "#80FF0000" gives A 128, R 255, G
            // 0, B 0. Six digits imply alpha 255, and known color names are accepted as well. Text
            // the converter cannot parse makes it throw, which stops the builder that called it.
            return (Color)ColorConverter.ConvertFromString(hexValue);
        }
        #endregion
    }
}
