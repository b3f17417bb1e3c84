/*
 * A WPF headered items control that serves as one section of a generated form. The static
 * constructor registers its dependency properties and the bubbling TabItemsChanged event, and
 * takes over ExControl's xsdEqual property so that any change to it refreshes the section info
 * through ControlHelper.FillSectionInfo. The add and remove members hand the work on Items to a
 * per-instance DynamicElement helper and then raise TabItemsChanged. LoadTemplates fills
 * TemplateElements from the same helper. Occurrence limits and position are kept in plain fields
 * rather than dependency properties.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    [Serializable]
    public class ExSection : HeaderedItemsControl, IMakePath, IEqualXSD, ISectionInfo, IDynamicSection
    {
        /// <summary>
        /// Created in the instance constructor, so every section has its own helper, which does all
        /// insertion, removal and template extraction on Items.
        /// </summary>
        private IDynamicElement DynamicElement;
        /// <summary>
        /// Registered with a Bubble strategy, so ancestors of the section can handle it after items
        /// are added or removed.
        /// </summary>
        public static readonly RoutedEvent TabItemsChangedEvent;

        public static readonly DependencyProperty ViewModeProperty;
        public static readonly DependencyProperty TemplateElementsProperty;
        public static readonly DependencyProperty IsLoadedDataProperty;
        public static readonly DependencyProperty MakePathProperty;
        public static readonly DependencyProperty ModeProperty;
        public static readonly RoutedEvent AddItemEvent;
        public event RoutedEventHandler TabItemsChanged
        {
            add { AddHandler(TabItemsChangedEvent, value); }
            remove { RemoveHandler(TabItemsChangedEvent, value); }
        }

        /// <summary>
        /// шаблонные элементы 
        /// </summary>
        public UIElement[] TemplateElements
        {
            get { return (UIElement[])GetValue(TemplateElementsProperty); }
            set { SetValue(TemplateElementsProperty, value); }
        }

        //нужно ли указывать путь до секции 
        public bool MakePath
        {
            get { return (bool)GetValue(MakePathProperty); }
            set { SetValue(MakePathProperty, value); }
        }
        public SectionMode Mode
        {
            get { return (SectionMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }
        //загружалась ли секция из БД
        public bool IsLoadedData
        {
            get { return (bool)GetValue(IsLoadedDataProperty); }
            set { SetValue(IsLoadedDataProperty, value); }
        }
        //если задано true то форма является окном просмотра
        //в этом случае все элементы управления отображают только информацию
        //по неактивны для редактирования
        public bool ViewMode
        {
            get { return (bool)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }
        static ExSection()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExSection), new FrameworkPropertyMetadata(typeof(ExSection)));
            TabItemsChangedEvent = EventManager.RegisterRoutedEvent(
                "TabItemsChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExSection)
                );
            ViewModeProperty = DependencyProperty.Register("ViewMode", typeof(bool), typeof(ExSection), new UIPropertyMetadata(false));
            TemplateElementsProperty = DependencyProperty.Register("TemplateElements", typeof(UIElement[]), typeof(ExSection), new UIPropertyMetadata(null));
            IsLoadedDataProperty = DependencyProperty.Register("IsLoadedData", typeof(bool), typeof(ExSection), new UIPropertyMetadata(false));
            MakePathProperty = DependencyProperty.Register("MakePath", typeof(bool), typeof(ExSection), new UIPropertyMetadata(false));
            ModeProperty = DependencyProperty.Register("Mode", typeof(SectionMode), typeof(ExSection), new UIPropertyMetadata(SectionMode.Xsd));
            // AddOwner shares the identity of ExControl's xsdEqual dependency property and
            // attaches OnXsdEqualChanged only for ExSection instances.
            xsdEqualProperty = ExControl.xsdEqualProperty.AddOwner(typeof(ExSection), new PropertyMetadata(OnXsdEqualChanged));
        }
        private static void OnXsdEqualChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ControlHelper.FillSectionInfo((ISectionInfo)d);
        }
        public ExSection()
        {
            Utility.WPF.ResourceManagerDesigner.SetTheme(this);
            // Overrides the registered default of false, so a section built through this
            // constructor starts with MakePath set to true.
            SetValue(MakePathProperty, true);
            Loaded += ExSection_Loaded;
            DynamicElement = new DynamicElement();
        }

        public void Hide()
        {
            // Clears the loaded flag as well as collapsing the section, so it takes no layout
            // space and no longer counts as loaded from the database.
            this.IsLoadedData = false;
            this.Visibility = Visibility.Collapsed;
        }

        void ExSection_Loaded(object sender, RoutedEventArgs e)
        {
            //если секция вкладышная 
            if (Tag == null)
            {
                // A section without a Tag is switched to Static mode. With a Tag, Mode keeps its
                // current value, which defaults to Xsd.
                Mode = SectionMode.Static;
            }
            if (!DesignerProperties.GetIsInDesignMode(new ExDynamicGrid()))
            {
                // Outside design mode the handler detaches itself, so the Tag check runs only on
                // the first load. In design mode it stays attached and runs on every Loaded event.
                Loaded -= ExSection_Loaded;
            }
        }

        #region IDynamicSection Members
        void IDynamicSection.AddItem(FrameworkElement item)
        {
            DynamicElement.AddItem(item, Items);
            // The event is raised only after DynamicElement has changed Items, so handlers see the
            // updated collection.
            RaiseEvent(new RoutedEventArgs(TabItemsChangedEvent, this));
        }

        void IDynamicSection.Remove(FrameworkElement item)
        {
            DynamicElement.Remove(item, Items);
            RaiseEvent(new RoutedEventArgs(TabItemsChangedEvent, this));
        }
        public void RemoveCurrent(FrameworkElement item, int removePosition)
        {
            // removePosition is passed unchanged to DynamicElement.RemoveCurrent along with Items.
            DynamicElement.RemoveCurrent(item, Items, removePosition);
            RaiseEvent(new RoutedEventArgs(TabItemsChangedEvent, this));
        }
        UIElement[] IDynamicSection.Templates
        {
            get { return TemplateElements; }
        }
        #endregion
        public void LoadTemplates()
        {
            // Templates are extracted only when none are set, so a value assigned earlier, or by
            // an earlier call, is kept.
            if (TemplateElements == null || TemplateElements.Length == 0)
            {
                TemplateElements = DynamicElement.GetTemplates(Name, Items);
            }
        }


        #region IEqualXSD Members

        public static readonly DependencyProperty xsdEqualProperty;
        public string xsdEqual
        {
            get { return (string)GetValue(xsdEqualProperty); }
            set { SetValue(xsdEqualProperty, value); }
        }
        #endregion

        #region ISectionInfo Members
        private string _xsdEqual;
        private int _MinOccurs;
        private int _MaxOccurs;
        private int? _Position;
        /// <summary>
        /// Maps the interface Tag onto FrameworkElement.Tag, which is the same value the Loaded
        /// handler checks to choose the mode.
        /// </summary>
        object ISectionInfo.Tag { get { return Tag; } set { Tag = value; } }
        public int MinOccurs { get { return _MinOccurs; } set { _MinOccurs = value; } }
        public int MaxOccurs { get { return _MaxOccurs; } set { _MaxOccurs = value; } }
        public int? Position { get { return _Position; } set { _Position = value; } }
        /// <summary>
        /// Not stored; ControlHelper.IsDynamic works it out again on every read.
        /// </summary>
        public bool IsDynamic { get { return ControlHelper.IsDynamic(this); } }
        #endregion
    }
}
