/*
 * A WPF control that shows one dictionary group as a header (section, specification link and note)
 * with an expand toggle, and builds its child items from its XML Content only on the first expand.
 * OnApplyTemplate fetches the template parts, copies the text properties into them, wires the
 * toggle and applies the stored expand state. Expanding and collapsing run through the toggle:
 * SetExpand changes IsChecked and returns, then the Checked/Unchecked handler calls SetExpand
 * again, which shows or hides the children held by a DictionaryContentManager. Changes are
 * announced up the element tree through the Show and Close routed events declared on
 * DictionaryMultylevalTemplate.
 */
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Reflection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    public class DictionaryGroupTemplate : Control, IMultiLevelWithContent<XElement>, IMultiLevelDictionary, IDictionaryValue, IDisposable, IDictionaryItem<GroupDicEnum>
    {
        #region Private

        /// <summary>
        /// Resolves the names passed to GetValueByName and SetValueByName into GroupDicEnum members
        /// through their StringValueAttribute text.
        /// </summary>
        private IStringToEnumConverter<GroupDicEnum> _converter;
        /// <summary>
        /// Holds this group's child items. While its IncludedItems is null, the children have never
        /// been loaded.
        /// </summary>
        private IDictionaryContentManager<XElement> _contentMng;
        /// <summary>
        /// Created on the first ConteinsKey call and reused after that.
        /// </summary>
        private IDictionaryFindItem _findItem;

        #endregion
        
        #region Properties

        /// <summary>
        /// None of the three properties has a change callback; this code copies their values into
        /// the template parts only in InitDependency.
        /// </summary>
        public static readonly DependencyProperty SectionProperty =
            DependencyProperty.Register("Section", typeof(string), typeof(DictionaryGroupTemplate), new UIPropertyMetadata(null));

        public static readonly DependencyProperty SpecificationProperty =
            DependencyProperty.Register("Specification", typeof(string), typeof(DictionaryGroupTemplate), new UIPropertyMetadata(null));

        public static readonly DependencyProperty NoteProperty =
            DependencyProperty.Register("Note", typeof(string), typeof(DictionaryGroupTemplate), new UIPropertyMetadata(null));

        #endregion

        /// <summary>
        /// Reading this property loads and expands the group if its children are not loaded yet.
        /// </summary>
        public IEnumerable<IDictionaryValue> LoadedContent{ get { return GetLoadedContent(); } }

        #region Components

        private ToggleButton PART_Expand;
        private Label PART_Content;
        private Label PART_Section;
        private Hyperlink PART_Spec;
        private TextBlock PART_Note;

        #endregion

        #region Public fields

        /// <summary>
        /// The group element this control was built from; its entries become child items on the
        /// first expand.
        /// </summary>
        public XElement Content;

        #endregion

        #region Private fields

        private bool _IsExpand;
        private bool _IsLoadedItems;

        #endregion

        #region Constructor

        /// <summary>
        /// Makes WPF look up the control template in the style keyed by this type.
        /// </summary>
        static DictionaryGroupTemplate()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DictionaryGroupTemplate), new FrameworkPropertyMetadata(typeof(DictionaryGroupTemplate)));
        }

        public DictionaryGroupTemplate()
        {
            _converter = new DicConverterFromAttribute<GroupDicEnum>();
            _contentMng = new DictionaryContentManager();

            this.Loaded += new RoutedEventHandler(DictionaryGroupTemplate_Loaded);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_Expand = this.GetTemplateChild("PART_Expand") as ToggleButton;
            PART_Content = this.GetTemplateChild("PART_Content") as Label;
            PART_Section = this.GetTemplateChild("PART_Section") as Label;
            PART_Spec = this.GetTemplateChild("PART_Spec") as Hyperlink;
            PART_Note = this.GetTemplateChild("PART_Note") as TextBlock;

            // Design mode is checked on a new DictionaryHost rather than on this control. In
            // design mode the parts are fetched but left unfilled and unwired.
            if (!DesignerProperties.GetIsInDesignMode(new DictionaryHost()))
            {
                InitDependency();
                // Events are wired before SetExpand so that any toggle change it makes reaches
                // PART_Expand_Checked and actually shows the content.
                InitEvents();
                SetExpand(_IsExpand);
            }
        }
        #endregion

        #region Apply Template

        public string Section
        {
            get { return (string)GetValue(SectionProperty); }
            set { SetValue(SectionProperty, value); }
        }


        public string Specification
        {
            get { return (string)GetValue(SpecificationProperty); }
            set { SetValue(SpecificationProperty, value); }
        }

        public string Note
        {
            get { return (string)GetValue(NoteProperty); }
            set { SetValue(NoteProperty, value);  }
        }

        private void DictionaryGroupTemplate_Loaded(object sender, RoutedEventArgs e) { }

        private void InitDependency()
        {
            // All three text parts must exist; if any one is missing, no text is copied and the
            // click on the specification link is not hooked.
            if (PART_Section != null && PART_Spec != null && PART_Note != null)
            {
                PART_Section.Content = Section;
                if (Specification != null)
                {
                    PART_Spec.Inlines.Clear();
                    PART_Spec.Inlines.Add(Specification);
                }
                // A null or empty note collapses the note block with zero margin, so it takes no
                // space.
                if (Note == null || Note == string.Empty)
                {
                    PART_Note.Text = null;
                    PART_Note.Margin = new Thickness(0);
                    PART_Note.Visibility = Visibility.Collapsed;
                }
                else
                    PART_Note.Text = Note;

                PART_Spec.Click += new RoutedEventHandler(PART_Spec_Click);
            }
        }

        private void InitEvents()
        {
            if (PART_Expand != null)
            {
                PART_Expand.Checked += new RoutedEventHandler(PART_Expand_Checked);
                PART_Expand.Unchecked += new RoutedEventHandler(PART_Expand_Checked);
            }
            // When the control loads, an already expanded group announces itself again with the
            // Show event.
            this.Loaded += new RoutedEventHandler(DictionaryGroupTemplate_Loaded1);
        }

        private void DictionaryGroupTemplate_Loaded1(object sender, RoutedEventArgs e)
        {
            if (_IsExpand) RaiseShow();
        }

        /// <summary>
        /// Handles both Checked and Unchecked. The toggle is expected to be two-state, because
        /// IsChecked.Value throws when IsChecked is null.
        /// </summary>
        private void PART_Expand_Checked(object sender, RoutedEventArgs e)
        {
            _IsExpand = PART_Expand.IsChecked.Value;
            SetExpand(_IsExpand);
        }

        /// <summary>
        /// Trace for expand=true with the toggle unchecked: IsChecked becomes true and the method
        /// returns. The Checked handler then calls SetExpand(true) again; now the states match, the
        /// marker becomes "-" and ShowContent runs. Without a toggle the work is done directly.
        /// </summary>
        private void SetExpand(bool expand)
        {
            if (PART_Expand != null && (PART_Expand.IsChecked != expand))
            {
                PART_Expand.IsChecked = expand;
                return;
            }

            if (expand)
            {
                if (PART_Content != null) PART_Content.Content = "-";
                ShowContent();
            }
            else
            {
                if (PART_Content != null) PART_Content.Content = "+";
                CloseContent();
            }
        }

        

        #endregion

        #region Private method

        private IEnumerable<IDictionaryValue> GetLoadedContent()
        {
            if (_contentMng.IncludedItems == null) LoadItems();
            return _contentMng.IncludedItems;
        }

        /// <summary>
        /// Runs on the first expand. It loads the children at level 0, marks the group expanded and
        /// calls SetExpand(true) again, which now finds IncludedItems set and only calls ShowItems.
        /// Show is raised only here and from the Loaded handler, so expanding again after a
        /// collapse makes the children visible without a new Show event.
        /// </summary>
        private void LoadItems()
        {
            _contentMng.LoadItems(Content);
            _IsExpand = true;
            SetExpand(true);
            _IsLoadedItems = true; 
             if (this.IsLoaded) RaiseShow();
        }

        private void ShowContent()
        {
            if (_contentMng.IncludedItems == null)
            {
                LoadItems();
                return;
            }
            _contentMng.ShowItems();
        }

        private void CloseContent()
        {
            // The children are hidden only if they were loaded, but Close is raised on every
            // collapse.
            if (_contentMng.IncludedItems != null)
                _contentMng.HideItems();
            RaiseClose();
        }

        private void RaiseShow()
        {
            RoutedEventArgs _Event = new RoutedEventArgs(DictionaryMultylevalTemplate.ShowEvent, this);
            this.RaiseEvent(_Event);
        }

        private void RaiseClose()
        {
            RoutedEventArgs _Event = new RoutedEventArgs(DictionaryMultylevalTemplate.CloseEvent, this);
            this.RaiseEvent(_Event);
        }
        #endregion

        #region Event method

        private void PART_Spec_Click(object sender, RoutedEventArgs e)
        {
            LinkClick();
        }

        private void LinkClick()
        {
            // Flipping the toggle sends the link click through the normal Checked/Unchecked path.
            PART_Expand.IsChecked = !PART_Expand.IsChecked;
        }

        #endregion

        #region IDictionaryItem method
        public object GetValue(GroupDicEnum valueParam)
        {
            switch (valueParam)
            {
                case GroupDicEnum.Section: return Section;
                case GroupDicEnum.Specification: return Specification;
                case GroupDicEnum.Note: return Note;
                case GroupDicEnum.Content: return Content;
                default: return null;
            }
        }

        /// <summary>
        /// String fields are set through value.ToString(), so a null value throws, and Content must
        /// be an XElement. Members not handled here are ignored.
        /// </summary>
        public void SetValue(GroupDicEnum valueParam, object value)
        {
            switch (valueParam)
            {
                case GroupDicEnum.Section: Section = value.ToString(); break;
                case GroupDicEnum.Specification: Specification = value.ToString(); break;
                case GroupDicEnum.Note: Note = value.ToString(); break;
                case GroupDicEnum.Content: Content = (XElement)value; break;
            }
        }

        public object GetValueByName(string valueName)
        {
            var value = _converter.Convert(valueName);
            return GetValue(value);
        }

        public void SetValueByName(string valueName, object value)
        {
            var key = _converter.Convert(valueName);
            SetValue(key, value);
        }

        /// <summary>
        /// A group has no key of its own, so this is always null.
        /// </summary>
        public string KeyValue
        {
            get { return null; }
        }

        public void SetVisibility(Visibility vis)
        {
            // A group that is being hidden collapses itself first, so its own children are hidden
            // and Close is raised before its Visibility changes.
            if (vis == Visibility.Collapsed)
                SetExpand(false);

            this.Visibility = vis;
        }
        #endregion

        #region IDictionaryMultyValue Members

        public bool ConteinsKey(string key)
        {
            if (_findItem == null)
                _findItem = new DictionaryFindItem(this);

            return _findItem.ConteinsKey(key);
        }

        #endregion

        #region IMultiLevelWithContent Members

        public XElement GetContent()
        {
            return Content;
        }

        #endregion

        #region IMultiLevelDictionary Members


        public bool IsExpand
        {
            get
            {
                return _IsExpand;
            }
            set
            {
                _IsExpand = value;
                SetExpand(value);
            }
        }

        public bool IsLoadedItems
        {
            get { return _IsLoadedItems; }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only drops the reference to the XML element.
            Content = null;
        }

        #endregion
    }
}
