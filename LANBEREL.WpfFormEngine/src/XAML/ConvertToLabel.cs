/*
 * Turns a XAML control element into a read-only label form and swaps it into the tree where the
 * original stood. Convert copies the element, adds positioning attributes to the copy and strips
 * the attributes listed in IlligalAttributes. It then picks a target. The extended date picker and
 * names in ToFunction become an extended label that keeps only children whose names end in
 * "Function". Everything else becomes a plain presentation Label with all child elements removed.
 * Style references are dropped before Replace puts the result in the original's place. The other
 * public helpers can also be called on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility;

namespace LANBEREL.WpfFormEngine.XAML
{
    public static class ConvertToLabel
    {
        /// <summary>
        /// Attribute names that RemoveIligalAttributes strips, filled once by the static
        /// constructor. They are plain strings, so they match attributes with no namespace.
        /// </summary>
        public static List<string> IlligalAttributes = new List<string>();
        /// <summary>
        /// Element names that become an extended label with their function children kept, instead
        /// of a plain Label. The list starts empty here.
        /// </summary>
        public static List<XName> ToFunction = new List<XName>();

        static ConvertToLabel()
        {
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_TEXT);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_ISEDITABLE);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_SELECTEDINDEX);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_WIDTH);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_HEIGHT);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_TEXTWRAPPING);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_VERTICALSCROLLBARVISIBILITY);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_HORIZONTALSCROLLBARVISIBILITY);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_TEXTALIGNMENT);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_MAXLENGHT);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_ACCEPTRETURN);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_TIMEFORMATPATTERN);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_DATE);
            IlligalAttributes.Add(XamlNamespace.XAML_ATR_DEFAULTVALUE);
        }

        /// <summary>
        /// Преобразование указанного элемента в Label
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static XElement Convert(XElement element)
        {
            // An attribute with local name ConvertToLabel equal to XAML_VALUE_FALSE opts the
            // element out. It is returned unchanged and left in the tree.
            if (element.Attributes().Any(e => (e.Name.LocalName == "ConvertToLabel" && e.Value == XamlNamespace.XAML_VALUE_FALSE)))
                return element;

            // если указанный элемент уже является Label (XAML_LABEL), то возвращаем
            if (element.Name == XamlNamespace.XAML_LABEL)
                return element;

            // Changes are made on a copy so that Replace can swap the original out afterwards.
            XElement result = new XElement(element);
            // Добавляем к атрибутам позиционирование для корректного отображения
            AddXamlPosition(result);

            // An extended label only gains the positioning attributes. Its other attributes,
            // children and styles are kept.
            if (element.Name == XamlNamespace.XAML_EX_LABEL)
            {
                Replace(element, result);
                return result;
            }

            // Если по пути будут встречаться не допустимые атрибуты к Label
            result = RemoveIligalAttributes(result);

            if (element.Name == XamlNamespace.XAML_EX_DATEPICKER)
            {
                // The date picker keeps its function children under the extended label name, like
                // the ToFunction case.
                result.Name = XamlNamespace.XAML_EX_LABEL;
                RemoveIlligalExLabel(result);                                
            }
            else
            {
                // В случае если это функциональный контрол, то нам нельзя его удалять
                // замещаем на расширенный Label и оставляем его функции
                if (!ToFunction.Contains(result.Name))
                {
                    // A plain Label loses every child element and the attribute removed by
                    // RemoveXsdEqual.
                    result.Name = XamlNamespace.XAML_NAMESPACE_PRESENTATION + XamlNamespace.XAML_NAME_LABEL;
                    result.Elements().Remove();
                    RemoveXsdEqual(result);
                }
                else
                {
                    result.Name = XamlNamespace.XAML_EX_LABEL;
                    RemoveIlligalExLabel(result);
                }
            }

            RemoveStyles(result);

            Replace(element, result);

            return result;
        }

        private static void RemoveIlligalExLabel(XElement result)
        {
            // ToArray takes a snapshot of the children, so removing them does not disturb the
            // loop.
            foreach (var element in result.Elements().ToArray())
            {
                if (!element.Name.LocalName.EndsWith("Function"))
                    element.Remove();
            }
        }

        /// <summary>
        /// Удаление не допустимых атрибутов
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static XElement RemoveIligalAttributes(XElement element)
        {
            // Returns a new copy; the element passed in is left unchanged.
            XElement result = new XElement(element);
            foreach (var atr in IlligalAttributes)
            {
                var attribute = result.Attribute(atr);
                if (attribute != null)
                { attribute.Remove(); }
            }

            return result;
        }

        public static void RemoveXsdEqual(XElement xaml)
        {
            // The attribute removed is the one named by ExControl.strRegXsdEqual; the method does
            // nothing when it is absent.
            var attribute = xaml.Attribute(ExecutionForms.ExControl.strRegXsdEqual);
            if (attribute != null)
            {
                attribute.Remove();
            }
        }

        /// <summary>
        /// Удаление указанных ссылок на стили в теге 
        /// </summary>
        /// <param name="xaml"></param>
        public static void RemoveStyles(XElement xaml)
        {
            // Removes property-element children whose local name ends in ".Style", and also a
            // plain Style attribute. ToList snapshots the matches before removal.
            foreach (XElement element in xaml.Elements().Where(e => e.Name.LocalName.EndsWith(".Style")).ToList())
                element.Remove();
            XAttribute style = xaml.Attribute("Style");
            if (style != null)
                style.Remove();
        }

        /// <summary>
        /// Добавление атрибутов описывающих позицию
        /// </summary>
        /// <param name="xaml"></param>
        public static void AddXamlPosition(XElement xaml)
        {
            // Center is always passed for the content alignment. Stretch is given for
            // HorizontalAlignment only when the element has none, so an explicit alignment
            // survives.
            XamlParsing.AddValueToAttributeWithName(xaml, XamlNamespace.XAML_ALIGMENT_CENTER, XamlNamespace.XAML_ATR_HORIZONTALCONTENTALIGNMENT);
            if (xaml.Attribute(XamlNamespace.XAML_ATR_HORIZONTALALIGMENT) == null)
                XamlParsing.AddValueToAttributeWithName(xaml, XamlNamespace.XAML_ALIGMENT_STRECH, XamlNamespace.XAML_ATR_HORIZONTALALIGMENT);
        }

        public static void Replace(XElement element, XElement newElement)
        {
            // An element with no parent is left as it is, so Convert then returns a detached
            // result. Adding the new element before removing the old one keeps it at the same
            // sibling position.
            if (element.Parent != null)
            {
                element.AddBeforeSelf(newElement);
                element.Remove();
            }
        }

        /// <summary>
        /// Добавляет теги позиционирования
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static XElement AddPositionTegs(XElement element)
        {
            // Works on a copy. On that copy both the horizontal and the vertical alignment end up
            // center, whether or not they were set before.
            XElement result = new XElement(element);
            XAttribute aligmentrow = result.Attribute(XamlNamespace.XAML_ATR_HORIZONTALALIGMENT);
            if (aligmentrow == null)
            {
                aligmentrow = new XAttribute(XamlNamespace.XAML_ATR_HORIZONTALALIGMENT, XamlNamespace.XAML_ALIGMENT_CENTER);
                result.Add(aligmentrow);
            }
            else
            {
                aligmentrow.Value = XamlNamespace.XAML_ALIGMENT_CENTER;
            }

            XAttribute Aligmentcolumn = result.Attribute(XamlNamespace.XAML_ATR_VERTICALALALIGMENT);
            if (Aligmentcolumn == null)
            {
                Aligmentcolumn = new XAttribute(XamlNamespace.XAML_ATR_VERTICALALALIGMENT, XamlNamespace.XAML_ALIGMENT_CENTER);
                result.Add(Aligmentcolumn);
            }
            else
            {
                Aligmentcolumn.Value = XamlNamespace.XAML_ALIGMENT_CENTER;
            }

            return result;
        }
    }
}
