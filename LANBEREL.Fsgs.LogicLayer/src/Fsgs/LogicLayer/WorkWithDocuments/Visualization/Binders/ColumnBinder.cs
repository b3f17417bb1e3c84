/*
 * Binds a TextBlock's Text to a property of a meta-form column, with the property named by the
 * string that a lambda returns rather than by a member access.
 */
using System;
using System.Windows;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq.Expressions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
    /// <summary>
    /// A new Binding object is created on each call and configured
    /// before it is applied.
    /// </summary>
    public class ColumnBinder : IBinder<TextBlock, IMetaFormColumn>
    {
        private Binding _binding = new Binding();
        #region IBinder<TextBlock,IMetaFormColumn> Members

        public void Bind(TextBlock element, IMetaFormColumn source, Expression<Func<IMetaFormColumn, string>> propAccess, System.Windows.Data.BindingMode bindingMode)
        {

            _binding = new Binding();
            _binding.Mode = bindingMode;
            _binding.Source = source;
            // The lambda is compiled and run on the source, and its result becomes the binding
            // path: c => "Name" gives the path "Name". The lambda body is never inspected.
            var expression = propAccess.Compile();
            _binding.Path = new PropertyPath(expression(source));
            element.SetBinding(TextBlock.TextProperty, _binding);
            
        }

        #endregion
    }
}
