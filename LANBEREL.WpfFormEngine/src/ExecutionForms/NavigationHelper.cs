using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Шаблоны копий динамических секций и ссылки навигации на вкладки секции.
    /// </summary>
    public static class NavigationHelper
    {
        /// <summary>
        /// A copy of the element to make new copies from; without an element, a copy of the
        /// section's first template.
        /// </summary>
        public static UIElement GetTemplate(UIElement element, IDynamicSection section)
        {
            var source = element ?? (section == null || section.Templates == null ? null : section.Templates.FirstOrDefault());
            return source == null ? null : (UIElement)ControlHelper.CloneDependencyObject(source);
        }

        /// <summary>
        /// Adds a link to the panel for every tab of the section.
        /// </summary>
        public static void GroupLinks(ItemsControl section, ItemsControl panel, ExHyperlink owner)
        {
            foreach (var tab in section.Items.OfType<ExTab>())
            {
                panel.Items.Add(new ExHyperlink { Element = tab, ViewMode = owner.ViewMode, Position = tab.Position });
            }
        }
    }
}
