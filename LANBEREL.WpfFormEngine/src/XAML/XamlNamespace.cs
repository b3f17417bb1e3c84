/*
 * A static class that holds the fixed names the form engine matches against XAML and XML markup.
 * It has plain strings for element, attribute and value names, XNamespace values, and XName values
 * built by joining a namespace with a local name. It also has two compiled regular expressions
 * that split resource references and element names into named groups. Static readonly fields are
 * initialised in the order they are written, so every XName or pattern that is built from another
 * field must stay below that field. If one is moved above, it reads null while the type is
 * initialised.
 */
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System;

namespace LANBEREL.WpfFormEngine.XAML
{
    /// <summary>
    /// Статический класс хранит константы xml элементов и атрибутов формы
    /// </summary>
    public static class XamlNamespace
    {
        #region CONSTANTS PATH

        /// <summary>
        /// The dot and "ancestor::" follow XPath axis syntax: the dot is the self step, and
        /// "ancestor::" goes before a step name to select enclosing elements.
        /// </summary>
        public const string XAML_AXES_DOT = ".";
        public const string XAML_AXES_ANCESTOR = "ancestor::";

        /// <summary>
        /// The XPath position() function text, for matching or writing a positional predicate.
        /// </summary>
        public const string XAML_TAGFUNCTION_POSITION = "position()";
        /// <summary>
        /// The pattern is anchored at both ends, and the greedy path group takes everything between
        /// the outer parentheses. For example, "count(../Row)" gives path "../Row", and
        /// "count(a(b))" gives "a(b)". A string with any text before "count(" or after the last ")"
        /// does not match.
        /// </summary>
        public const string XAML_TAGFUNCTION_POSITION_REGEX = @"^count\((?<path>.*)\)$";

        #endregion// CONSTANTS PATH

        #region WPF NAMESPACE

        /// <summary>
        /// The standard WPF namespace for the x: prefix, which x:Key, x:Array and x:Null belong to.
        /// The one below is the default presentation namespace for controls such as Grid and
        /// TextBox.
        /// </summary>
        public static readonly XNamespace XAML_NAMESPACE = "http://schemas.microsoft.com/winfx/2006/xaml";
        public static readonly XNamespace XAML_NAMESPACE_PRESENTATION = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        #endregion//WPF NAMESPACE

        #region RESOURCE KEYS CONSTANTS

        /// <summary>
        /// The name of the capture group in the resource pattern below; callers read the matched
        /// key through Groups[XAML_RES_KEY_GROUP].
        /// </summary>
        public static readonly string XAML_RES_KEY_GROUP = "Key";

        /// <summary>
        /// Built from the group name above; it must stay below that field, or the group name is
        /// null when this field is formatted. The leading greedy (.*) means that if a string has
        /// several "ResourceKey=" parts, the last one is captured. The key stops at the first
        /// character that is not a word character. For example, "{StaticResource
        /// ResourceKey=HeaderStyle}" gives Key "HeaderStyle", and "ResourceKey=}" gives an empty
        /// Key.
        /// </summary>
        public static readonly string XAML_RES_STRING_KEY = String.Format(@"(.*)(ResourceKey=\s*(?<{0}>\w*))", XAML_RES_KEY_GROUP);

        /// <summary>
        /// A single compiled instance shared by all callers, so the pattern is parsed once per
        /// process and not on each match.
        /// </summary>
        public static readonly Regex XAML_RES_REGEX_KEY = new Regex(XAML_RES_STRING_KEY, RegexOptions.Compiled);

        #endregion//RESOURCE KEYS CONSTANTS

        #region ELEMENT NAME CONSTANTS

        /// <summary>
        /// The three capture-group names used by the element-name pattern below; callers look up
        /// Groups by these strings.
        /// </summary>
        public static readonly string XAML_GROUP_NAME = "name";
        public static readonly string XAML_GROUP_PARENT = "parent";
        public static readonly string XAML_GROUP_POSITION = "position";

