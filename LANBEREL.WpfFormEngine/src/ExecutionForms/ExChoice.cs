/*
 * A Selector that shows one ExGroup item at a time. In dynamic mode a RadioButton is built for
 * each ExGroup and mapped in dic. Checking a radio selects its group, makes it visible and sets
 * SelectedItem; unchecking collapses the group; the group's own selection event drives the radio
 * back, so both stay in sync. In static mode only the group whose GroupName matches
 * StaticContentValue is shown, with an optional single checked radio as the header. The radios
 * built by Init are moved into the template's PART_Panel in OnApplyTemplate, so Init has to run
 * before the template is applied for them to appear.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using LANBEREL.WpfFormEngine.Properties;
using LANBEREL.Utility.WPF;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.Services.Rename;
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.Extensions;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using System.ComponentModel;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public class ExChoice : Selector, IInitElementеForm, IFormViewMode
    {
        #region Controls
        /// <summary>
        /// Taken from the template. It stays null when the template has no WrapPanel with this
        /// name, and then no headers are shown.
        /// </summary>
        private WrapPanel PART_Panel;
        #endregion
        #region Variables

        /// <summary>
        /// Also serves as a run-once guard: Init returns at once when this list is not empty.
        /// </summary>
        private List<FrameworkElement> _headerCollection;
        private bool _ViewMode;
        private bool _CreateMode;
        /// <summary>
        /// ExGroup items are stored as TabItem, and only their IsSelected and Visibility are used
        /// through this map.
        /// </summary>
        private Dictionary<RadioButton, TabItem> dic;
        /// <summary>
        /// Null until GetDesignMode first computes it, then cached for the instance.
        /// </summary>
        private bool? DesignMode;

        #endregion

        #region Dependency Property

        public static readonly DependencyProperty NeedRaiseChangedProperty;
        public static readonly DependencyProperty StaticContentValueProperty;
        public static readonly DependencyProperty StaticModeProperty;
        public static readonly DependencyProperty StaticHeaderProperty;

        public static readonly DependencyProperty ShowHeaderProperty;

        public static readonly DependencyProperty ConditionTrigersProperty;

        public static readonly RoutedEvent FormDataChangedEvent;

        public bool ShowHeader
        {
            get { return (bool)GetValue(ShowHeaderProperty);}
            set { SetValue(ShowHeaderProperty, value); }
        }
        /// <summary>
        /// A plain field rather than a dependency property. It is set by
        /// ControlHelper.InitFormElements and read only in OnApplyTemplate.
        /// </summary>
        public bool ViewMode
        {
            get { return _ViewMode; }
            set
            {
                _ViewMode = value;
            }
        }

        public bool CreateMode
        {
            get { return _CreateMode; }
            set
            {
                _CreateMode = value;
            }
        }

        public string StaticContentValue
        {
            get { return (string)GetValue(StaticContentValueProperty); }
            set { SetValue(StaticContentValueProperty, value); }
        }
        public bool StaticMode
        {
            get { return (bool)GetValue(StaticModeProperty); }
            set { SetValue(StaticModeProperty, value); }
        }
        public bool StaticHeader
        {
            get { return (bool)GetValue(StaticHeaderProperty); }
            set { SetValue(StaticHeaderProperty, value); }
        }
        public bool NeedRaiseChanged
        {
            get { return (bool)GetValue(NeedRaiseChangedProperty); }
            set { SetValue(NeedRaiseChangedProperty, value); }
        }

        public SetTriggerCollection ConditionTrigers
        {
            get { return (SetTriggerCollection)GetValue(ConditionTrigersProperty); }
            set { SetValue(ConditionTrigersProperty, value); }
        }

        #endregion

        #region CTOR

        /// <summary>
        /// FormDataChangedEvent is not a new event: AddOwner shares ExControl's event, so handlers
        /// for it also hear this control.
        /// </summary>
        static ExChoice()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExChoice), new FrameworkPropertyMetadata(typeof(ExChoice)));

            StaticContentValueProperty = DependencyProperty.Register("StaticContentValue",
            typeof(string),
            typeof(ExChoice),
            new PropertyMetadata(null));

            StaticModeProperty = DependencyProperty.Register("StaticMode",
            typeof(bool),
            typeof(ExChoice),
            new PropertyMetadata(false));

            StaticHeaderProperty = DependencyProperty.Register("StaticHeader",
            typeof(bool),
            typeof(ExChoice),
            new PropertyMetadata(false));

            ShowHeaderProperty = DependencyProperty.Register("ShowHeader",
            typeof(bool),
            typeof(ExChoice),
            new PropertyMetadata(true));

            NeedRaiseChangedProperty = DependencyProperty.Register("NeedRaiseChanged",
             typeof(bool),
             typeof(ExChoice),
             new PropertyMetadata(true));

            ConditionTrigersProperty = DependencyProperty.Register("ConditionTrigers",
                typeof(SetTriggerCollection),
                typeof(ExChoice),
                new PropertyMetadata(null));

            FormDataChangedEvent = ExControl.FormDataChangedEvent.AddOwner(typeof(ExChoice));
        }

        public ExChoice()
        {
            ResourceManagerDesigner.SetTheme(this);
            dic = new Dictionary<RadioButton, TabItem>();
            // Each instance gets its own trigger collection, because a default collection in the
            // property metadata would be shared by every instance.
            ConditionTrigers = new SetTriggerCollection();
            _headerCollection = new List<FrameworkElement>();
            // The handler removes itself after its first run.
            this.Loaded += ExChoice_Loaded;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Static mode does nothing in the designer. Dynamic mode receives the design flag, so
        /// groups stay visible while designing.
        /// </summary>
        private void Init()
        {
            if (_headerCollection.Count > 0)
                return;
            if (StaticMode)
            {
                if (!GetDesignMode())
                    InitStaticMode();
            }
            else
            {
                InitDynamicMode(GetDesignMode());
            }
        }

        private bool GetDesignMode()
        {
            // Asks about a new ExChoice rather than this instance, and keeps the answer in
            // DesignMode.
            if (DesignMode == null)
                DesignMode = DesignerProperties.GetIsInDesignMode(new ExChoice());
            return DesignMode.Value;
        }

        /// <summary>
        /// Items that are not ExGroup get no radio. The Checked handlers are attached before
        /// IsChecked is set, so an already selected group fires radio_Checked at once and becomes
        /// SelectedItem.
        /// </summary>
        private void InitDynamicMode(bool DesignMode)
        {
            foreach (var ob in this.Items)
            {
                if (ob is ExGroup)
                {
                    var group = (ExGroup)ob;
                    var rg = new RadioButton();
                    dic.Add(rg, group);
                    rg.Checked += radio_Checked;
                    rg.Unchecked += radio_Unchecked;
                    group.IsSelectedChangedEvent += IsTabSelectionChanged;
                    rg.Content = group.GroupName;
                    if (group.IsSelected)
                        rg.IsChecked = true;
                    else
                        if (!DesignMode)
                        {
                            group.Visibility = Visibility.Collapsed;
                        }
                    _headerCollection.Add(rg);
                }
            }
            // Runs after every radio exists, so a default selection can be made when no group was
            // preselected.
            ValidateSelected();
        }

        private void InitStaticMode()
        {
            // The header is created first so that _headerCollection.First() below has an element
            // to use.
            if (StaticHeader)
            {
                InitStatickHeader();
            }

            // An empty StaticContentValue leaves every group's visibility as it is. When several
            // groups share the matching name, all of them are shown and the last one becomes
            // SelectedItem.
            if (!String.IsNullOrEmpty(StaticContentValue))
            {
                foreach (var ob in this.Items)
                {
                    if (ob is ExGroup)
                    {
                        var group = (ExGroup)ob;
                        if (group.GroupName == null || group.GroupName != StaticContentValue)
                        {
                            group.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            group.Visibility = Visibility.Visible;
                            SelectedItem = group;
                            if (StaticHeader)
                            {
                                _headerCollection.First().SetValue(HeaderedContentControl.ContentProperty, group.GroupName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one checked radio only once. It is not put in dic and has no handlers, so it only
        /// shows the group name.
        /// </summary>
        private void InitStatickHeader()
        {
            if (_headerCollection.Count == 0)
            {
                RadioButton rb = new RadioButton();
                rb.IsChecked = true;
                _headerCollection.Add(rb);
            }
        }

        /// <summary>
        /// Headers are added in the order they were created. The panel collapses when show is
        /// false.
        /// </summary>
        private void InitPartPanel(bool Show)
        {
            foreach (var ob in _headerCollection)
            {
                PART_Panel.Children.Add(ob);
            }

            if (!Show)
            {
                PART_Panel.Visibility = Visibility.Collapsed;
            }
        }

        #endregion
        #region Handlers

        private void ExChoice_Loaded(object sender, RoutedEventArgs e)
        {
            // At runtime Init is expected to come through IInitElementеForm, so Loaded only
            // connects the triggers.
            if (GetDesignMode())
            {
                Init();
            }
            else
            {
                InitTrigers();
            }
            Loaded -= ExChoice_Loaded;
        }

        /// <summary>
        /// The radios share PART_Panel as their parent and have no GroupName, so WPF makes them
        /// exclusive. Checking one unchecks the previously checked one, and this handler then
        /// collapses that radio's group.
        /// </summary>
        private void radio_Unchecked(object sender, RoutedEventArgs e)
        {
            dic[(RadioButton)sender].IsSelected = false;
            SetUncheckedGroup((RadioButton)sender);
        }

        private void radio_Checked(object sender, RoutedEventArgs e)
        {
            dic[(RadioButton)sender].IsSelected = true;
            SetCheckedGroup((RadioButton)sender);
        }

        /// <summary>
        /// Fires when for some reason the value of IsSelected Change
        /// </summary>
        private void IsTabSelectionChanged(object sender, ExGroupSelectionArgs args)
        {
            ExGroup instance = (ExGroup)sender;

            // Finds the radio by searching the map's values, since dic is keyed by radio.
            var radio = dic.SingleOrDefault(p => p.Value == instance).Key;

            if (args.IsSelectedState)
            {
                // IsChecked is changed only when it differs, which stops radio_Checked and this
                // handler from calling each other in a loop.
                if (radio.IsChecked.HasValue)
                    if (!radio.IsChecked.Value)
                        radio.IsChecked = true;

            }
            else
            {
                if (radio.IsChecked.HasValue)
                    if (radio.IsChecked.Value)
                        radio.IsChecked = false;
            }

        }


        private void SetUncheckedGroup(RadioButton rb)
        {
            dic[rb].Visibility = System.Windows.Visibility.Collapsed;
        }
        private void SetCheckedGroup(RadioButton rb)
        {
            dic[rb].Visibility = System.Windows.Visibility.Visible;
            SelectedItem = (dic[rb]);
        }

        #endregion

        #region Triger

        private void InitTrigers()
        {
            ConditionTrigers.SetParent(this);
        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PART_Panel = GetTemplateChild("PART_Panel") as WrapPanel;

            // View mode always hides the headers. Otherwise static mode follows StaticHeader and
            // dynamic mode follows ShowHeader; for example, StaticMode true with StaticHeader
            // false hides the panel.
            bool show = !_ViewMode && (StaticMode ? StaticHeader : ShowHeader);
            if (PART_Panel != null)
            {
                InitPartPanel(show);
            }

        }
        private void ValidateSelected()
        {
            // When no item is selected, checking the first radio that dic enumerates fires
            // radio_Checked, which makes its group visible and selected.
            if (this.SelectedIndex == -1 && dic.Count > 0)
            {
                dic.FirstOrDefault().Key.IsChecked = true;
            }
        }

        #region IInitElementеForm
        /// <summary>
        /// Explicit implementation that form initialisation calls to reach the private Init.
        /// </summary>
        void IInitElementеForm.Init()
        {
            Init();
        }
        #endregion
    }
}
