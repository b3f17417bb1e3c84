/*
 * Makes the title-sheet tab. GetUIInner returns a TabItem headed "Титульный лист", and AddChildren
 * stacks the given elements one per row in a grid that becomes the tab's content.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    public class TitleUI : AbstractUIInfo<IMetaFormTitle, Entities.IStatisticalReport>
    {
        /// <summary>
        /// The tab and grid live in fields, so the element returned earlier receives the children
        /// added later, in either call order.
        /// </summary>
        TabItem _innerUI = new TabItem();
        Grid _grid = new Grid();

        protected override FrameworkElement GetUIInner(IMetaFormTitle source, Entities.IStatisticalReport report, System.Windows.Data.BindingMode mode)
        {
            _innerUI.Header = "Титульный лист";
            _grid.VerticalAlignment = VerticalAlignment.Top;
            return _innerUI;
        }

        
        public override void AddChildren(IEnumerable<FrameworkElement> children)
        {
            int i = 0;
            foreach (var c in children)
            {
                Grid.SetRow(c,i);
                Grid.SetColumn(c, 0);
                _grid.Children.Add(c);
                // One RowDefinition is added per child, so child i sits in row i.
                _grid.RowDefinitions.Add(new RowDefinition());
                i++;
            }
            _innerUI.Content = _grid;
        }
    }
}