        /// <summary>
        /// The name alternative tries first for the longest run of word characters that is followed
        /// by an underscore, and \w itself includes '_'. So "My_Item_Parent(Root)_Position(2)"
        /// gives name "My_Item", parent "Root" and position "2". A name with no underscore falls to
        /// \S+. Note that "A_B" gives name "A", because the "_B" part matches neither optional
        /// suffix.
        /// </summary>
        public static readonly string XAML_STRING_SECTION_NAME = String.Format(@"(?<{0}>\w+(?=_)|(\S+))(_{1}\((?<{2}>\w*)\))?(_{3}\((?<{4}>\w*))?",
            XAML_GROUP_NAME, "Parent", XAML_GROUP_PARENT, "Position", XAML_GROUP_POSITION);

        /// <summary> Регулярное выражение, разбирающее имя xml-элемента на составляющие: имя элемента, путь к родительскому элементу и позиция в иерархии.
        /// </summary>
        public static readonly Regex XAML_NAME_REGEX = new Regex(XAML_STRING_SECTION_NAME, RegexOptions.Compiled);

        #endregion//ELEMENT NAME CONSTANTS

        #region ATTRIBUTE NAME CONSTANTS

        /// <summary>
        /// The name of the "use" attribute; the two strings below are the values compared against
        /// it.
        /// </summary>
        public static readonly string XAML_USE = "use";
        public static readonly string XAML_USE_ALWAYS = "always";
        public static readonly string XAML_USE_REQUIRED = "required";

        public static readonly string XAML_POSITION = "position";

        /// <summary>
        /// Attribute names for engine-specific settings on form elements. The attribute names are
        /// compared as local names only, so these are plain strings rather than XNames.
        /// </summary>
        public static readonly string XAML_ATTRIBUTE_POS = "Position";
        public static readonly string XAML_MAKEPATH = "MakePath";
        public static readonly string XAML_ISLOADEDDATA = "IsLoadedData";
        public static readonly string XAML_VIEWMODE = "ViewMode";
        public static readonly string XAML_MODE = "Mode";
        public static readonly string XAML_STATICMODE = "StaticMode";
        public static readonly string XAML_LOADRULE = "LoadRule";

        public static readonly string XAML_PATTERN = "pattern";

        public static readonly string XAML_TO_REMOVE = "ToRemove";
        #endregion//ATTRIBUTE NAME CONSTANTS

        #region EX-XML NAMESPACE

        /// <summary>
        /// Two clr-namespace mappings for engine types. XAML_EX_MAP is used only for AttributeMap
        /// and ElementMap; every other Ex element name below is built on XAML_EX_NAMESPACE.
        /// </summary>
        public static readonly XNamespace XAML_EX_NAMESPACE = @"clr-namespace:LANBEREL.WpfFormEngine.ExecutionForms;assembly=LANBEREL.WpfFormEngine";
        public static readonly XNamespace XAML_EX_MAP = @"clr-namespace:LANBEREL.WpfFormEngine.FormControllers;assembly=LANBEREL.WpfFormEngine";

        /// <summary>
        /// Each interaction or action kind has two namespaces, one in clr-namespace form and one in
        /// URI form. They are distinct XNamespace values, so an XName built on one is never equal
        /// to one built on the other, and a check that must accept both has to test each.
        /// </summary>
        public static readonly XNamespace XAML_INTERACTION_NAMESPACE1 = XNamespace.Get("clr-namespace:System.Windows.Interactivity;assembly=System.Windows.Interactivity");
        public static readonly XNamespace XAML_INTERACTION_NAMESPACE2 = XNamespace.Get("http://www.lorvitec.ru/xaml/interactivity");

        /// <summary>
        /// A dotted property-element name. XName allows dots in a local name, so this is compared
        /// as one whole name.
        /// </summary>
        public static readonly string XAML_NAME_INTERACTION_TRIGGERS = "Interaction.Triggers";

