using System.Windows;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using System;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    [Obsolete("Не используется")]
    public class ExObjectAncestorInfo : ExObjectInfo
    {
        /// <summary>
        /// Parent lookup is delegated to FormFunctionHelper.GetParent instead of the base
        /// implementation.
        /// </summary>
        public override DependencyObject GetParent(DependencyObject parent)
        {
            return FormFunctionHelper.GetParent(parent);
        }
  
        public ExObjectAncestorInfo() : base() { }
    }
}
