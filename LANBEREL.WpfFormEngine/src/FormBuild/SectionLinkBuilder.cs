using System.Windows;
using LANBEREL.Utility.Interactions;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Строитель ссылок выбираемых секций: новая копия секции добавляется только после того, как
    /// пользователь введет данные в диалоге.
    /// </summary>
    internal class SectionLinkBuilder : LinkBuilder
    {
        public SectionLinkBuilder(ExSection section, UserDialogRequest dialogRequest, IElementInitBuilder<FrameworkElement> elementBuilder)
            : base(section, dialogRequest, elementBuilder)
        {
        }

        /// <summary>
        /// The copy is made but not added yet: its link adds it after the dialog.
        /// </summary>
        public override INavigationLink BuildLink(int? position)
        {
            var copy = BuildCopy(position) as SelectingExSection;
            if (copy == null || _dialogRequest == null)
                return base.BuildLink(position);
            return new SectionNavigationLink(copy, _dialogRequest);
        }

        /// <summary>
        /// Adds the copy to the section it was made for.
        /// </summary>
        public void AddToParentDynamicSection(FrameworkElement section)
        {
            ((IDynamicSection)_section).AddItem(section);
        }

        protected override ILinkBuilder CreateBuilder(ExSection section)
        {
            return new SectionLinkBuilder(section, _dialogRequest, new ElementBuilder<FrameworkElement>());
        }
    }
}