        public static readonly XNamespace XAML_INTERACTION_ACTIONS_NAMESPACE1 = XNamespace.Get("clr-namespace:LANBEREL.Utility.WPF.Actions;assembly=LANBEREL.Utility.UI");
        public static readonly XNamespace XAML_INTERACTION_ACTIONS_NAMESPACE2 = XNamespace.Get("http://www.lorvitec.ru/wpf/actions");

        #endregion//EX-XML NAMESPACE

        #region EX-ELEMENT ATTRIBUTE CONSTANTS

        /// <summary>
        /// Attribute names read from Ex elements, such as KeyValue and Value. The same "Value"
        /// string is the one DefaultDictionary.GetValue passes when it reads an item.
        /// </summary>
        public static readonly string XAML_EX_ATR_KEYVALUE = "KeyValue";
        public static readonly string XAML_EX_ATR_GROUPNAME = "GroupName";
        public static readonly string XAML_EX_ATR_DATEVALUE = "DateValue";
        public static readonly string XAML_EX_ATR_NODENAME = "NodeName";
        public static readonly string XAML_EX_ATR_VALUE = "Value";
        public static readonly string XAML_EX_ATR_ROUTE = "Route";

        #endregion//EX-ELEMENT ATTRIBUTE CONSTANTS

        #region EX-ELEMENT CONSTANTS NAME

        public static readonly string XAML_NAME_EX_GRID = "ExGrid";
        public static readonly string XAML_NAME_EX_TEXTBOX = "ExTextBox";
        public static readonly string XAML_NAME_EX_TEXTBOXBASE64 = "ExTextBoxBase64";
        public static readonly string XAML_NAME_EX_TEXTBOXADDER = "ExTextBoxAdder";
        public static readonly string XAML_NAME_EX_WATERTEXTBOX = "ExWaterTextBox";
        public static readonly string XAML_NAME_EX_TEXTBLOCK = "ExTextBlock";
        public static readonly string XAML_NAME_EX_DYNAMICGRID = "ExDynamicGrid";
        public static readonly string XAML_NAME_EX_RADIOBUTTON = "ExRadioButton";
        public static readonly string XAML_NAME_EX_SIMPLE_CHECKBOX = "ExSimpleCheckBox";
        public static readonly string XAML_NAME_EX_CHECKBOX = "ExCheckBox";
        public static readonly string XAML_NAME_EX_DICTIONARY = "ExDictionary";
        public static readonly string XAML_NAME_EX_TABCONTROL = "ExTabControl";
        /// <summary>
        /// A dotted property-element local name, compared as a whole in the XName below, like the
        /// other "Type.Property" entries.
        /// </summary>
        public static readonly string XAML_NAME_EX_PROCESSING_INSTRUCTIONS = "ProcessingInstructions.Instructions";
        public static readonly string XAML_NAME_EX_TAB = "ExTab";
        public static readonly string XAML_NAME_EX_SECTION = "ExSection";
        public static readonly string XAML_NAME_EX_LABEL = "ExLabel";
        public static readonly string XAML_NAME_EX_CHOICE = "ExChoice";
        public static readonly string XAML_NAME_EX_GROUP = "ExGroup";
        public static readonly string XAML_NAME_EX_DATEPICKER = "ExDatePicker";

        public static readonly string XAML_NAME_EX_XMLGROUP = "XmlGroup";

        public static readonly string XAML_NAME_EX_ATTRIBUTEMAP = "AttributeMap";
        public static readonly string XAML_NAME_EX_ELEMENTMAP = "ElementMap";

        /// <summary>
        /// A dotted attached-member local name; joined with XAML_EX_NAMESPACE at the
        /// XAML_EX_XSDEXCHANGEINFO field.
        /// </summary>
        public static readonly string XAML_NAME_EX_XSDEXCHANGEINFO = "XSDExchangeInfo.Required";

