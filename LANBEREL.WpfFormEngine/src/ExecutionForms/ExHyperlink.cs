/*
 * Renders one navigation entry for a form section inside the PART_LinkArea items control of its
 * template. OnApplyTemplate finds that panel and fills it from Element: a button with the tab
 * header for an ExTab, or grouped links from NavigationHelper for an ItemsControl that is also an
 * IDynamicSection. It then copies the control's IsEnabled onto the items it holds, and copies it
 * again whenever IsEnabled changes. Sections with no usable position are left disabled.
 */
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms {
    public class ExHyperlink : Control, INavigationSection {

        #region Dependency properties
        /// <summary>
        /// This is a plain field, not a dependency property, so it must be set before the template
        /// is applied; it is read only in AddLink.
        /// </summary>
        public UIElement Element;
        public string GroupName {
            get { return (string)GetValue(ExHyperlink.GroupNameProperty); }
            set { SetValue(ExHyperlink.GroupNameProperty, value); }
        }

        public bool ViewMode {
            get { return (bool)GetValue(ExHyperlink.ViewModeProperty); }
            set { SetValue(ExHyperlink.ViewModeProperty, value); }
        }
        public int? Position {
            get { return (int?)GetValue(ExHyperlink.PositionProperty); }
            set { SetValue(ExHyperlink.PositionProperty, value); }
        }

        public static readonly DependencyProperty GroupNameProperty;
        public static readonly DependencyProperty ViewModeProperty;
        public static readonly DependencyProperty PositionProperty;
        #endregion

        /// <summary>
        /// A single shared instance; ExDynamicHyperlink passes a Click through only when the
        /// button's Tag equals it.
        /// </summary>
        internal static object Key { get; private set; }

        private ItemsControl elementPanel;

        static ExHyperlink() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExHyperlink),
                new FrameworkPropertyMetadata(typeof(ExHyperlink)));

            GroupNameProperty = DependencyProperty.Register("GroupName", typeof(string), typeof(ExHyperlink),
                new UIPropertyMetadata(null));
            ViewModeProperty = DependencyProperty.Register("ViewMode", typeof(bool), typeof(ExHyperlink),
                new UIPropertyMetadata(false));
            PositionProperty = DependencyProperty.Register("Position", typeof(int?), typeof(ExHyperlink),
                new UIPropertyMetadata(null));

            Key = new object();
        }

        public ExHyperlink() {
            Utility.WPF.ResourceManagerDesigner.SetTheme(this);
            Loaded += new RoutedEventHandler(ExHyperlink_Loaded);
        }

        private void AddLink() {
            // The panel is cleared first, so repeated calls do not stack links. Example: header
            // "Address" with tab Position 2 and MaxOccurs 3 gives "Address (2)", while MaxOccurs 1
            // keeps "Address". A non-string Header makes the cast throw.
            elementPanel.Items.Clear();

            if (Element is ExTab) {
                var tab = Element as ExTab;

                var link = new Button();

                string headerText = (string)tab.Header;

                if (tab.Position != null && tab.MaxOccurs != 1)
                    headerText += " (" + tab.Position + ")";

                link.Content = headerText;
                link.Click += new RoutedEventHandler(link_Click);
                elementPanel.Items.Add(link);
            }

            if (Element is ItemsControl && Element is IDynamicSection) {
                NavigationHelper.GroupLinks(Element as ItemsControl, elementPanel, this);
            }

            if (Element is ISectionInfo) {
                ISectionInfo sectioninfo = Element as ISectionInfo;

                // A null or 0 Position on this control disables it outright. Otherwise, a missing
                // section Position disables only sections whose Mode is not Static.
                if (Position == null || Position == 0) {
                    this.IsEnabled = false;
                    return;
                }

                if (sectioninfo.Position == null || sectioninfo.Position == 0)
                    if (sectioninfo.Mode != SectionMode.Static)
                        IsEnabled = false;

            }
        }

        private void InitEvents() {
            IsEnabledChanged += new DependencyPropertyChangedEventHandler(ExHyperlink_IsEnabledChanged);
        }

        private void SetVisibility(bool value) {
            // ContentControl is tested before Control, so for a ContentControl item only a Button
            // held as its Content is switched.
            foreach (var element in elementPanel.Items)
                if (element is ContentControl) {
                    var button = (element as ContentControl).Content as Button;
                    if (button != null) {
                        button.IsEnabled = value;
                    }
                }
                else if (element is Control) {
                    (element as Control).IsEnabled = value;
                }
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // The panel must exist before AddLink. Events are hooked only after AddLink, so
            // SetVisibility then applies once any IsEnabled change AddLink made.
            elementPanel = GetTemplateChild("PART_LinkArea") as ItemsControl;
            AddLink();
            InitEvents();
            SetVisibility(IsEnabled);
        }

        private void ExHyperlink_Loaded(object sender, RoutedEventArgs e) {
            this.Loaded -= new RoutedEventHandler(ExHyperlink_Loaded);
        }

        private void ExHyperlink_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
            SetVisibility((bool)e.NewValue);
        }

        private void link_Click(object sender, RoutedEventArgs e) {
            (Element as ExTab).IsSelected = true;
        }
    }
}
