/*
 * Describes a whole visual scheme as a tree of plain data objects. ThemeParameters sits at the
 * root, and one parameters class per window part sits under it. Most parts inherit font family,
 * size and text colour from TextParameters and add their own colours. Constructors at each level
 * create the nested objects beneath them, so a freshly built tree has no null branches. The
 * objects hold only values and do no work, so whatever reads a scheme takes each member as it is
 * set.
 */
using System.Windows.Media;

namespace LANBEREL.PresentationLibrary.Themes
{
    /// <summary>
    /// A colour scheme: fonts, sizes, colours and images of each part of the windows. Every part
    /// object exists from construction, so a scheme can be filled member by member or with nested
    /// initializers.
    /// </summary>
    public class ThemeParameters
    {
        /// <summary>
        /// The main and additional tabs get separate TabsParameters instances, and so do the main
        /// and modal title gradients. Changing one of them never changes its twin.
        /// </summary>
        public ThemeParameters()
        {
            MainTabsParams = new TabsParameters();
            AdditionalTabsParams = new TabsParameters();
            LeftMenuButtonsParams = new LeftMenuParameters();
            TreesParams = new TreesParameters();
            HeadersParams = new HeadersParameters();
            FieldsParameters = new FieldsParameters();
            TableParams = new TableParameters();
            LinksParams = new LinksParameters();
            FormsParameters = new FormsParameters();
            CalendarParameters = new CalendarParameters();
            ButtonsParameters = new ButtonsParameters();
            CertBoxParameters = new CertBoxParameters();
            MainTitleBackground = new GradientParameters();
            ModalTitleBackground = new GradientParameters();
            PopupParameters = new PopupParameters();
            RightPanelParameters = new RightPanelParameters();
            SplashParameters = new SplashParameters();
            WarningParameters = new WarningParameters();
        }

        /// <summary>
        /// Every part has a public setter, so a part can be replaced after construction, including
        /// with null. Only the constructor guarantees that the parts exist.
        /// </summary>
        public TabsParameters MainTabsParams { get; set; }
        public TabsParameters AdditionalTabsParams { get; set; }
        public LeftMenuParameters LeftMenuButtonsParams { get; set; }
        public TreesParameters TreesParams { get; set; }
        public HeadersParameters HeadersParams { get; set; }
        /// <summary>
        /// Several members share the name of their type, for example FieldsParameters,
        /// FormsParameters and CalendarParameters. C# resolves such a name to the property or to
        /// the type by context, so both uses compile.
        /// </summary>
        public FieldsParameters FieldsParameters { get; set; }
        public TableParameters TableParams { get; set; }
        public LinksParameters LinksParams { get; set; }
        public FormsParameters FormsParameters { get; set; }
        public CalendarParameters CalendarParameters { get; set; }
        public ButtonsParameters ButtonsParameters { get; set; }
        public CertBoxParameters CertBoxParameters { get; set; }
        public GradientParameters MainTitleBackground { get; set; }
        public GradientParameters ModalTitleBackground { get; set; }
        public PopupParameters PopupParameters { get; set; }
        public RightPanelParameters RightPanelParameters { get; set; }
        public SplashParameters SplashParameters { get; set; }
        public WarningParameters WarningParameters { get; set; }

        /// <summary>
        /// Colour members are System.Windows.Media.Color values, which are structs. Any colour left
        /// unset holds default(Color), with all channels including alpha at zero, so it is fully
        /// transparent rather than null.
        /// </summary>
        public Color ActiveIconColor { get; set; }
        public Color InactiveIconColor { get; set; }
        public Color CentralBlockBackgroundColor { get; set; }
        /// <summary>Pack URI of the central block's background picture.</summary>
        public string CentralBlockBackgroundImage { get; set; }
        public Color LeftBlockBackgroundColor { get; set; }
        public Color ModalWindowBackgroundColor { get; set; }
        public Color SelectedPageNumberBackground { get; set; }
        public Color SelectedPageNumberForeground { get; set; }
    }

