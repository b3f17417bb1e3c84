/*
 * Prism region adapter that keeps a StackPanel's children in step with the region's views. It
 * copies the views already present, then mirrors each later change of the view collection. The
 * region it creates is an AllActiveRegion.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Utility.UI.RegionAdapters
{
    /// <summary>
    /// Region over a StackPanel: every view of the region is a child of the panel, in the order
    /// the views were added.
    /// </summary>
    public class StackPanelRegionAdapter : RegionAdapterBase<StackPanel>
    {
        public StackPanelRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, StackPanel regionTarget)
        {
            // Views added before adaptation are copied here, because CollectionChanged reports
            // only later changes.
            foreach (UIElement view in region.Views)
            {
                regionTarget.Children.Add(view);
            }

            region.Views.CollectionChanged += (sender, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (UIElement view in e.NewItems)
                        {
                            regionTarget.Children.Add(view);
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        foreach (UIElement view in e.OldItems)
                        {
                            regionTarget.Children.Remove(view);
                        }
                        break;

                    case NotifyCollectionChangedAction.Reset:
                        // A Reset event carries no item lists, so the panel is rebuilt from the
                        // region's current views.
                        regionTarget.Children.Clear();
                        foreach (UIElement view in region.Views)
                        {
                            regionTarget.Children.Add(view);
                        }
                        break;
                }
            };
        }

        protected override IRegion CreateRegion()
        {
            // AllActiveRegion treats every view as active, so none is hidden from the panel.
            return new AllActiveRegion();
        }
    }
}
