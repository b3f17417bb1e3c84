using System;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.WpfFormEngine.FormBuild;

namespace LANBEREL.WpfFormEngine.Presentation.Utilities
{
    /// <summary>
    /// Предоставляет возможность выбора стиля исходя из типа элемента
    /// </summary>
    public class NavigationLinkStyleSelector : StyleSelector
    {
        /// <summary>
        /// Получает или задает стиль для элементов без элементов в коллекции
        /// </summary>
        public Style EmptyContainerStyle { get; set; }

        /// <summary>
        /// Получает или задает стиль для в случае перехода по группе
        /// </summary>
        public Style GroupContainerStyle { get; set; }

        /// <summary>
        /// Получает или задает стиль для в случае перехода по статичному элементу
        /// </summary>
        public Style ElementContainerStyle { get; set; }

        /// <summary>
        /// Получает или задает стиль для в случае перехода по динамичному элементу
        /// </summary>
        public Style DynamicElementContainerStyle { get; set; }

        /// <summary>
        /// Links with no delete command and no parent add command are static: static links with a
        /// select command get ElementContainerStyle, otherwise EmptyContainerStyle. Deletable or
        /// addable links without a select command are groups; those with one are dynamic elements.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            INavigationLink navLinkItem = item as INavigationLink;
            // Only INavigationLink items are accepted; null or other types throw.
            if(navLinkItem == null)
                throw new ArgumentException("parameter is not implement INavigationLink or Null");

            if((navLinkItem.Parent == null || navLinkItem.Parent.AddCommand == null) && (navLinkItem.DelCommand == null))
            {
                if(navLinkItem.SelectCommand != null)
                    return ElementContainerStyle;

                return EmptyContainerStyle;
            }

            if(navLinkItem.SelectCommand == null)
                return GroupContainerStyle;

            return DynamicElementContainerStyle;
        }
    }
}
