/*
 * Puts a named property of a meta-form section into a TabItem's Header, so each section's tab gets
 * its caption from its data.
 */
using System;
using System.Windows;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq.Expressions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
    public class SectionBinder : IBinder<TabItem, IMetaFormSection>
    {
        Binding _binding = new Binding();
        #region IBinder<TabItem,IMetaFormSection> Members

        public void Bind(TabItem element, IMetaFormSection source, Expression<Func<IMetaFormSection, string>> propAccess, System.Windows.Data.BindingMode bindingMode)
        {

            _binding = new Binding();
            _binding.Mode = bindingMode;
            _binding.Source = source;
            var expression = propAccess.Compile();
            // The path is the string that the compiled lambda returns for this source, so s => "X"
            // binds the header to the section's property X.
            _binding.Path = new PropertyPath(expression(source));
            element.SetBinding(TabItem.HeaderProperty, _binding);
            
        }

        #endregion
    }
}
