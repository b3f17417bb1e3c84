/*
 * Builds the tab strip from the control's items. Each ExTab becomes a RadioButton in the
 * template's button host, mapped back to its tab, and ExSection items are walked recursively so
 * their tabs join the same strip. Outside the designer, dynamic tabs without a position and some
 * sections are hidden instead. The base class drives the calls through InitItems,
 * InitDataInDesignMode and InitNavigationCore.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.WPF;
using System.Windows.Controls.Primitives;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.WpfFormEngine.FormBuild;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public class ExTabControl : BaseTabControl
    {
        static ExTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExTabControl), new FrameworkPropertyMetadata(typeof(ExTabControl)));
        } 

        public ExTabControl()
        {
            ResourceManagerDesigner.SetTheme(this);
        }

        /// <summary>
        /// At runtime a section is recursed into when it is Static, has both a Position and a Tag,
        /// or has no Tag at all. So only a non-static section with a Tag but no Position is hidden.
        /// Before that check, non-dynamic sections are given position 1 through ISectionInfo. In
        /// the designer every section is recursed into.
        /// </summary>
        private void InitTabs(ItemCollection collection)
        {
            foreach (var item in collection)
            {
                if (item is ExTab)
                {
                    ExTab tab = item as ExTab;
                    this.AddExTab(tab);       
                }
                else if (item is ExSection)
                {
                    ExSection section = item as ExSection;

                    if (!this.DesignMode)
                    {
                        ISectionInfo secInfo = section;
                        if (!secInfo.IsDynamic)
                        {
                            secInfo.Position = 1;
                        }

                        if (section.Mode == SectionMode.Static || section.Position.HasValue && section.Tag != null || section.Tag == null)
                        {
                            InitTabs(section.Items);
                        }
                        else
                        {
                            secInfo.Hide();
                        }
                    }
                    else
                    {
                        InitTabs(section.Items);
                    }
                }
            }
        }

        /// <summary>
        /// At runtime a dynamic tab whose Position is 0 or null is hidden and gets no button. Every
        /// other tab is registered in dicItems with the shared rb_Checked handler. A tab that may
        /// occur more than once and has a Tag gets its header adjusted with its Position.
        /// </summary>
        private void AddExTab(ExTab tab)
        {
            if (!DesignMode && (tab.Position == 0 || tab.Position == null))
            {
                if(tab.IsDynamic)
                {
                    tab.Hide();
                    return;
                }  
            }
            RadioButton button = new RadioButton();
            this.dicItems.Add(button, tab);
            button.Checked += new RoutedEventHandler(rb_Checked);
            if (tab.IsSelected)
            {
                this.SetSelected(tab);
            }
   
            button.Content = tab.Header;
            if (tab.MaxOccurs != 1 && tab.Tag != null)
            {
                ControlHelper.ChangeHeaderWithPosition(button, tab.Position);
            }
            this.PART_TabButtonHost.Items.Add(button);
        }

        /// <summary>
        /// Returns null for anything other than an ExTabControl. The second Build argument is true
        /// only in View mode.
        /// </summary>
        protected override INavigationLink InitNavigationCore(DependencyObject tabControl)
        {
            ExTabControl exTabControl = tabControl as ExTabControl;

            if (exTabControl == null)
                return null;

            TabControlLinkBuilder linkBuilder = new TabControlLinkBuilder();
            return linkBuilder.Build(exTabControl, exTabControl.ViewMode == ViewMode.View);
        }

        protected override void InitDataInDesignMode()
        {
            InitTabs(Items);
        }

        protected override void InitItems()
        {
            InitTabs(Items);
            ChooseSelection();
        }
    }
}