        public static readonly string XAML_NAME_SELECTINGEXSECTION = "SelectingExSection";
        public static readonly string XAML_NAME_SELECTINGWORKERSECTION = "SelectingWorkerSection";
        public static readonly string XAML_NAME_SECTIONTABCONTROL = "SectionTabControl";

        public static readonly string XAML_NAME_EX_DYNAMICDICTIONARY = "ExDynamicDictionary";
        /// <summary>
        /// Taken from typeof(...).Name, which is the simple class name without its namespace.
        /// Renaming ViewModelHost changes this string and the XName built from it with no other
        /// edit.
        /// </summary>
        public static readonly string XAML_NAME_VIEWMODELHOST = typeof(global::LANBEREL.WpfFormEngine.ExecutionForms.ViewModelHost).Name;

        /// <summary>
        /// An attached-member name; joined with XAML_EX_NAMESPACE into an XName at
        /// XAML_XSDEXCHANGEINFO_ISNOTUSEENUMERATIONFROMXSD.
        /// </summary>
        public static readonly string XAML_ATTR_DONTENUMERATION = "XSDExchangeInfo.IsNotUseEnumerationFromXSD";
        #endregion//EX-ELEMENT CONSTANTS NAME

        #region EX-ELEMENT NAME

        /// <summary>
        /// XNamespace + string gives an XName, and XName equality checks both parts. So an element
        /// whose local name is ExGrid but whose namespace is different is not equal to this value.
        /// </summary>
        public static readonly XName XAML_EX_GRID = XAML_EX_NAMESPACE + XAML_NAME_EX_GRID;
        public static readonly XName XAML_EX_TEXTBOX = XAML_EX_NAMESPACE + XAML_NAME_EX_TEXTBOX;
        public static readonly XName XAML_EX_TEXTBOXBASE64 = XAML_EX_NAMESPACE + XAML_NAME_EX_TEXTBOXBASE64;
        public static readonly XName XAML_EX_TEXTBOXADDER = XAML_EX_NAMESPACE + XAML_NAME_EX_TEXTBOXADDER;
        public static readonly XName XAML_EX_WATERTEXTBOX = XAML_EX_NAMESPACE + XAML_NAME_EX_WATERTEXTBOX;
        public static readonly XName XAML_EX_TEXTBLOCK = XAML_EX_NAMESPACE + XAML_NAME_EX_TEXTBLOCK;
        public static readonly XName XAML_EX_DYNAMICGRID = XAML_EX_NAMESPACE + XAML_NAME_EX_DYNAMICGRID;
        public static readonly XName XAML_EX_RADIOBUTTON = XAML_EX_NAMESPACE + XAML_NAME_EX_RADIOBUTTON;
        public static readonly XName XAML_EX_SIMPLE_CHECKBOX = XAML_EX_NAMESPACE + XAML_NAME_EX_SIMPLE_CHECKBOX;
        public static readonly XName XAML_EX_CHECKBOX = XAML_EX_NAMESPACE + XAML_NAME_EX_CHECKBOX;
        public static readonly XName XAML_EX_DICTIONARY = XAML_EX_NAMESPACE + XAML_NAME_EX_DICTIONARY;
        public static readonly XName XAML_EX_TABCONTROL = XAML_EX_NAMESPACE + XAML_NAME_EX_TABCONTROL;
        public static readonly XName XAML_EX_PROCESSING_INSTRUCTIONS = XAML_EX_NAMESPACE + XAML_NAME_EX_PROCESSING_INSTRUCTIONS;
        public static readonly XName XAML_EX_TAB = XAML_EX_NAMESPACE + XAML_NAME_EX_TAB;
        public static readonly XName XAML_EX_SECTION = XAML_EX_NAMESPACE + XAML_NAME_EX_SECTION;
        public static readonly XName XAML_EX_LABEL = XAML_EX_NAMESPACE + XAML_NAME_EX_LABEL;
        public static readonly XName XAML_EX_CHOICE = XAML_EX_NAMESPACE + XAML_NAME_EX_CHOICE;
        public static readonly XName XAML_EX_GROUP = XAML_EX_NAMESPACE + XAML_NAME_EX_GROUP;
        public static readonly XName XAML_EX_DATEPICKER = XAML_EX_NAMESPACE + XAML_NAME_EX_DATEPICKER;