    /// <summary>
    /// Font, size and colour of a kind of text.
    /// </summary>
    public class TextParameters
    {
        /// <summary>
        /// FontFamily is a class and starts as null, and FontSize starts at 0. Nothing in these
        /// types fills them, so a scheme that skips them carries null and 0.
        /// </summary>
        public FontFamily FontFamily { get; set; }
        public double FontSize { get; set; }
        public Color TextColor { get; set; }
    }

    public class TabsParameters : TextParameters
    {
        public Color ActiveTextColor { get; set; }
        public Color Background { get; set; }
    }

    public class LeftMenuParameters : TextParameters
    {
        /// <summary>
        /// The chain stays non-null two levels deep: ThemeParameters builds the menu, and this
        /// constructor builds the sub-menu. The menu and the sub-menu each carry their own font,
        /// size and text colour.
        /// </summary>
        public LeftMenuParameters()
        {
            LeftSubMenuButtonsParams = new TextParameters();
        }

        public TextParameters LeftSubMenuButtonsParams { get; set; }
        /// <summary>
        /// The menu keeps its gradient as two separate colours rather than a GradientParameters
        /// object. ButtonsParameters and FormsParameters do the same.
        /// </summary>
        public Color StartBackgroundColor { get; set; }
        public Color EndBackgroundColor { get; set; }
        public Color IconColor { get; set; }
    }

    /// <summary>
    /// Text on a coloured band, such as a caption.
    /// </summary>
    public class CaptionParameters : TextParameters
    {
        /// <summary>
        /// Used for the tree caption and for the table caption, each in its own instance.
        /// </summary>
        public Color BackgroundColor { get; set; }
    }

    public class TreesParameters
    {
        /// <summary>
        /// Only the tree caption gets a CaptionParameters with a background colour. The module
        /// header, node header and dirty node header are plain TextParameters.
        /// </summary>
        public TreesParameters()
        {
            TreeCaptionParams = new CaptionParameters();
            ModuleTreeHeaderParams = new TextParameters();
            TreeNodeHeaderParams = new TextParameters();
            DirtyTreeNodeHeaderParams = new TextParameters();
        }

        public CaptionParameters TreeCaptionParams { get; set; }
        public TextParameters ModuleTreeHeaderParams { get; set; }
        public TextParameters TreeNodeHeaderParams { get; set; }
        public TextParameters DirtyTreeNodeHeaderParams { get; set; }
        public Color NodeBackground { get; set; }
        public Color MenuButtonColor { get; set; }
    }

    public class HeadersParameters : TextParameters
    {
        public Color SubHeadersForeground { get; set; }
    }

    public class FieldsParameters
    {
        public FieldsParameters()
        {
            FieldsCaptionParams = new TextParameters();
            FieldsTextParams = new TextParameters();
            WatermarkParams = new TextParameters();
        }

        public TextParameters FieldsCaptionParams { get; set; }
        public TextParameters FieldsTextParams { get; set; }
        public TextParameters WatermarkParams { get; set; }
    }

    /// <summary>
    /// The table is itself TextParameters for its body text and holds a separate caption.
    /// TableParameters.BackgroundColor and CaptionParameters.BackgroundColor are therefore two
    /// independent values. Its icon colours are likewise separate from the top-level
    /// ActiveIconColor and InactiveIconColor.
    /// </summary>
    public class TableParameters : TextParameters
    {
        public TableParameters()
        {
            // Only the caption needs creating here, because every other member is a struct colour
            // or is inherited.
            CaptionParameters = new CaptionParameters();
        }

        public CaptionParameters CaptionParameters { get; set; }
        public Color BackgroundColor { get; set; }
        public Color SelectedBackground { get; set; }
        public Color SelectedTextColor { get; set; }
        public Color NotViewedDocTextColor { get; set; }
        public Color ViewedDocTextColor { get; set; }
        public Color LinkColor { get; set; }
        public Color ActiveIconColor { get; set; }
        public Color InactiveIconColor { get; set; }
    }

