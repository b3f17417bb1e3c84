/*
 * Binds a TextBlock's Text to a named property of a meta-form cell or default cell; the property
 * name is the string the given lambda yields, and the cell itself is the binding source.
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
    /// Both overloads store a freshly configured Binding in the same field.
    /// </summary>
    public class TextBlockCellBinder : IBinder<TextBlock, IMetaFormCell>
    {
        Binding _binding = new Binding();
        #region IBinder<TextBlock,IMetaFormCell> Members

        public void Bind(TextBlock element, IMetaFormCell source, Expression<Func<IMetaFormCell, string>> propAccess, System.Windows.Data.BindingMode bindingMode)
        {

            _binding = new Binding();
            _binding.Mode = bindingMode;
            _binding.Source = source;
            var expression = propAccess.Compile();
            // The returned string is parsed by PropertyPath as the path, so c => "Value" binds to
            // the cell's Value property.
            _binding.Path = new PropertyPath(expression(source));
            element.SetBinding(TextBlock.TextProperty, _binding);
            
        }

        #endregion


        /// <summary>
        /// This overload is not part of the interface. Callers holding an IMetaFormDefaultCell
        /// reach it through the static type of the source, and it binds exactly as the interface
        /// method does.
        /// </summary>
        public void Bind(TextBlock element, IMetaFormDefaultCell source, Expression<Func<IMetaFormDefaultCell, string>> propAccess, System.Windows.Data.BindingMode bindingMode)
        {

            _binding = new Binding();
            _binding.Mode = bindingMode;
            _binding.Source = source;
            var expression = propAccess.Compile();
            _binding.Path = new PropertyPath(expression(source));
            element.SetBinding(TextBlock.TextProperty, _binding);
        }
    }
}