        public static readonly XName XAML_EX_XMLGROUP = XAML_EX_NAMESPACE + XAML_NAME_EX_XMLGROUP;

        /// <summary>
        /// These two are built on the map namespace, not XAML_EX_NAMESPACE. An AttributeMap element
        /// declared under the executions namespace would not match.
        /// </summary>
        public static readonly XName XAML_EX_ATTRIBUTEMAP = XAML_EX_MAP + XAML_NAME_EX_ATTRIBUTEMAP;
        public static readonly XName XAML_EX_ELEMENTMAP = XAML_EX_MAP + XAML_NAME_EX_ELEMENTMAP;

        public static readonly XName XAML_EX_XSDEXCHANGEINFO = XAML_EX_NAMESPACE + XAML_NAME_EX_XSDEXCHANGEINFO;

        public static readonly XName XAML_SELECTINGEXSECTION = XAML_EX_NAMESPACE + XAML_NAME_SELECTINGEXSECTION;
        public static readonly XName XAML_SELECTINGWORKERSECTION = XAML_EX_NAMESPACE + XAML_NAME_SELECTINGWORKERSECTION;
        public static readonly XName XAML_SECTIONTABCONTROL = XAML_EX_NAMESPACE + XAML_NAME_SECTIONTABCONTROL;

        public static readonly XName XAML_EX_DYNAMICDICTIONARY = XAML_EX_NAMESPACE + XAML_NAME_EX_DYNAMICDICTIONARY;

        public static readonly XName XAML_VIEWMODELHOST = XAML_EX_NAMESPACE + XAML_NAME_VIEWMODELHOST;
        public static readonly XName XAML_XSDEXCHANGEINFO_ISNOTUSEENUMERATIONFROMXSD = XAML_EX_NAMESPACE + XAML_ATTR_DONTENUMERATION;

        #endregion//EX-ELEMENT NAME

        #region EX-ELEMENT Property NAME

        /// <summary>
        /// Each suffix starts with a dot, so joining it to an element name builds a
        /// property-element name. For example, "ExDynamicGrid" + ".RowTemplate" gives
        /// "ExDynamicGrid.RowTemplate". The two AttachedValue suffixes have the same text.
        /// </summary>
        public static readonly string XAML_EX_DYNAMICGRID_ROWTEMPLATE = ".RowTemplate";
        public static readonly string XAML_EX_RADIOBUTTON_ATTACHEDVALUE = ".AttachedValue";
        public static readonly string XAML_EX_CHECKBOX_ATTACHEDVALUE = ".AttachedValue";
        public static readonly string XAML_EX_DYNAMIC_TEMPLATEELEMENTS = ".TemplateElements";
        public static readonly string XAML_EX_POPUPPANEL_CONTENT = ".PopupContent";


        /// <summary>
        /// Suffixes of the same dotted form as those above.
        /// </summary>
        public static readonly string XAML_EX_LOAD_MAPPING = ".Mapping";
        public static readonly string XAML_EX_TEMPLATE = ".Template";
        public static readonly string XAML_EX_FUNCTION = ".Function";
        #endregion// EX-ELEMENT Property NAME

        #region WPF CONSTANTS NAME

