/*
 * Binds an editable TextBox's Text to a named property of a report row, with the path taken from
 * the string that the passed lambda returns for that row.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
    class RepotringRowBinder : IBinder<TextBox, IReportRow>
    {
        Binding _binding;
        public RepotringRowBinder()
        {
            _binding = new Binding();
        }
        #region Implementation of IBinder<TextBox,IReportRow>

        public void Bind(TextBox element, IReportRow source, Expression<Func<IReportRow, string>> propAccess, System.Windows.Data.BindingMode bindingMode)
        {
            _binding = new Binding();
            _binding.Mode = bindingMode;
            _binding.Source = source;
         
            var expression = propAccess.Compile();
            _binding.Path = new PropertyPath(expression(source));
            // PropertyChanged pushes each keystroke to the row at once, instead of the TextBox
            // default of updating only when focus leaves the box.
            _binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            element.SetBinding(TextBox.TextProperty, _binding);
        }

        #endregion
    }
}
