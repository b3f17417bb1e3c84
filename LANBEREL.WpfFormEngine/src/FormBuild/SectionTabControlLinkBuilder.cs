using System.Linq;
using System.Windows;
using LANBEREL.Utility.Interactions;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Строит дерево навигационных ссылок формы с выбираемыми секциями; новые копии секций
    /// добавляются через диалог ввода данных застрахованного лица.
    /// </summary>
    internal class SectionTabControlLinkBuilder
    {
        public INavigationLink Build(SectionTabControl tabControl, bool isInputting, UserDialogRequest dialogRequest)
        {
            var root = new NavigationLink(tabControl);
            foreach (var section in tabControl.Items.OfType<ExSection>())
            {
                var builder = new SectionLinkBuilder(section, isInputting ? dialogRequest : null, new ElementBuilder<FrameworkElement>());
                root.AddLink(builder.GetWorkerSectionLink(section, null));
            }
            return root;
        }
    }
}
