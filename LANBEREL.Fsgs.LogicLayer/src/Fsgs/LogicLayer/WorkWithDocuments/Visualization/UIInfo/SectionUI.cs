/*
 * Presents a form section as a tab. The tab content is a header docked on top, above a vertically
 * scrolling stack of child elements. The tab header is bound to the section through SectionBinder,
 * and AddChildren appends children to the stack inside the same TabItem that GetUIInner returns.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using MetaForm = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm.IMetaFormSection;
using Statistical = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.IStatisticalReport;

using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    public partial class SectionUI : AbstractUIInfo<MetaForm, Statistical>
    {
        private readonly TabItem _innerUI;
        private readonly StackPanel _StackPanel;
        /// <summary>
        /// The header comes first in the DockPanel; the scroll viewer is its last child, and by the
        /// DockPanel's default last-child fill it takes all remaining height, so only the children
        /// scroll.
        /// </summary>
        public SectionUI(FrameworkElement header)
        {
            _StackPanel = new StackPanel();
            _innerUI = new TabItem();
            var wrap = new DockPanel();
            DockPanel.SetDock(header, Dock.Top);
            wrap.Children.Add(header);

            var scroll = new ScrollViewer
            {
                Content = _StackPanel,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto
            };

            DockPanel.SetDock(scroll, Dock.Top);

            wrap.Children.Add(scroll);

            _innerUI.Content = wrap;
        }

        /// <summary>
        /// The tab header shows the section name.
        /// </summary>
        protected override FrameworkElement GetUIInner(MetaForm source, Statistical report, System.Windows.Data.BindingMode mode)
        {
            // The report and mode arguments are not used; the binding is always one-way, and each
            // call rebinds and returns the same TabItem.
            new Binders.SectionBinder().Bind(_innerUI, source, s => "Name", System.Windows.Data.BindingMode.OneWay);
            return _innerUI;
        }

        public override void AddChildren(IEnumerable<FrameworkElement> children)
        {
            foreach (var child in children)
            {
                // Null children are skipped; the rest stack vertically in the order given.
                if(child != null) _StackPanel.Children.Add(child);
            }
        }
    }
}
