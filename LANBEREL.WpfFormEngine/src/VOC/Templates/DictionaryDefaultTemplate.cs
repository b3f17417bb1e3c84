/*
 * Shows one leaf dictionary entry as a list row: its key, label and note live in dependency
 * properties and are copied into named template parts. Values can be set or read by enum member,
 * or by a name string that the converter maps to a member before the same switch runs. The
 * property setters fill a part at once when it exists, and OnApplyTemplate copies anything set
 * earlier, so the parts end up filled whichever happens first. Level sets the indent, and
 * SetVisibility lets a content manager show or hide the row.
 */
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Reflection;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    /// <summary>
    /// List row for a leaf entry, showing its key as a radio button, its label and an optional
    /// note.
    /// </summary>
    public class DictionaryDefaultTemplate : ListBoxItem, IDictionaryItem<DefaultDicEnum>, IDictionaryValue, IDisposable
    {
        #region Fields
        
        private Grid PART_Host;
        private RadioButton PART_Key;
        private TextBlock PART_Spec;
        private TextBlock PART_Note;

        /// <summary>
        /// Created in the constructor, so the by-name accessors can rely on it being set; it turns
        /// a value name into a DefaultDicEnum member.
        /// </summary>
        private IStringToEnumConverter<DefaultDicEnum> _converter;

        #endregion

        #region Dependency properties

        /// <summary>
        /// The four string properties default to String.Empty, so a note that was never set
        /// collapses its text block when LoadDepency runs.
        /// </summary>
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key", typeof(string), typeof(DictionaryDefaultTemplate), new UIPropertyMetadata(String.Empty));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(DictionaryDefaultTemplate), new UIPropertyMetadata(String.Empty));

        public static readonly DependencyProperty SpecificationProperty =
            DependencyProperty.Register("Specification", typeof(string), typeof(DictionaryDefaultTemplate), new UIPropertyMetadata(String.Empty));

        public static readonly DependencyProperty NoteProperty =
            DependencyProperty.Register("Note", typeof(string), typeof(DictionaryDefaultTemplate), new UIPropertyMetadata(String.Empty));

        public static readonly DependencyProperty LevelProperty =
            DependencyProperty.Register("Level", typeof(Int32), typeof(DictionaryDefaultTemplate), new UIPropertyMetadata(0));

        #endregion

        #region Constructor
        static DictionaryDefaultTemplate()
        {
            // Makes WPF look up the style keyed by this type, and that style's template must
            // provide the four PART_ elements that OnApplyTemplate requires.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DictionaryDefaultTemplate), new FrameworkPropertyMetadata(typeof(DictionaryDefaultTemplate)));
        }

        public DictionaryDefaultTemplate()
        {
            _converter = new DicConverterFromAttribute<DefaultDicEnum>();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // All four parts are required; a template that lacks any of them throws here instead
            // of showing a partial row.
            PART_Host = this.GetTemplateChild("PART_Host") as Grid;
            PART_Key = this.GetTemplateChild("PART_Key") as RadioButton;
            PART_Spec = this.GetTemplateChild("PART_Spec") as TextBlock;
            PART_Note = this.GetTemplateChild("PART_Note") as TextBlock;

            if (PART_Host == null || PART_Key == null || PART_Spec == null || PART_Note == null)
                throw new Exception("Ошибка в шаблоне для элемента DictionaryDefaultTemplate");

            // Values set before the template was applied only reached the dependency properties,
            // so they are pushed into the parts now.
            LoadDepency();
        }

        #endregion

        #region Private method

        /// <summary>
        /// Value has no part of its own, so only the three shown values are copied here.
        /// </summary>
        private void LoadDepency()
        {
            SetKey(Key);
            SetSpecification(Specification);
            SetNote(Note);
        }

        private void SetKey(string value)
        {
            // The parts stay null until the template is applied; a value set before then is only
            // stored in the dependency property and reaches the part through LoadDepency.
            if (PART_Key != null)
                PART_Key.Content = value;
        }
        private void SetSpecification(string value)
        {
            if (PART_Spec != null)
                PART_Spec.Text = value;
        }
        private void SetNote(string value)
        {
            if (PART_Note != null)
            {
                // An empty or null note collapses its text block, so no blank line takes up space.
                if (value == null || value == string.Empty)
                {
                    PART_Note.Visibility = Visibility.Collapsed;
                }
                else
                {
                    PART_Note.Visibility = Visibility.Visible;
                    PART_Note.Text = value;
                }
            }
        }

        #endregion

        #region Properies

        /// <summary>
        /// These setters write the dependency property and then the part. A value that arrives only
        /// through the dependency property, such as from a binding or a direct
        /// SetValue(KeyProperty, ...), reaches the part only the next time the template is applied;
        /// Level's margin follows the same rule.
        /// </summary>
        public string Key
        {
            get { return (string)GetValue(KeyProperty); }
            set 
            {
                SetValue(KeyProperty, value); SetKey(value); 
            }
        }

        /// <summary>
        /// Stored and returned by GetValue but never shown in the row.
        /// </summary>
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        public string Specification
        {
            get { return (string)GetValue(SpecificationProperty); }
            set { SetValue(SpecificationProperty, value); SetSpecification(value); }
        }
        public string Note
        {
            get { return (string)GetValue(NoteProperty); }
            set { SetValue(NoteProperty, value); SetNote(value); }
        }
        public int Level
        {
            get { return (int)GetValue(LevelProperty); }
            // Indent is 10 units per nesting level: level 2 gives a left margin of 20.
            set { SetValue(LevelProperty, value); this.Margin = new Thickness(10 * value, 0, 0, 0); }
        }

        #endregion

        #region Public method

        /// <summary>
        /// Converts the name, then uses the same switch as GetValue; a name that maps to
        /// DefaultDicEnum.Note returns the current Note text.
        /// </summary>
        public object GetValueByName(string valueName)
        {
            var value = _converter.Convert(valueName);
            return GetValue(value);
        }

        /// <summary>
        /// Only Key, Specification, Note and Value have cases; any other member, such as one for
        /// the level, returns null.
        /// </summary>
        public object GetValue(DefaultDicEnum valueParam)
        {
            switch (valueParam)
            {
                case DefaultDicEnum.Key: return Key;
                case DefaultDicEnum.Specification: return Specification;
                case DefaultDicEnum.Note: return Note;
                case DefaultDicEnum.Value: return Value;

                default: return null;
            }
        }

        /// <summary>
        /// The name is converted first, so the same rules as SetValue apply, including the
        /// exception on a null value.
        /// </summary>
        public void SetValueByName(string valueName, object value)
        {
            var key = _converter.Convert(valueName);
            SetValue(key, value);
        }

        public void SetValue(DefaultDicEnum valueParam, object value)
        {
            switch (valueParam)
            {
                // Throws NullReferenceException when value is null; enum members not listed here
                // are ignored.
                case DefaultDicEnum.Key: Key = value.ToString(); break;
                case DefaultDicEnum.Specification: Specification = value.ToString(); break;
                case DefaultDicEnum.Note: Note = value.ToString(); break;
                case DefaultDicEnum.Value: Value = value.ToString(); break;
            }
        }

        #endregion

        #region IDictionaryValue Members

        /// <summary>
        /// This is the value that key lookups read; for a leaf row it is just Key, while a group
        /// returns null.
        /// </summary>
        public string KeyValue
        {
            get { return Key; }
        }

        /// <summary>
        /// Only this row changes; a leaf has no child items to cascade to, whereas a group also
        /// collapses its content.
        /// </summary>
        public void SetVisibility(Visibility vis)
        {
            this.Visibility = vis;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Has no body, so disposing leaves the row's values and parts in place.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
