/*
 * A WPF list item that shows one entry of a multi-level dictionary: a key radio button, a
 * specification link, an optional note and an expand toggle. Expanding goes through SetExpand to
 * ShowContent. On the first show, the content manager builds child items from Contents one level
 * deeper; later shows and hides only toggle those items. The Show and Close routed events bubble
 * to the list. The first Loaded binds selection to the radio, copies the current property values
 * into the parts and applies IsExpand. GetValueByName and SetValueByName reach the same properties
 * by names converted to MultiLevelDicEnum.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using LANBEREL.Repository;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    public partial class DictionaryMultylevalTemplate : ListBoxItem, IMultiLevelWithContent<XElement>, IDictionaryItem<MultiLevelDicEnum>
    {
        /// <summary>
        /// Raised after child items have been loaded, provided the control is already loaded.
        /// </summary>
        public static readonly RoutedEvent ShowEvent = EventManager.RegisterRoutedEvent(
    "Show",
    RoutingStrategy.Bubble,
    typeof(RoutedEventHandler),
    typeof(DictionaryMultylevalTemplate));

        /// <summary>
        /// Raised on every collapse, even when no child items were ever loaded.
        /// </summary>
        public static readonly RoutedEvent CloseEvent = EventManager.RegisterRoutedEvent(
            "Close",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(DictionaryMultylevalTemplate));

        public event RoutedEventHandler Show
        {
            add { AddHandler(ShowEvent, value); }
            remove { RemoveHandler(ShowEvent, value); }
        }

        public event RoutedEventHandler Close
        {
            add { AddHandler(CloseEvent, value); }
            remove { RemoveHandler(CloseEvent, value); }
        }

        private void RaiseShow()
        {
            RoutedEventArgs args = new RoutedEventArgs(ShowEvent, this);
            RaiseEvent(args);
        }

        private void RaiseClose()
        {
            RoutedEventArgs args = new RoutedEventArgs(CloseEvent, this);
            RaiseEvent(args);
        }

        private IStringToEnumConverter<MultiLevelDicEnum> _converter;
        private IDictionaryContentManager<XElement> _contentMng;
        /// <summary>
        /// Backing value for IsExpand, also updated when the user toggles PART_Expand.
        /// </summary>
        private Boolean _IsExpand;

        /// <summary>
        /// Set after the first load attempt, whether or not the content manager threw.
        /// </summary>
        private Boolean _IsLoadedItems;

        /// <summary>
        /// XML from which child items are built; it needs to be set before the first expand or
        /// LoadedContent read.
        /// </summary>
        public XElement Contents;
        /// <summary>
        /// Reading this loads child items on first access, which also expands the item.
        /// </summary>
        public IEnumerable<IDictionaryValue> LoadedContent
        {
            get { return GetLoadedContent(); }
        }

        public DictionaryMultylevalTemplate()
        {
            // Load failures are reported through this request rather than thrown to the caller.
            ErrorRequest = new Utility.Interactions.UserDialogRequest();
            InitializeComponent();
            _converter = new DicConverterFromAttribute<MultiLevelDicEnum>();
            _contentMng = new DictionaryContentManager();
            this.Loaded += new RoutedEventHandler(DictionaryDefaultTemplate_Loaded);
            this.LostFocus += new RoutedEventHandler(DictionaryMultylevalTemplate_LostFocus);
            this.MouseDown += new MouseButtonEventHandler(DictionaryMultylevalTemplate_Selected);
        }



        public Utility.Interactions.UserDialogRequest ErrorRequest { get; protected set; }

        private bool _isLoaded = false;
        private void DictionaryDefaultTemplate_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the element re-enters the visual tree; the flag keeps
            // binding and setup to the first time.
            if (_isLoaded)
                return;
            RadioBinding();
            LoadDepency();
            SetExpand(IsExpand);
            _isLoaded = true;
        }

        private void RadioBinding()
        {
            //исправлена проблема, при которой ранний доступ к раджио баттону
            //всегда вентилировал IsChecked = false и разрывал привязку 
            Binding binding = new Binding();
            binding.Source = PART_Key;
            binding.Path = new PropertyPath("IsChecked");
            binding.Mode = BindingMode.TwoWay;
            // The TwoWay binding makes ListBoxItem selection and the radio's check state follow
            // each other.
            SetBinding(IsSelectedProperty, binding);
        }

        private void LoadDepency()
        {
            // XAML and bindings set dependency properties without going through the CLR setters
            // that update the parts, so current values are pushed into the parts here.
            SetKey(Key);
            SetSpecification(Specification);
            SetNote(Note);
        }


        private void PART_Expand_Check(object sender, RoutedEventArgs e)
        {
            // IsChecked is bool?; the cast throws if the toggle is ever in the indeterminate
            // (null) state.
            _IsExpand = (Boolean)PART_Expand.IsChecked;
            SetExpand(_IsExpand);
        }

        private void SetExpand(Boolean expand)
        {
            // When the toggle differs, only its IsChecked is changed here. Content is shown or
            // hidden directly only when the toggle is absent or already matches.
            if (PART_Expand != null && PART_Expand.IsChecked != expand)
                PART_Expand.IsChecked = expand;
            else
                if (expand)
                    ShowContent();
                else
                    CloseContent();
        }

        private IEnumerable<IDictionaryValue> GetLoadedContent()
        {
            // A null IncludedItems means child items were never loaded.
            if (_contentMng.IncludedItems == null)
                LoadItems();
            return _contentMng.IncludedItems;
        }

        private void LoadItems()
        {
            try
            {
                // Child items are created with Level + 1, so a level-2 entry produces level-3
                // children.
                _contentMng.LoadItems(Contents, Level + 1);    
            }
            catch (Exception e)
            {
                ErrorRequest.Raise(e.Message);
            }
            _IsExpand = true;
            // Syncs the toggle and expansion state after loading, which matters when loading was
            // triggered through LoadedContent rather than the toggle.
            SetExpand(true);
            _IsLoadedItems = true;
            // No Show event is raised for loading that happens before the control is loaded.
            if (this.IsLoaded)
                RaiseShow();

        }

        private void ShowContent()
        {
            if (_contentMng.IncludedItems == null)
                LoadItems();
            else
                _contentMng.ShowItems();
        }

        private void CloseContent()
        {
            if (_contentMng.IncludedItems != null)
                _contentMng.HideItems();
            RaiseClose();
        }

        private void PART_Spec_Click(object sender, RoutedEventArgs e)
        {
            LinkClick();
        }

        private void LinkClick()
        {
            // Clicking the specification text flips the expand toggle.
            PART_Expand.IsChecked = !PART_Expand.IsChecked;
        }

        private void SetKey(String value)
        {
            PART_Key.Content = value;
        }

        private void SetSpecification(String value)
        {
            PART_Spec.Inlines.Clear();
            PART_Spec.Inlines.Add(value);
        }

        private void SetNote(String value)
        {
            // A null or empty note collapses the note element so it takes no space.
            if (value == null || value == String.Empty)
                PART_Note.Visibility = Visibility.Collapsed;
            else
            {
                PART_Note.Visibility = Visibility.Visible;
                PART_Note.Text = value;
            }

        }

        public static readonly DependencyProperty KeyProperty = DependencyProperty.Register("Key", typeof(string), typeof(DictionaryMultylevalTemplate), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(DictionaryMultylevalTemplate), new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty SpecificationProperty = DependencyProperty.Register("Specification", typeof(string), typeof(DictionaryMultylevalTemplate), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty NoteProperty = DependencyProperty.Register("Note", typeof(string), typeof(DictionaryMultylevalTemplate), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Level defaults to 0, meaning a top-level entry with no indent.
        /// </summary>
        public static readonly DependencyProperty LevelProperty = DependencyProperty.Register("Level", typeof(int), typeof(DictionaryMultylevalTemplate), new UIPropertyMetadata(0));


        /// <summary>Код</summary>
        public string Key
        {
            get { return (string)GetValue(KeyProperty); }
            set
            {
                SetValue(KeyProperty, value);
                SetKey(value);
            }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>Спецификация</summary>
        public string Specification
        {
            get { return (string)GetValue(SpecificationProperty); }
            set
            {
                SetValue(SpecificationProperty, value);
                SetSpecification(value);
            }
        }

        /// <summary>Примечание</summary>
        public string Note
        {
            get { return (string)GetValue(NoteProperty); }
            set
            {
                SetValue(NoteProperty, value);
                SetNote(value);
            }
        }

        /// <summary>Уровень</summary>
        public int Level
        {
            get { return (int)GetValue(LevelProperty); }
            set
            {
                SetValue(LevelProperty, value);
                // Indent grows 10 px per level, e.g. Level 3 gives a left margin of 30. It is
                // applied only through this setter, not when Level is set by XAML or a binding.
                Margin = new Thickness(10 * value, 0, 0, 0);
            }
        }


        private void DictionaryMultylevalTemplate_LostFocus(object sender, RoutedEventArgs e)
        {
            SetControlTextBrush();
        }

        private void DictionaryMultylevalTemplate_Selected(object sender, RoutedEventArgs e)
        {
            SetTextBrushByFocus();
        }

        private void SetControlTextBrush()
        {
            PART_Key.Foreground = SystemColors.ControlTextBrush;
            // The unfocused look keeps the specification blue; the focused look uses the system
            // highlight brush for both parts.
            PART_Spec.Foreground = Brushes.Blue;
        }

        private void SetHighlightTextBrush()
        {
            PART_Key.Foreground = SystemColors.HighlightTextBrush;
            PART_Spec.Foreground = SystemColors.HighlightTextBrush;
        }

        private void SetTextBrushByFocus()
        {
            if (IsFocused)
                SetHighlightTextBrush();
            else
                SetControlTextBrush();
            // A mouse press always checks the radio, and the two-way binding then selects the
            // item.
            PART_Key.IsChecked = true;
        }



        public object GetValueByName(string valueName)
        {
            MultiLevelDicEnum enumValue = _converter.Convert(valueName);
            return GetValue(enumValue);
        }

        /// <summary>
        /// This overload differs from DependencyObject.GetValue by parameter type; the property
        /// wrappers above still call the WPF version with a DependencyProperty. Enum values without
        /// a case return null.
        /// </summary>
        public object GetValue(MultiLevelDicEnum valueParam)
        {
            switch (valueParam)
            {
                case MultiLevelDicEnum.Key:
                    {
                        return Key;
                    }
                case MultiLevelDicEnum.Specification:
                    {
                        return Specification;
                    }
                case MultiLevelDicEnum.Note:
                    {
                        return Note;
                    }
                case MultiLevelDicEnum.Value:
                    {
                        return Value;
                    }
                case MultiLevelDicEnum.Content:
                    {
                        return Contents;
                    }
                default:
                    {
                        return null;
                    }
            }

        }

        public void SetValueByName(string valueName, object value)
        {
            MultiLevelDicEnum enumValue = _converter.Convert(valueName);
            SetValue(enumValue, value);
        }

        /// <summary>
        /// ToString throws NullReferenceException for a null value in the string cases, and the
        /// Content case throws InvalidCastException for anything that is not an XElement. Other
        /// enum values are ignored.
        /// </summary>
        public void SetValue(MultiLevelDicEnum valueParam, object value)
        {
            switch (valueParam)
            {
                case MultiLevelDicEnum.Key:
                    {
                        Key = value.ToString();
                        break;
                    }
                case MultiLevelDicEnum.Specification:
                    {
                        Specification = value.ToString();
                        break;
                    }
                case MultiLevelDicEnum.Note:
                    {
                        Note = value.ToString();
                        break;
                    }
                case MultiLevelDicEnum.Value:
                    {
                        Value = value.ToString();
                        break;
                    }
                case MultiLevelDicEnum.Content:
                    {
                        Contents = (XElement)value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

        }

        public string KeyValue
        {
            get { return Key; }
        }

        public void SetVisibility(Visibility vis)
        {
            // Collapsing also hides child items and raises Close before the item itself is hidden.
            if (vis == Visibility.Collapsed)
                SetExpand(false);
            Visibility = vis;

        }

        public XElement GetContent()
        {
            return Contents;
        }
        private IDictionaryFindItem _findItem;
        public bool ConteinsKey(String key)
        {
            // The finder is created on first use and reused until Dispose clears it; a later call
            // creates a new one.
            if (_findItem == null)
                _findItem = new DictionaryFindItem(this);
            return _findItem.ConteinsKey(key);
        }

        #region IGetOutXmlMultilevel Members


        public bool IsExpand
        {
            get
            {
                return _IsExpand;
            }
            set 
            {
                // Setting IsExpand runs the same path as the toggle, loading child items the first
                // time it becomes true.
                _IsExpand = value;
                SetExpand(value);
            }
        }

        public bool IsLoadedItems
        {
          get {return _IsLoadedItems; }
        }

        #endregion

        #region IDisposable


        public void Dispose()
        {
            // Drops the XML and the finder reference; event handlers and the content manager are
            // left as they are.
            Contents = null;
            _findItem = null;
        }

        #endregion
    }

}
