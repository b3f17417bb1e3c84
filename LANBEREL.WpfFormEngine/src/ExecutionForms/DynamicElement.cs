using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Операции динамической секции над коллекцией ее элементов: добавление и удаление копий и
    /// шаблоны, из которых копии создаются.
    /// </summary>
    public class DynamicElement : IDynamicElement
    {
        public void AddItem(FrameworkElement item, ItemCollection Items)
        {
            Items.Add(item);
        }

        public void Remove(FrameworkElement item, ItemCollection Items)
        {
            Items.Remove(item);
        }

        /// <summary>
        /// Removes the copy; the position only names which copy it was.
        /// </summary>
        public void RemoveCurrent(FrameworkElement item, ItemCollection Items, int position)
        {
            Items.Remove(item);
        }

        /// <summary>
        /// Copies of the section's current elements, made through their markup, so later changes of
        /// the elements do not reach the templates.
        /// </summary>
        public UIElement[] GetTemplates(string Name, ItemCollection Items)
        {
            return Items.OfType<UIElement>()
                .Select(e => (UIElement)ControlHelper.CloneDependencyObject(e))
                .ToArray();
        }
    }
}
