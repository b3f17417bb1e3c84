using System.Linq;
using System.Windows;
using LANBEREL.Utility.Interactions;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Строит навигационные ссылки секции формы и ее копий: для динамической секции новая копия
    /// создается из шаблона секции и добавляется в нее, удаление ссылки убирает копию.
    /// </summary>
    internal class LinkBuilder : ILinkBuilder
    {
        protected readonly ExSection _section;
        protected readonly UserDialogRequest _dialogRequest;
        protected readonly IElementInitBuilder<FrameworkElement> _elementBuilder;

        public LinkBuilder(ExSection section, UserDialogRequest dialogRequest, IElementInitBuilder<FrameworkElement> elementBuilder)
        {
            _section = section;
            _dialogRequest = dialogRequest;
            _elementBuilder = elementBuilder;
        }

        /// <summary>
        /// Makes the copy for the position from the section's template and adds it to the section.
        /// No template gives no link.
        /// </summary>
        public virtual INavigationLink BuildLink(int? position)
        {
            var copy = BuildCopy(position);
            if (copy == null)
                return null;
            ((IDynamicSection)_section).AddItem(copy);
            return BuildElementLink(copy);
        }

        /// <summary>
        /// Removes the copy the link was built for from the section.
        /// </summary>
        public void RemoveLink(INavigationLink link)
        {
            var withSource = link as INavigationLinkWithSource;
            if (withSource != null && withSource.ControlFromLinkBuilded != null)
                ((IDynamicSection)_section).Remove(withSource.ControlFromLinkBuilded);
        }

        /// <summary>
        /// The link of a section: a holder of copies for a dynamic section, with one link per copy,
        /// otherwise a link with one link per tab or nested section.
        /// </summary>
        public INavigationLink GetWorkerSectionLink(ExSection section, INavigationLink parent)
        {
            BaseNavigationLink link;
            if (section.IsDynamic)
            {
                link = new DynamicLink(section.MaxOccurs, CreateBuilder(section)) { Header = section.Header as string };
            }
            else
            {
                link = new NavigationLink(section) { Header = section.Header as string };
            }

            foreach (var item in section.Items.OfType<FrameworkElement>())
            {
                var child = BuildElementLink(item);
                if (child != null)
                    link.AddLink(child);
            }
            if (parent != null)
                parent.AddLink(link);
            return link;
        }

        protected FrameworkElement BuildCopy(int? position)
        {
            var template = NavigationHelper.GetTemplate(null, _section);
            if (template == null)
                return null;
            return _elementBuilder.InitBuilder(template)
                .FillSectionInfo(position)
                .Rename(_section.Name, position.ToString())
                .DropSelection()
                .GetResult();
        }

        protected virtual ILinkBuilder CreateBuilder(ExSection section)
        {
            return new LinkBuilder(section, _dialogRequest, new ElementBuilder<FrameworkElement>());
        }

        /// <summary>
        /// A tab gets a link of its own, a section the link tree of the section; other elements get
        /// none.
        /// </summary>
        protected INavigationLink BuildElementLink(FrameworkElement element)
        {
            var tab = element as ExTab;
            if (tab != null)
                return new NavigationLink(tab) { Position = tab.Position };
            var section = element as ExSection;
            if (section != null)
                return GetWorkerSectionLink(section, null);
            return null;
        }
    }
}