        /// <summary>
        /// Local names of standard WPF elements. The XNames built from them are in the WPF NAMES
        /// region.
        /// </summary>
        public static readonly string XAML_NAME_CONTENTCONTROL = "ContentControl";
        public static readonly string XAML_NAME_LABEL = "Label";
        public static readonly string XAML_NAME_TEXTBLOCK = "TextBlock";
        public static readonly string XAML_NAME_TEXTBOX = "TextBox";
        public static readonly string XAML_NAME_COMBOBOX = "ComboBox";
        public static readonly string XAML_NAME_GRID = "Grid";
        public static readonly string XAML_NAME_ARRAY = "Array";
        public static readonly string XAML_NAME_STYLE = "Style";
        public static readonly string XAML_NAME_TRIGGER = "Trigger";
        public static readonly string XAML_NAME_STACKPANEL = "StackPanel";
        public static readonly string XAML_NAME_MULTIBINDING = "MultiBinding";

        #endregion//WPF CONSTANTS NAME

        // ПСП3
        #region WPF NAMES

        public static readonly XName XAML_COMBOBOX = XAML_NAMESPACE_PRESENTATION + XAML_NAME_COMBOBOX;
        public static readonly XName XAML_LABEL = XAML_NAMESPACE_PRESENTATION + XAML_NAME_LABEL;
        public static readonly XName XAML_TEXTBOX = XAML_NAMESPACE_PRESENTATION + XAML_NAME_TEXTBOX;
        public static readonly XName XAML_GRID = XAML_NAMESPACE_PRESENTATION + XAML_NAME_GRID;
        public static readonly XName XAML_CONTENTCONTROL = XAML_NAMESPACE_PRESENTATION + XAML_NAME_CONTENTCONTROL;
        /// <summary>
        /// Built on the x: namespace rather than the presentation namespace, because Array is an x:
        /// language element. All its neighbours use the presentation namespace.
        /// </summary>
        public static readonly XName XAML_ARRAY = XAML_NAMESPACE + XAML_NAME_ARRAY;
        public static readonly XName XAML_STYLE = XAML_NAMESPACE_PRESENTATION + XAML_NAME_STYLE;
        public static readonly XName XAML_TRIGGER = XAML_NAMESPACE_PRESENTATION + XAML_NAME_TRIGGER;
        public static readonly XName XAML_TEXTBLOCK = XAML_NAMESPACE_PRESENTATION + XAML_NAME_TEXTBLOCK;
        public static readonly XName XAML_STACKPANEL = XAML_NAMESPACE_PRESENTATION + XAML_NAME_STACKPANEL;
        public static readonly XName XAML_MULTIBINDING = XAML_NAMESPACE_PRESENTATION + XAML_NAME_MULTIBINDING;


        #endregion//WPF NAMES

        #region WPF ATTRIBUTE NAMES

        /// <summary>
        /// The same text as XAML_RES_KEY_GROUP, but used differently: joined with the x: namespace
        /// it forms the XName of the x:Key attribute.
        /// </summary>
        public static readonly string XAML_NAME_KEY = "Key";
        public static readonly XName XAML_ATR_KEY = XAML_NAMESPACE + XAML_NAME_KEY;
        public static readonly string XAML_ATR_TAG = "Tag";
        public static readonly string XAML_ATR_VISIBILITY = "Visibility";
        public static readonly string XAML_ATR_CONTENT = "Content";
        public static readonly string XAML_ATR_TEXT = "Text";
        public static readonly string XAML_ATR_ISEDITABLE = "IsEditable";
        public static readonly string XAML_ATR_SELECTEDINDEX = "SelectedIndex";
        public static readonly string XAML_ATR_WIDTH = "Width";
        public static readonly string XAML_ATR_HEIGHT = "Height";
        public static readonly string XAML_ATR_HORIZONTALALIGMENT = "HorizontalAlignment";
        public static readonly string XAML_ATR_VERTICALALALIGMENT = "VerticalAlignment";
        public static readonly string XAML_ATR_NAME = "Name";
        public static readonly string XAML_ATR_ISCHEKED = "IsChecked";
        public static readonly string XAML_ATR_TEXTWRAPPING = "TextWrapping";
        public static readonly string XAML_ATR_VERTICALSCROLLBARVISIBILITY = "VerticalScrollBarVisibility";
        public static readonly string XAML_ATR_HORIZONTALSCROLLBARVISIBILITY = "HorizontalScrollBarVisibility";
        public static readonly string XAML_ATR_TEXTALIGNMENT = "TextAlignment";
        public static readonly string XAML_ATR_MAXLENGHT = "MaxLength";
        public static readonly string XAML_ATR_HORIZONTALCONTENTALIGNMENT = "HorizontalContentAlignment";
        public static readonly string XAML_ATR_ACCEPTRETURN = "AcceptsReturn";
        public static readonly string XAML_ATR_ISSELECTED = "IsSelected";
        public static readonly string XAML_ATR_ATTACHEDVALUE = "AttachedValue";
        public static readonly string XAML_ATR_TIMEFORMATPATTERN = "TimeFormatPattern";
        public static readonly string XAML_ATR_DATE = "Date";
        public static readonly string XAML_ATR_DEFAULTVALUE = "DefaultValue";

