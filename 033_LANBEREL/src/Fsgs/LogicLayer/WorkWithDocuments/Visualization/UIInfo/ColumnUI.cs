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
	    private Grid _grid;

	    /// <summary>
	    /// Columns are leaves and take no children.
	    /// </summary>
	    public override void AddChildren(IEnumerable<FrameworkElement> children)
        {
            throw new Exception("Can't add children!");
        }

	    private StackPanel _stackPanel = new StackPanel();
    }
}
