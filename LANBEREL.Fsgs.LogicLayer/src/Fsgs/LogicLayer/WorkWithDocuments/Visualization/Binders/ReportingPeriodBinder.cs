/*
 * Binds a TextBox to one property of a statistical report combined with the SelectedItemID of a
 * paging view model. PeriodsMultiConverter merges the two values into text and back, and a
 * TextChanged handler drives both directions after every edit.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
    public class ReportingPeriodBinder
    {
		public void Bind(TextBox element, IStatisticalReport source, ICollapsedPagingViewModel propertySource, Expression<Func<IStatisticalReport, string>> propAccess, BindingMode bindingMode)
        {
            var mb = new MultiBinding { Converter = new PeriodsMultiConverter() };
            var reportSource = new Binding()
            {
                Mode = bindingMode,
                Source = source
            };

            var func = propAccess.Compile();
            // The string returned by the compiled expression is the path name, resolved against
            // source.
            reportSource.Path = new PropertyPath(func(source));

            var periodSource = new Binding()
            {
                Mode = bindingMode,
                Source = propertySource,
				Path = new PropertyPath("SelectedItemID")
            };

            mb.Bindings.Add(reportSource);
            mb.Bindings.Add(periodSource);

            element.SetBinding(TextBox.TextProperty, mb);

            // UpdateTarget refreshes the text from both sources before UpdateSource pushes it back
            // through the converter.
            element.TextChanged += (a, b) => {
                var bindingExpression = BindingOperations.GetMultiBindingExpression(element, TextBox.TextProperty);
                bindingExpression.UpdateTarget();
                bindingExpression.UpdateSource();
            };
        }
    }
}
