using System.Linq;
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Extensions;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Строит новый элемент формы из шаблона: копирует шаблон, заполняет сведения о секции,
    /// переименовывает элементы копии под родителя и позицию и снимает выбор вкладок.
    /// </summary>
    public class ElementBuilder<T> : IElementInitBuilder<T>, IElementBuilder<T> where T : FrameworkElement
    {
        private T _element;

        /// <summary>
        /// Starts from a copy of the template, so the template itself stays unchanged.
        /// </summary>
        public IElementBuilder<T> InitBuilder(UIElement item)
        {
            _element = (T)ControlHelper.CloneDependencyObject(item);
            return this;
        }

        public IElementBuilder<T> Rename(string parentName, string position)
        {
            _element = (T)ControlHelper.CloneWithRenameElements(_element, parentName, position);
            return this;
        }

        /// <summary>
        /// A section gets the position and, when it carries schema information, its occurrence
        /// limits.
        /// </summary>
        public IElementBuilder<T> FillSectionInfo(int? position)
        {
            var info = _element as ISectionInfo;
            if (info != null)
            {
                if (!string.IsNullOrEmpty(info.xsdEqual))
                    ControlHelper.FillSectionInfo(info);
                info.Position = position;
            }
            return this;
        }

        /// <summary>
        /// No tab of the new element comes selected.
        /// </summary>
        public IElementBuilder<T> DropSelection()
        {
            foreach (var tab in new DependencyObject[] { _element }.Concat(_element.AllDescedanceIs<ExTab>()).OfType<ExTab>())
            {
                tab.IsSelected = false;
            }
            return this;
        }

        public T GetResult()
        {
            return _element;
        }
    }
}
