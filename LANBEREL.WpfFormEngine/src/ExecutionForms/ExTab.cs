/*
 * Implements a WPF tab whose state lives in dependency properties registered once in the static
 * constructor. Setting IsSelected to true goes through OnSelectedChange and RaiseSelected, which
 * raise the bubbling Selected routed event on the tab. Changes to xsdEqual, a property whose
 * identifier is shared with ExControl, make ControlHelper.FillSectionInfo refresh the tab's
 * section data. Each instance applies a theme and sets MakePath in its constructor, then runs Init
 * on its first Loaded event before detaching that handler. Hide clears IsLoadedData and collapses
 * the tab.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using LANBEREL.Utility;
using LANBEREL.Utility.WPF;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Представляет вкладку навигации.
    /// </summary>
    public class ExTab : HeaderedContentControl, IMakePath, IEqualXSD, ISectionInfo
    {
        #region Fields

        /// <summary>
        /// Имя группы вкладки.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty;
        /// <summary>
        /// Значение, показывающие, выбрана ли вкладка.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty;
        /// <summary>
        /// Значение, показывающих, загружен ли блок.
        /// </summary>
        public static readonly DependencyProperty IsLoadedDataProperty;
        public static readonly DependencyProperty xsdEqualProperty;
        public static readonly RoutedEvent SelectedEvent;
        public static readonly DependencyProperty MakePathProperty;
        public static readonly DependencyProperty ModeProperty;
        #endregion

        #region Properties
        /// <summary>
        /// Имя группы вкладки.
        /// </summary>
        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }
        /// <summary>
        /// Значение, показывающие, выбрана ли вкладка.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
        /// <summary>
        /// Значение, показывающие, загружен ли блок.
        /// </summary>
        public bool IsLoadedData
        {
            get { return (bool)GetValue(IsLoadedDataProperty); }
            set { SetValue(IsLoadedDataProperty, value); }
        }
        #endregion

        #region Events
        /// <summary>
        /// Происходит при выборе вкладки.
        /// </summary>
        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Статический конструктор.
        /// </summary>
        static ExTab()
        {
            // Makes WPF look up the default style keyed by the ExTab type instead of the style
            // inherited from HeaderedContentControl.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExTab), new FrameworkPropertyMetadata(typeof(ExTab)));
            SelectedEvent = EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExTab));
            GroupNameProperty = DependencyProperty.Register("GroupName", typeof(string), typeof(ExTab), new UIPropertyMetadata(null));
            // AffectsParentMeasure asks the parent to re-measure whenever selection changes, and
            // the callback is what raises Selected.
            IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(ExTab), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsParentMeasure, new PropertyChangedCallback(OnSelectedChange)));
            IsLoadedDataProperty = DependencyProperty.Register("IsLoadedData", typeof(bool), typeof(ExTab), new UIPropertyMetadata(false));
            MakePathProperty = DependencyProperty.Register("MakePath", typeof(bool), typeof(ExTab), new UIPropertyMetadata(false));
            ModeProperty = DependencyProperty.Register("Mode", typeof(SectionMode), typeof(ExTab), new UIPropertyMetadata(SectionMode.Xsd));
            // AddOwner reuses ExControl's xsdEqual identifier, so the same property can be set on
            // either type, while this metadata adds the ExTab-only change callback.
            xsdEqualProperty = ExControl.xsdEqualProperty.AddOwner(typeof(ExTab), new PropertyMetadata(OnXsdEqualChanged));
        }

        private static void OnXsdEqualChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because this callback is attached only through the ExTab owner
            // metadata.
            ExTab tab = (ExTab)d;
            ControlHelper.FillSectionInfo(tab);
        }

        private static void OnSelectedChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true raises Selected, so deselection is silent; WPF calls this
            // callback only when the value actually changes, so setting true twice fires once.
            if ((bool)e.NewValue)
            {
                RaiseSelected(d);
            }
        }

        public ExTab()
        {
            ResourceManagerDesigner.SetTheme(this);
            // A local value set here takes precedence over style setters, while XAML attributes
            // applied after construction can still replace it.
            this.SetValue(MakePathProperty, true);
            Initialize();
            // Loaded can fire again when the tab is re-added to the visual tree, so ExTab_Loaded
            // removes itself to keep Init a one-time step.
            this.Loaded += new RoutedEventHandler(ExTab_Loaded);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(ExTab_IsVisibleChanged);
        }
        #endregion
        public bool MakePath
        {
            get { return (bool)GetValue(MakePathProperty); }
            set { SetValue(MakePathProperty, value); }
        }
        #region IEqualXSD
        public string xsdEqual
        {
            get { return (string)GetValue(xsdEqualProperty); }
            set { SetValue(xsdEqualProperty, value); }
        }
        private int _MinOccurs;
        /// <summary>
        /// MinOccurs, MaxOccurs and Position are plain CLR fields rather than dependency
        /// properties, so they cannot be bound or styled and raise no change notification.
        /// </summary>
        public int MinOccurs
        {
            get { return _MinOccurs; }
            set { _MinOccurs = value; }
        }
        private int _MaxOccurs;
        public int MaxOccurs
        {
            get { return _MaxOccurs; }
            set { _MaxOccurs = value; }
        }
        private Nullable<int> _Position;
        public Nullable<int> Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
        #endregion
        #region ISectionInfo
        public SectionMode Mode
        {
            get { return (SectionMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public bool IsDynamic
        {
            get
            {
                return ControlHelper.IsDynamic(this);
            }
        }
        private string _xsdEqual;
        #endregion
        #region Methods
        private void ExTab_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
        #region Public
        public void Hide()
        {
            // IsLoadedData is reset as well as hidden, so a later check of IsLoadedData sees the
            // block as not loaded.
            IsLoadedData = false;
            // Collapsed rather than Hidden, so the tab also gives up its layout space.
            this.Visibility = Visibility.Collapsed;
        }
        #endregion
        #region Private
        private void Initialize()
        {
        }
        private void ExTab_Loaded(object sender, RoutedEventArgs e)
        {
            Init();
            // A new delegate over the same instance method compares equal to the one added, so
            // this removes the original handler.
            this.Loaded -= new RoutedEventHandler(ExTab_Loaded);
        }
        public override void OnApplyTemplate()
        {
        }
        private static void RaiseSelected(object sender)
        {
            // The callback hands over a DependencyObject; anything that is not an ExTab is
            // ignored.
            if (sender is ExTab)
            {
                ExTab tab = sender as ExTab;
                // The tab is both the event's identity holder and its source, so handlers further
                // up the tree see this tab as the sender.
                RoutedEventArgs args = new RoutedEventArgs(ExTab.SelectedEvent, sender);
                tab.RaiseEvent(args);
            }
        }
        #endregion
        private void Init()
        {
            SetSelectionMode();
        }
        private void SelectionBinding()
        {
            // Without an explicit Source the binding resolves IsChecked against the DataContext,
            // and TwoWay mode writes IsSelected changes back to it.
            Binding binding = new Binding();
            binding.Path = new System.Windows.PropertyPath("IsChecked");
            binding.Mode = BindingMode.TwoWay;
            SetBinding(ExTab.IsSelectedProperty, binding);

        }
        private void SetSelectionMode()
        {
        }
        #endregion

        #region ISectionInfo Members

        /// <summary>
        /// Explicit implementation forwards the interface's Tag to FrameworkElement.Tag, so both
        /// views read and write one stored value.
        /// </summary>
        object ISectionInfo.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        #endregion
    }
}
