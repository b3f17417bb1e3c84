/*
 * Renames WPF controls by round-tripping them through XAML. The control is saved with XamlWriter,
 * parsed into an XElement, renamed by a RenameService, and loaded back as a new UIElement.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.WpfFormEngine.XAML;
using System.Windows.Markup;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Services.Rename
{
    public class RenameControlService : IRenameService<UIElement, UIElement>
    {
        IRenameService<XElement, XElement> _renameXElement;
        public RenameControlService()
	    {
            _renameXElement = new RenameService();
        }
        #region IRenameService<UIElement,UIElement> Members

        public UIElement RenameByParentAndPosition(UIElement item, string parentName, string position)
        {
            // XamlWriter.Save writes only what XAML can express, so state such as event handlers
            // is not carried into the result.
            var oldElement = XamlHelper.GetElementFromString(XamlWriter.Save(item));
            oldElement = _renameXElement.RenameByParentAndPosition(oldElement, parentName, position);
            // DisableFormatting serializes without added indentation. The as cast yields null if
            // the loaded object is not a UIElement.
            return XamlHelper.GetDependencyFromString(oldElement.ToString(SaveOptions.DisableFormatting)) as UIElement;
        }

        /// <summary>
        /// A live control cannot be renamed through its markup: only renamed copies are made, by
        /// RenameByParentAndPosition.
        /// </summary>
        public void RenameCurrentByParentAndPosition(UIElement item, string parentName, string position)
        {
            throw new System.NotSupportedException("Переименование элемента на месте не поддерживается");
        }

        public UIElement RenameByPosition(UIElement item, string position)
        {
            var oldElement = XamlHelper.GetElementFromString(XamlWriter.Save(item));
            oldElement = _renameXElement.RenameByPosition(oldElement, position);
            // A null from the XElement rename is passed on as null instead of being loaded.
            return oldElement == null ? null : XamlHelper.GetDependencyFromString(oldElement.ToString(SaveOptions.DisableFormatting)) as UIElement;
        }

        #endregion
    }
}
