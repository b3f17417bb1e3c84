/*
 * Binds a TextBlock's Text to a named property of a title item, as TitleItemUI does for its
 * caption with i => "Name" in OneWay mode.
 */
using System;
using System.Windows;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq.Expressions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
    public class TitleItemBinder : IBinder<TextBlock, IMetaFormTitleItem>
    {
        private Binding _binding = new Binding();
        #region IBinder<TextBlock,IMetaFormTitleItem> Members

        public void Bind(TextBlock element, IMetaFormTitleItem source, Expression<Func<IMetaFormTitleItem, string>> propAccess, System.Windows.Data.BindingMode bindingMode)
        {

            _binding = new Binding();
            _binding.Mode = bindingMode;
            _binding.Source = source;
           
            // Compiling and calling the lambda yields the path string; the title item is both the
            // lambda's argument and the binding source.
            var expression = propAccess.Compile();
            _binding.Path = new PropertyPath(expression(source));
            element.SetBinding(TextBlock.TextProperty, _binding);
        }

        #endregion
    }
}
