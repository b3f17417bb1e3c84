using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.FormBuild;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Общая часть вкладочных элементов формы: строка кнопок вкладок (PART_TabButtonHost), выбор
    /// вкладки по кнопке, режим отображения формы и навигация по блокам формы.
    /// </summary>
    public abstract class BaseTabControl : TabControl, ISectionInfo
    {
        /// <summary>
        /// Inherited, so every element of the form sees the form's mode.
        /// </summary>
        public static readonly DependencyProperty ViewModeProperty =
            DependencyProperty.Register("ViewMode", typeof(ViewMode), typeof(BaseTabControl),
                new FrameworkPropertyMetadata(ViewMode.View, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty xsdEqualProperty =
            ExControl.xsdEqualProperty.AddOwner(typeof(BaseTabControl));

        public static readonly DependencyProperty NavigationProperty =
            DependencyProperty.Register("Navigation", typeof(INavigationLink), typeof(BaseTabControl), new PropertyMetadata(null));

        protected ItemsControl PART_TabButtonHost;

        /// <summary>
        /// Maps each tab button to its tab.
        /// </summary>
        protected IDictionary<RadioButton, ExTab> dicItems;

        protected BaseTabControl()
        {
            dicItems = new Dictionary<RadioButton, ExTab>();
        }

        public ViewMode ViewMode
        {
            get { return (ViewMode)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        /// <summary>
        /// Навигационная ссылка формы, построенная после заполнения вкладок.
        /// </summary>
        public INavigationLink Navigation
        {
            get { return (INavigationLink)GetValue(NavigationProperty); }
            set { SetValue(NavigationProperty, value); }
        }

        #region ISectionInfo

        public string xsdEqual
        {
            get { return (string)GetValue(xsdEqualProperty); }
            set { SetValue(xsdEqualProperty, value); }
        }

        public int MinOccurs { get; set; }

        public int MaxOccurs { get; set; }

        public int? Position { get; set; }

        public bool IsLoadedData { get; set; }

        /// <summary>
        /// The form itself is neither repeated nor tied to a schema element.
        /// </summary>
        public SectionMode Mode
        {
            get { return SectionMode.None; }
            set { }
        }

        public bool IsDynamic
        {
            get { return ControlHelper.IsDynamic(this); }
        }

        public void Hide()
        {
            IsLoadedData = false;
            Visibility = Visibility.Collapsed;
        }

        #endregion

        protected bool DesignMode
        {
            get { return DesignerProperties.GetIsInDesignMode(this); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_TabButtonHost = GetTemplateChild("PART_TabButtonHost") as ItemsControl;
            PART_TabButtonHost.Items.Clear();
            dicItems.Clear();

            if (DesignMode)
            {
                InitDataInDesignMode();
            }
            else
            {
                InitItems();
                Navigation = InitNavigationCore(this);
            }
        }

        /// <summary>
        /// Builds the navigation link of the form; null when the control gives none.
        /// </summary>
        protected abstract INavigationLink InitNavigationCore(DependencyObject tabControl);

        protected abstract void InitDataInDesignMode();

        protected abstract void InitItems();

        protected void rb_Checked(object sender, RoutedEventArgs e)
        {
            ExTab tab;
            if (dicItems.TryGetValue((RadioButton)sender, out tab))
            {
                SetSelected(tab);
            }
        }

        /// <summary>
        /// Shows the tab and marks it selected; the other tabs of the button strip are deselected.
        /// </summary>
        protected void SetSelected(ExTab tab)
        {
            foreach (var other in dicItems.Values.Where(t => t != tab))
            {
                other.IsSelected = false;
            }
            tab.IsSelected = true;
            SelectedItem = tab;
        }

        /// <summary>
        /// Checks the button of the selected tab, or the first button when no tab is selected.
        /// </summary>
        protected void ChooseSelection()
        {
            var button = dicItems.FirstOrDefault(kv => kv.Value.IsSelected).Key
                         ?? PART_TabButtonHost.Items.OfType<RadioButton>().FirstOrDefault();
            if (button != null)
            {
                button.IsChecked = true;
            }
        }
    }
}
