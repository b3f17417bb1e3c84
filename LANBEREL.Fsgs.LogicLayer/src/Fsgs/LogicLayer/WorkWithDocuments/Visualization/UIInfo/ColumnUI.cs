/*
 * Builds the header row of a section: a grid with one equal-width column per column definition,
 * each holding a bordered, wrapped caption bound one-way to the column's Name. The grid goes into
 * a stack panel kept on the instance. Each GetUIInner call appends another grid to that same panel
 * and returns the panel.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using MetaForm = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;

using System.Windows;
using System.Windows.Controls;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
	public partial class ColumnUI : AbstractUIInfo<MetaForm.IMetaFormColumns, IStatisticalReport>
	{
	    /// <summary>
	    /// Replaced on each call, so only the latest grid is held here.
	    /// </summary>
	    private Grid _grid;

	    /// <summary>
	    /// Columns are leaves and take no children.
	    /// </summary>
	    public override void AddChildren(IEnumerable<FrameworkElement> children)
        {
            throw new Exception("Can't add children!");
        }

	    private StackPanel _stackPanel = new StackPanel();

	    /// <summary>
	    /// Header row of the section: one bordered caption per column, in the columns' order.
	    /// </summary>
	    protected override FrameworkElement GetUIInner(MetaForm.IMetaFormColumns source, IStatisticalReport report, System.Windows.Data.BindingMode mode)
	    {
	        _grid = new Grid();
	        // Running grid column index, starting at 0 for the first column in source order.
	        var i = 0;
	        foreach (var column in source)
	        {
	            var text = new TextBlock { Margin = new Thickness(2), TextWrapping = TextWrapping.Wrap, HorizontalAlignment = HorizontalAlignment.Center };
	            // Captions are always bound one-way, whatever mode is passed in.
	            new Binders.ColumnBinder().Bind(text, column, c => "Name", System.Windows.Data.BindingMode.OneWay);
	            var border = new Border { BorderBrush = System.Windows.Media.Brushes.LightBlue, BorderThickness = new Thickness(1), Child = text };
	            // i++ places each border in the next grid column. The ColumnDefinition added next
	            // keeps the definitions in step with the children.
	            Grid.SetColumn(border, i++);
	            _grid.ColumnDefinitions.Add(new ColumnDefinition());
	            _grid.Children.Add(border);
	        }
	        // The panel is created once per instance, so a second call adds a second grid below
	        // the first.
	        _stackPanel.Children.Add(_grid);
	        return _stackPanel;
	    }
    }
}