        #endregion//WPF ATTRIBUTE NAMES

        #region CONSTANTS

        public static readonly char XAML_SPLITER = '/';
        public static readonly string XAML_ATTRIBUTE_INDICATOR = "@";
        /// <summary>
        /// A dotted suffix such as the one in "Grid.Resources"; joining it to an element's local
        /// name gives that element's resources property-element name.
        /// </summary>
        public static readonly string XAML_RES_INDICATOR = ".Resources";
        /// <summary>
        /// A prefix for attached Grid properties; for example "Grid." + XAML_POS_ROW gives
        /// "Grid.Row".
        /// </summary>
        public static readonly string XAML_GRID_PROPERTY = "Grid.";
        /// <summary>
        /// The WPF star value for row and column sizes, which takes up the remaining space.
        /// </summary>
        public static readonly string XAML_SIZE_ALL = "*";

        /// <summary>
        /// The text of a control part name, kept as a plain string.
        /// </summary>
        public static readonly string XAML_EX_NAME_PART_KEY = "PART_Key";

        #endregion//CONSTANTS

        #region CONSTANTS VALUE

        /// <summary>
        /// Attribute values as they appear in markup. They are strings, so any comparison with them
        /// is by exact text, case included.
        /// </summary>
        public static readonly string XAML_VISIBILITY_COLLAPSED = "Collapsed";
        public static readonly string XAML_VISIBILITY_VISIBLE = "Visible";
        public static readonly string XAML_ALIGMENT_CENTER = "Center";
        public static readonly string XAML_ALIGMENT_STRECH = "Stretch";
        public static readonly string XAML_VALUE_TRUE = "True";
        public static readonly string XAML_VALUE_FALSE = "False";
        /// <summary>
        /// Markup-extension text for a null value, written into attributes as it stands, braces
        /// included.
        /// </summary>
        public static readonly string XAML_VALUE_NULL = "{x:Null}";

        /// <summary>
        /// Grid attached-property suffixes; each is joined after XAML_GRID_PROPERTY, giving
        /// "Grid.Row", "Grid.ColumnSpan" and so on.
        /// </summary>
        public static readonly string XAML_POS_ROW = "Row";
        public static readonly string XAML_POS_COLUMN = "Column";
        public static readonly string XAML_POS_ROWSPAN = "RowSpan";
        public static readonly string XAML_POS_COLUMNSPAN = "ColumnSpan";

        /// <summary>
        /// Element names for grid row definitions: the plural one is the property part, and the
        /// singular one names each child.
        /// </summary>
        public static readonly string XAML_POS_ROWDEFINITIONS = "RowDefinitions";
        public static readonly string XAML_POS_ROWDEFINITION = "RowDefinition";

        #endregion//CONSTANTS VALUE
    }
}
