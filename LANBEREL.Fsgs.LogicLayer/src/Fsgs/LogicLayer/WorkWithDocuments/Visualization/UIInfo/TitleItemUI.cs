/*
 * Lays out one title-page field as a two-column grid. The left column holds the title item's Name
 * as a wrapped caption, and the right holds a TextBox for the report item's Value. The caption is
 * always one-way, while the box follows the mode passed in.
 */
using System.Collections.Generic;
using System.Windows;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    public class TitleItemUI :  AbstractUIInfo<IMetaFormTitleItem, Entities.StatisticalReport.IReportTitleItem>
    {
        /// <summary>
        /// Caption of the title field beside its value box; without a report item the box stays
        /// unbound.
        /// </summary>
        protected override FrameworkElement GetUIInner(IMetaFormTitleItem source, Entities.StatisticalReport.IReportTitleItem report, System.Windows.Data.BindingMode mode)
        {
            var grid = new System.Windows.Controls.Grid();
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

            var caption = new System.Windows.Controls.TextBlock { Margin = new Thickness(2), TextWrapping = TextWrapping.Wrap };
            new Binders.TitleItemBinder().Bind(caption, source, i => "Name", System.Windows.Data.BindingMode.OneWay);
            System.Windows.Controls.Grid.SetColumn(caption, 0);
            grid.Children.Add(caption);

            // The box is disabled in OneWay mode, which serves as the read-only view, and enabled
            // otherwise, whether or not it ends up bound.
            var value = new System.Windows.Controls.TextBox { Margin = new Thickness(2), IsEnabled = mode != System.Windows.Data.BindingMode.OneWay };
            if (report != null)
            {
                new Binders.TitleItemBinderSR().Bind(value, report, i => "Value", mode);
            }
            System.Windows.Controls.Grid.SetColumn(value, 1);
            grid.Children.Add(value);

            return grid;
        }

        public override void AddChildren(IEnumerable<FrameworkElement> children)
        {
            // A title field is a leaf, so any attempt to add children throws.
            throw new System.Exception("Can't add children!");
        }
    }
}
