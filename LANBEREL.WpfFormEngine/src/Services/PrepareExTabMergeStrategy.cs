/*
 * Reuses the whole section merge flow and changes only how an existing control is found. Items are
 * matched as ExTab rather than ExSection, comparing Header text with the template, which must also
 * be an ExTab. Other item types are skipped, the first match wins, and none throws.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.ObjectBuilder2;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Extensions;

namespace LANBEREL.WpfFormEngine.Services
{
    class PrepareExTabMergeStrategy : PrepareExSectionMergeStrategy
    {
        protected override DependencyObject GetExistControl(DependencyObject container, ItemCollection wrappedControls)
        {
            return (DependencyObject)wrappedControls.GetItems((object e) =>
            {
                ExTab exSection = e as ExTab;
                if (exSection == null)
                {
                    return false;
                }
                if (exSection.Header.ToString() == (container as ExTab).Header.ToString())
                {
                    return true;
                }
                return false;
            }).First();
        }
    }
}