    public class LinksParameters : TextParameters
    {
        public Color DisabledLinkColor { get; set; }
    }

    /// <summary>
    /// Colours of the report forms (also handed to the HTML forms' style sheets).
    /// </summary>
    public class FormsParameters
    {
        public Color CentralPanelBackground { get; set; }
        /// <summary>
        /// The underscores group the colours by panel: LeftPanel_ for the left panel and TopPanel_
        /// for the top panel.
        /// </summary>
        public Color LeftPanel_Background { get; set; }
        public Color LeftPanel_ButtonsBackground { get; set; }
        public Color LeftPanel_ButtonsDisabledBackground { get; set; }
        public Color LeftPanel_ButtonsForeground { get; set; }
        public Color TopPanel_Background { get; set; }
        public Color TopPanel_ButtonStartBackground { get; set; }
        public Color TopPanel_ButtonEndBackground { get; set; }
        public Color TopPanel_ButtonForeground { get; set; }
        public Color TopPanel_ButtonDisabledStartBackgroundColor { get; set; }
        public Color TopPanel_ButtonDisabledEndBackgroundColor { get; set; }
        public Color LinkColor { get; set; }
        public Color DisabledLinkColor { get; set; }
        public Color NameForeground { get; set; }
        public Color DateForeground { get; set; }
        public Color IconColor { get; set; }
        public Color ModalBackground { get; set; }
        /// <summary>
        /// This is a single Color, whereas ThemeParameters.ModalTitleBackground with the same name
        /// is a two-colour GradientParameters. Code that copies one into the other has to choose a
        /// colour.
        /// </summary>
        public Color ModalTitleBackground { get; set; }
    }

    public class CalendarParameters
    {
        public Color Foreground { get; set; }
        public Color PopupBackground { get; set; }
        public Color EventsBackground { get; set; }
        public Color GridColor { get; set; }
    }

    public class ButtonsParameters
    {
        public Color StartBackgroundColor { get; set; }
        public Color EndBackgroundColor { get; set; }
        public Color DisabledStartBackgroundColor { get; set; }
        public Color DisabledEndBackgroundColor { get; set; }
        public Color ForegroundColor { get; set; }
    }

    public class CertBoxParameters
    {
        public Color Background { get; set; }
        public Color Foreground { get; set; }
        public Color IconColor { get; set; }
    }

    /// <summary>
    /// A background running from StartColor to EndColor.
    /// </summary>
    public class GradientParameters
    {
        /// <summary>
        /// When neither end is set, both keep default(Color), so the gradient is fully transparent.
        /// </summary>
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
    }

    public class PopupParameters
    {
        public Color Background { get; set; }
        public Color Foreground { get; set; }
        public Color SelectedBackground { get; set; }
        public Color SelectedForeground { get; set; }
    }

    public class RightPanelParameters
    {
        public Color BackgroundColor { get; set; }
        public Color Foreground { get; set; }
        public Color ItemsBackgroundColor { get; set; }
        public Color ItemsForeground { get; set; }
        public Color TriangleBackgroundColor { get; set; }
        public Color TriangleIconColor { get; set; }
        public Color TriangleSelectedBackgroundColor { get; set; }
        public Color TriangleSelectedIconColor { get; set; }
    }

    public class SplashParameters
    {
        public Color Background { get; set; }
        /// <summary>Pack URI of the splash picture.</summary>
        public string BackgroundImage { get; set; }
        public Color BorderColor { get; set; }
        public Color TextForeground { get; set; }
        public Color PicturesColor { get; set; }
        public Color InactivePicturesColor { get; set; }
    }

    public class WarningParameters
    {
        public Color Background { get; set; }
        public Color Foreground { get; set; }
    }
}
