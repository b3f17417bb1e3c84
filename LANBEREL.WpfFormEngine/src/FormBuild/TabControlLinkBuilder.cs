/*
 * Builds the navigation links of a tabbed form: a root link for the tab control, with one child
 * link per tab or section in item order. Other items get no link. The view-mode flag is set on the
 * root only.
 */
using System.Linq;
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Строит дерево навигационных ссылок вкладочной формы: ссылка формы, под ней ссылки вкладок и
    /// секций.
    /// </summary>
    internal class TabControlLinkBuilder
    {
        public INavigationLink Build(ExTabControl tabControl, bool isViewMode)
        {
            var root = new NavigationLink(tabControl);
            // Items that are not FrameworkElement are skipped by OfType.
            foreach (var item in tabControl.Items.OfType<FrameworkElement>())
            {
                var link = BuildLink(item);
                if (link != null)
                    root.AddLink(link);
            }
            root.IsViewMode = isViewMode;
            return root;
        }

        private static INavigationLink BuildLink(FrameworkElement item)
        {
            var tab = item as ExTab;
            if (tab != null)
                return new NavigationLink(tab) { Position = tab.Position };
            var section = item as ExSection;
            if (section != null)
                return new LinkBuilder(section, null, new ElementBuilder<FrameworkElement>()).GetWorkerSectionLink(section, null);
            return null;
        }
    }
}
