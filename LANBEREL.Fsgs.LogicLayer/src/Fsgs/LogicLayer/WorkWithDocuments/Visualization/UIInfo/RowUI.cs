/*
 * Builds the UI for one report row: a grid wrapped in a light-blue border. The grid's children sit
 * in consecutive columns, and its first child carries the row header text, which is bound to the
 * report row. AddChildren fills the grid, and GetUIInner wraps it and binds the header. So when a
 * report row is given, the children must be added before GetUIInner runs.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using MetaForm = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using Stat = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;

using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders;
using System.Collections;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    public class RowUI : AbstractUIInfo<MetaForm.IMetaFormRow, Stat.IReportRows>
    {
        /// <summary>
        /// Created once in the constructor; AddChildren fills it and GetUIInner wraps this same
        /// instance, so both work on one grid.
        /// </summary>
        Grid _grid;
        MetaForm.IMetaFormRow _metaFormRow;
        MetaForm.IMetaFormDics _metaFormDics;
        Stat.IReportRow _reportRow;
        public RowUI(
            MetaForm.IMetaFormDics metaFormDics,
            Stat.IReportRow reportRow
            )
        {
            _metaFormDics = metaFormDics;
            _grid = new Grid();
            _reportRow = reportRow;
        }

		protected override FrameworkElement GetUIInner(MetaForm.IMetaFormRow source,
            Stat.IReportRows reportRows,
            BindingMode mode)
        {
            // Stored before binding because BindRowHeader passes it on to the binder.
            _metaFormRow = source;
            var border = new Border
            {
                BorderBrush = Brushes.LightBlue,
                BorderThickness = new Thickness(1),
                Child = _grid
            };
			// Binds the row given to the constructor, not the reportRows argument of this method.
			BindRowHeader(_metaFormDics, _reportRow);
            return border;
        }

        private void BindRowHeader(
            MetaForm.IMetaFormDics dics,
            Stat.IReportRow reportRow
            )
        {
            // With no report row the header stays unbound and the grid's children are not touched.
            if (reportRow != null)
            {
                var binder = new RowHeaderBinder();
                // Expects the first grid child to be a Border holding a TextBlock; an empty grid
                // or another element type makes this line throw.
                var uiElem = (TextBlock)((Border)_grid.Children[0]).Child;
                // не даем заколбасить значения.
                binder.Bind(uiElem, reportRow, _metaFormRow, dics, BindingMode.OneWay);
                // Any property change on the row, whatever its name, makes the TextBlock re-read
                // its one-way bound value.
                reportRow.PropertyChanged += (a, b) =>
                    {
                        BindingOperations.GetBindingExpression(
                            uiElem, TextBlock.TextProperty).UpdateTarget();
                    };
                uiElem.HorizontalAlignment = HorizontalAlignment.Left;
                uiElem.TextWrapping = TextWrapping.Wrap;
            }
        }

        public override void AddChildren(IEnumerable<FrameworkElement> children)
        {
            // Counts only non-null children, so [a, null, b] puts a in column 0 and b in column 1.
            var i = 0;
            foreach (var child in children)
            {
                if (child != null)
                {
                    Grid.SetColumn(child, i);
                    _grid.Children.Add(child);
                    // A ColumnDefinition with default star width per child gives every child an
                    // equal share of the row's width.
                    _grid.ColumnDefinitions.Add(new ColumnDefinition());
                    i++;
                }
            }
        }
    }
}
