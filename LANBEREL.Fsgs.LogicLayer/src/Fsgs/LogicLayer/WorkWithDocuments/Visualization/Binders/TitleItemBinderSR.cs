/*
 * Binds one property of a report title item to a TextBox's Text; the property is named by the
 * string the expression returns.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
    public class TitleItemBinderSR : IBinder<TextBox, IReportTitleItem>
    {
        /// <summary>
        /// This Binding object is replaced by every Bind call on this instance.
        /// </summary>
        private Binding _binding = new Binding();
		public void Bind(TextBox element, IReportTitleItem source, Expression<Func<IReportTitleItem, string>> propAccess, BindingMode bindingMode)
        {
            _binding = new Binding();
            _binding.Mode = bindingMode;
            _binding.Source = source;
            // The expression is evaluated against source to get the path string.
            var func = propAccess.Compile();
            _binding.Path = new PropertyPath(func(source));
            // PropertyChanged pushes each keystroke to the source instead of waiting for the
            // TextBox default of losing focus.
            _binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            element.SetBinding(TextBox.TextProperty, _binding);
        }
    }
}
